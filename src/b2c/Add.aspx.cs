/*
 * Public submission form for a b2c site entry. The first load binds the class list sorted by Sort,
 * with a placeholder at index 0. On submit, btnEdit_Click validates every field in order and
 * derives the background and font colours from the chosen class's display text. It then appends a
 * new node through b2cUrlTool with fixed Sort, View, Hit and AuditState values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
namespace Cyvotia.b2c
{
    public partial class Add : baseHtml
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }
        private void BindData()
        {
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.WEBCLASSPATH);
            if (dt.Tables.Count > 0)
            {
                // Sorting by Sort orders the dropdown the same way the class list is ordered
                // during static page generation.
                dt.Tables[0].DefaultView.Sort = "Sort ASC";
                DataTable dv = dt.Tables[0].DefaultView.ToTable();
                ddlClass.DataSource = dv;
                ddlClass.DataBind();
            }
            // Inserted after DataBind, so the placeholder sits at index 0 with the Guid.Empty
            // value, which the SelectedIndex check rejects.
            ddlClass.Items.Insert(0, new ListItem("请选择", Guid.Empty.ToString()));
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
                // Single quotes are doubled to keep the URL inside the filter literal. Any stored
                // row with the same URL, whatever its AuditState, blocks a new submission.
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
        protected void btnEdit_Click(object sender, EventArgs e)
        {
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
            else if (IsExists(GetUrlFormat(txtWebUrl.Text.Trim())))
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
            else if (txtLogo.Text.Trim() == string.Empty || txtLogo.Text.Trim() == "http://")
            {
                MessageBox.Show(this.Page, "请填写logo网络地址");
                return;
            }
            else if (txtTags.Text.Trim() == string.Empty)
            {
                MessageBox.Show(this.Page, "请填写标签");
                return;
            }
            else if (txtTags.Text.Trim().Length > 30)
            {
                MessageBox.Show(this.Page, "标签字数过多，请控制在30个字以内");
                return;
            }
            else if (txtQQ.Text.Trim() == string.Empty)
            {
                MessageBox.Show(this.Page, "请填写QQ");
                return;
            }
            else if (!PageValidate.IsNumber(txtQQ.Text.Trim()) || txtQQ.Text.Trim().Length > 12)
            {
                MessageBox.Show(this.Page, "QQ格式错误");
                return;
            }
            else
            {
                string filePath = Server.MapPath(XmlPath.B2CWEBURLPATH);
                b2cUrlTool tool = new b2cUrlTool(filePath);
                // A new GUID string becomes the node's Id, which is the value the admin edit page
                // looks up through its Id query parameter.
                string id = System.Guid.NewGuid().ToString();
                // Both colours start as white, and the switch matches the selected item's display
                // text, not its value, so renaming a class changes its colours. Cases that set
                // only color keep the white font: 旅游 gives brown with white text. Unlisted names
                // fall to white with brown text.
                string color = "white";
                string FontColor = "white";
                switch (ddlClass.SelectedItem.Text)
                {
                    case "综合百货":
                        color = "white";
                        FontColor = "brown";
                        break;
                    case "团购":
                        color = "green";
                        break;
                    case "图书玩具":
                        color = "green";
                        break;
                    case "3c数码":
                        color = "blue";
                        break;
                    case "美容化妆":
                        color = "purple";
                        break;
                    case "女装内衣":
                        color = "red";
                        break;
                    case "男装童装":
                        color = "blue";
                        break;
                    case "鞋类箱包":
                        color = "white";
                        FontColor = "brown";
                        break;
                    case "母婴医疗":
                        color = "green";
                        break;
                    case "饰品礼品":
                        color = "blue";
                        break;
                    case "名品奢品":
                        color = "purple";
                        break;
                    case "食品家居":
                        color = "green";
                        break;
                    case "旅游":
                        color = "brown";
                        break;
                    case "其他":
                        color = "orange";
                        break;
                    default:
                        color = "white";
                        FontColor = "brown";
                        break;
                }
                // Sort is fixed at 777, and View, Hit and AuditState at 0. IsFriendLink comes from
                // the visitor's radio choice.
                if (tool.CreateUrl(id, txtWebName.Text.Trim(), GetUrlFormat(txtWebUrl.Text.Trim()), txtLogo.Text.Trim(), ddlClass.SelectedValue, "777", color, System.DateTime.Now.ToShortDateString(), filePath, FontColor, txtContent.Text.Trim(), txtTags.Text.Trim(), txtQQ.Text.Trim(), rdolstIsFriendLink.SelectedValue, "0", "0", "0"))
                {
                    MessageBox.ShowAndRedirect(this.Page, "提交成功，等待管理员审核", "/");
                }
                else
                {
                    MessageBox.Show(this.Page, "添加失败");
                }
            }
        }
    }
}
