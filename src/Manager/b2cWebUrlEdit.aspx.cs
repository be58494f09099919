/*
 * Admin form that adds or edits one b2c site entry in the b2c URL XML file. An Id query value
 * selects edit mode: the first load fills the class list, then ShowInfo copies the stored node's
 * attributes into the controls. On submit, btnEdit_Click runs its validations in order and
 * normalises the URL with GetUrlFormat. It then either creates a node with a new GUID or updates
 * the existing one through b2cUrlTool, and redirects to the list page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Data.SqlClient;
using System.Xml;
namespace Cyvotia.Manager
{
    public partial class b2cWebUrlEdit : MemberPageBase
    {
        /// <summary>
        /// An empty or absent Id means add mode; a non-GUID value throws FormatException in the
        /// constructor.
        /// </summary>
        protected Guid Id
        {
            get
            {
                if (!string.IsNullOrEmpty(Request["Id"]))
                {
                    return new Guid(Request["Id"]);
                }
                else
                    return Guid.Empty;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
                if (Id != Guid.Empty)
                {
                    ShowInfo(Id);
                }
            }
        }
        private void BindData()
        {
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.WEBCLASSPATH);
            if (dt.Tables.Count > 0)
            {
                ddlClass.DataSource = dt.Tables[0];
                ddlClass.DataBind();
            }
            // The placeholder is inserted after binding, so it always sits at index 0 with the
            // Guid.Empty value. btnEdit_Click rejects SelectedIndex 0 as no class chosen.
            ddlClass.Items.Insert(0, new ListItem("请选择", Guid.Empty.ToString()));
        }
        private void ShowInfo(Guid gId)
        {
            string sFilePath = Server.MapPath(XmlPath.B2CWEBURLPATH);
            b2cUrlTool tool = new b2cUrlTool(sFilePath);
            XmlNode node = tool.GetNode("Id", gId.ToString());
            if (node != null)
            {
                txtSort.Text = node.Attributes["Sort"].Value;
                txtWebUrl.Text = node.Attributes["Url"].Value;
                txtWebName.Text = node.Attributes["WebName"].Value;
                txtContent.Text = node.Attributes["Content"].Value;
                txtLogo.Text = node.Attributes["Logo"].Value;
                txtTags.Text = node.Attributes["Tags"].Value;
                txtQQ.Text = node.Attributes["QQ"].Value;
                UIControlHelper.SetListControlSelectedValue(rdolstIsFriendLink, node.Attributes["IsFriendLink"].Value);
                UIControlHelper.SetListControlSelectedValue(rdolstAuditState, node.Attributes["AuditState"].Value);
                UIControlHelper.SetListControlSelectedValue(ddlClass, node.Attributes["PageId"].Value);
                UIControlHelper.SetListControlSelectedValue(ddlColor, node.Attributes["Color"].Value);
                UIControlHelper.SetListControlSelectedValue(ddlFontColor, node.Attributes["FontColor"].Value);
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Checks run top to bottom, and the first failure shows a message and stops. Only when
            // all of them pass is the XML file written.
            if (txtWebName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(this.Page, "请输入网站名称");
                return;
            }
            else if (txtWebUrl.Text.Trim() == string.Empty || txtWebUrl.Text.Trim() == "http://")
            {
                MessageBox.Show(this.Page, "请填写网址");
                return;
            }
            else if (IsExists(GetUrlFormat(txtWebUrl.Text.Trim())) && Id == Guid.Empty)
            {
                MessageBox.Show(this.Page, "该网址已经提交过");
                return;
            }
            else if (txtContent.Text.Trim() == string.Empty)
            {
                MessageBox.Show(this.Page, "请填写站点简介");
                return;
            }
            else if (txtContent.Text.Trim().Length > 300)
            {
                MessageBox.Show(this.Page, "简介字数过多，请控制在300个字以内");
                return;
            }
            else if (ddlClass.SelectedIndex == 0)
            {
                MessageBox.Show(this.Page, "请选择所属分类");
                return;
            }
            else if (txtTags.Text.Trim().Length > 30)
            {
                MessageBox.Show(this.Page, "标签字数过多，请控制在30个字以内");
                return;
            }
            else if (!PageValidate.IsNumber(txtSort.Text.Trim()))
            {
                MessageBox.Show(this.Page, "排序格式错误，只能为数字");
                return;
            }
            else
            {
                string filePath = Server.MapPath(XmlPath.B2CWEBURLPATH);
                b2cUrlTool tool = new b2cUrlTool(filePath);
                // Add mode stores View and Hit as 0 and today's short date string in the current
                // culture's format. Edit mode calls the overload without View and Hit, which keeps
                // the stored values but overwrites Date with today.
                if (Id == Guid.Empty)
                {
                    string id = System.Guid.NewGuid().ToString();
                    if (tool.CreateUrl(id, txtWebName.Text.Trim(), GetUrlFormat(txtWebUrl.Text.Trim()), txtLogo.Text.Trim(), ddlClass.SelectedValue, txtSort.Text.Trim(), ddlColor.SelectedValue, System.DateTime.Now.ToShortDateString(), filePath, ddlFontColor.SelectedValue, txtContent.Text.Trim(), txtTags.Text.Trim(), txtQQ.Text.Trim(), rdolstIsFriendLink.SelectedValue, "0", "0", rdolstAuditState.SelectedValue))
                    {
                        MessageBox.ShowAndRedirect(this.Page, "添加成功", "b2cWebUrlList.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this.Page, "添加失败");
                    }
                }
                else
                {
                    if (tool.UpdateUrl(Id.ToString(), txtWebName.Text.Trim(), GetUrlFormat(txtWebUrl.Text.Trim()), txtLogo.Text.Trim(), ddlClass.SelectedValue, txtSort.Text.Trim(), ddlColor.SelectedValue, System.DateTime.Now.ToShortDateString(), filePath, ddlFontColor.SelectedValue, txtContent.Text.Trim(), txtTags.Text.Trim(), txtQQ.Text.Trim(), rdolstIsFriendLink.SelectedValue, rdolstAuditState.SelectedValue))
                    {
                        MessageBox.ShowAndRedirect(this.Page, "编辑成功", "b2cWebUrlList.aspx");
                    }
                    else
                    {
                        MessageBox.Show(this.Page, "编辑失败");
                    }
                }
            }
        }
        /// <summary>
        /// 格式化网址URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        private string GetUrlFormat(string sUrl)
        {
            if (!sUrl.ToLower().StartsWith("http://") && !sUrl.ToLower().StartsWith("https://"))
                sUrl = "http://" + sUrl;
            if (sUrl.EndsWith("/"))
                sUrl = sUrl.Substring(0, sUrl.Length - 1);
            return sUrl;
        }
        /// <summary>
        /// 判断网址是否已经被提交过
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        private bool IsExists(string sUrl)
        {
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.B2CWEBURLPATH);
            if (dt.Tables.Count > 0)
            {
                // Single quotes are doubled so a quote inside the URL stays within the filter's
                // string literal. A match on any row, whatever its AuditState, counts as already
                // submitted.
                dt.Tables[0].DefaultView.RowFilter = "Url = '" + sUrl.Replace("'", "''") + "'";
                DataTable dv = dt.Tables[0].DefaultView.ToTable();
                if (dv.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
    }
}
