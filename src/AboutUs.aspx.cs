/*
 * Shows an about-us entry from an XML file. Every first load binds the entry list sorted by Sort.
 * When the query string carries an Id, the matching node's Name and HtmlContent fill the two
 * literals and the page title. Postbacks skip both steps.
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
using System.Xml;
namespace Cyvotia
{
    public partial class AboutUs : baseHtml
    {
        /// <summary>
        /// Reads the Id query value. An absent or empty value gives Guid.Empty, which Page_Load
        /// treats as no entry selected. A value that is not a GUID makes the constructor throw
        /// FormatException.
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
        /// <summary>
        /// Stays an empty table when the XML file yields no tables, because BindAboutUs only
        /// replaces it when a table exists.
        /// </summary>
        protected DataTable dtAboutUs = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindAboutUs();
                if (Id != Guid.Empty)
                {
                    ShowInfo(Id);
                }
                else
                    Title = WebName;
            }
        }

        private void ShowInfo(Guid gId)
        {
            string sPath = Server.MapPath(XmlPath.ABOUTUSPATH);
            AboutUsTool tool = new AboutUsTool(sPath);
            XmlNode node = tool.GetNode("Id", gId.ToString());
            if (node != null)
            {
                ltlName.Text = node.Attributes["Name"].Value;
                // The stored HtmlContent is assigned straight to the Literal, so its markup is
                // rendered as HTML.
                ltlContent.Text = node.Attributes["HtmlContent"].Value;
                Title = WebName + "|" + node.Attributes["Name"].Value;
            }
        }
        private void BindAboutUs()
        {
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.ABOUTUSPATH);
            if (dt.Tables.Count > 0)
            {
                dt.Tables[0].DefaultView.Sort = "Sort ASC";
                dtAboutUs = dt.Tables[0].DefaultView.ToTable();
            }
        }
    }
}
