/*
 * Lists the shop entries for a signed-in admin, since it inherits MemberPageBase. It reads the
 * class file into an Id-to-Name map for GetClassName, binds the shop file's first table to the
 * repeater, and handles the repeater's Delete command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
namespace Cyvotia.Manager
{
    public partial class b2cWebUrlList : MemberPageBase
    {
        /// <summary>
        /// Lives for one request only, so the repeater's GetClassName calls must come after
        /// BindData has filled it.
        /// </summary>
        private Dictionary<string, string> ClassNames = new Dictionary<string, string>();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }
        private void BindData()
        {
            DataSet dtClass = XmlTools.XmlFileToDataSet(XmlPath.WEBCLASSPATH);
            if (dtClass.Tables.Count > 0)
            {
                foreach (DataRow row in dtClass.Tables[0].Rows)
                {
                    // A later row with the same Id overwrites an earlier one.
                    ClassNames[row["Id"].ToString()] = row["Name"].ToString();
                }
            }
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.B2CWEBURLPATH);
            // A missing or empty file yields no table, so the repeater binds null and renders no
            // rows.
            rptList.DataSource = dt.Tables.Count > 0 ? dt.Tables[0] : null;
            rptList.DataBind();
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        protected string GetClassName(string sPageId)
        {
            string sName;
            // An unknown class Id shows as an empty name instead of throwing.
            return ClassNames.TryGetValue(sPageId, out sName) ? sName : "";
        }
        protected void rptList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                string filePath = Server.MapPath(XmlPath.B2CWEBURLPATH);
                b2cUrlTool tool = new b2cUrlTool(filePath);
                tool.DeleteUrl(e.CommandArgument.ToString(), filePath);
                // Rebinding after the delete renders the list without the removed entry in the
                // same response.
                BindData();
                MessageBox.Show(this.Page, "删除成功");
            }
        }
    }
}
