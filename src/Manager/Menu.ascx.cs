/*
 * Handles the admin menu's buttons: signing out by expiring the Admin cookie, pre-rendering site
 * pages to static .html files, deleting those files, and copying the four XML data files into a
 * timestamped backup folder. Page generation reads the class and about-us XML lists. For each row
 * it requests the dynamic page over HTTP through CreateStaticFile and saves the response under the
 * row's HtmlName.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Xml.XPath;
namespace Cyvotia.Manager
{
    public partial class Menu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnLoginOut_Click(object sender, EventArgs e)
        {
            // A cookie of the same name dated a year in the past replaces the browser's copy, so
            // the browser drops it before the redirect to the site root.
            HttpCookie cookie = new HttpCookie("Admin");
            cookie.Expires = System.DateTime.Now.AddDays(-365);
            System.Web.HttpContext.Current.Response.Cookies.Add(cookie);
            Response.Redirect("/");
        }
        /// <summary>
        /// 生成首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCreateHtml_Click(object sender, EventArgs e)
        {
            DataSet dt = XmlTools.XmlFileToDataSet(XmlPath.WEBCLASSPATH);
            if (dt.Tables.Count > 0)
            {
                // Rows are generated in Sort order. A class file with no tables stops here, before
                // the about-us pages and without the success script. A table with zero rows passes
                // through and generates nothing.
                dt.Tables[0].DefaultView.Sort = "Sort ASC";
                DataTable dv = dt.Tables[0].DefaultView.ToTable();
                for (int i = 0; i < dv.Rows.Count; i++)
                {
                    string id = dv.Rows[i]["Id"].ToString();
                    string htmlname = dv.Rows[i]["HtmlName"].ToString();
                    // Each class yields two files. For example, Id X with HtmlName news gives
                    // ~/news.html from /Index.aspx?PageId=X and ~/b2c/news.html from
                    // /b2c/Index.aspx?PageId=X. The boolean result is not checked, so a page that
                    // fails to download leaves no file and no message.
                    CreateStaticFile("/Index.aspx?PageId=" + id, "~/" + htmlname + ".html");
                    CreateStaticFile("/b2c/Index.aspx?PageId=" + id, "~/b2c/" + htmlname + ".html");
                }
            }
            else
            {
                MessageBox.Show(this.Page, "您还未添加任何网址分类");
                return;
            }
            DataSet dtAboutUs = XmlTools.XmlFileToDataSet(XmlPath.ABOUTUSPATH);
            if (dtAboutUs.Tables.Count > 0)
            {
                dtAboutUs.Tables[0].DefaultView.Sort = "Sort ASC";
                DataTable dvAboutUs = dtAboutUs.Tables[0].DefaultView.ToTable();
                for (int i = 0; i < dvAboutUs.Rows.Count; i++)
                {
                    string id = dvAboutUs.Rows[i]["Id"].ToString();
                    string htmlname = dvAboutUs.Rows[i]["HtmlName"].ToString();
                    // About-us files share the site root with class files, so an HtmlName used in
                    // both lists makes the later about-us page overwrite the class page.
                    CreateStaticFile("/AboutUs.aspx?Id=" + id, "~/" + htmlname + ".html");
                }
            }
            else
            {
                MessageBox.Show(this.Page, "您还未添加任何关于我们页面");
                return;
            }
            MessageBox.ResponseScript(this.Page, "alert('生成成功');window.location.href=window.location.href;");
        }
        private bool CreateStaticFile(string RewriteUrl, string StaticUrl)
        {
            // The relative RewriteUrl is resolved against the current request URL, so the page is
            // fetched from the same scheme, host and port as the admin request.
            Uri url = new Uri(Request.Url, RewriteUrl);
            HttpRequests request = new HttpRequests();
            try
            {
                string content = request.DownloadHtml(url.AbsoluteUri, "");
                // A file is written only for a 200 response with a non-empty body; otherwise false
                // is returned and any existing file stays. Exceptions from the download pass to
                // the caller after the finally block disposes the request.
                if (request.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(content))
                {
                    string filename = Server.MapPath(StaticUrl);
                    if (!System.IO.Directory.Exists(Path.GetDirectoryName(filename)))
                    {
                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(filename));
                    }
                    File.WriteAllText(filename, content);
                    return true;
                }
            }
            finally
            {
                request.Dispose();
            }
            return false;
        }
        /// <summary>
        /// 删除首页html文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes every .html file directly in the site root and in ~/b2c/, not only generated
            // ones. Directory.GetFiles throws if ~/b2c/ does not exist.
            string[] FileNames = Directory.GetFiles(Server.MapPath("~/"), "*.html");
            foreach (var filename in FileNames)
            {
                System.IO.File.Delete(filename);
            }
            string[] FileNames1 = Directory.GetFiles(Server.MapPath("~/b2c/"), "*.html");
            foreach (var filename in FileNames1)
            {
                System.IO.File.Delete(filename);
            }
            MessageBox.Show(this.Page, "删除成功");
        }
        protected void btnbackup_Click(object sender, EventArgs e)
        {
            string path = Server.MapPath("~/Data/BackUp/");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // A 14-digit, second-precision timestamp prefixes all four copies. File.Copy does not
            // overwrite, so a second backup within the same second throws IOException, as does a
            // missing source file.
            string FileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string AboutUsPath = "~/Data/BackUp/" + FileName + "AboutUs.xml";
            string FriendLinkPath = "~/Data/BackUp/" + FileName + "FriendLink.xml";
            string WebClassPath = "~/Data/BackUp/" + FileName + "WebClass.xml";
            string WebUrlPath = "~/Data/BackUp/" + FileName + "WebUrl.xml";
            File.Copy(Server.MapPath(XmlPath.ABOUTUSPATH), Server.MapPath(AboutUsPath));
            File.Copy(Server.MapPath(XmlPath.FRIENDLINKPATH), Server.MapPath(FriendLinkPath));
            File.Copy(Server.MapPath(XmlPath.WEBCLASSPATH), Server.MapPath(WebClassPath));
            File.Copy(Server.MapPath(XmlPath.WEBURLPATH), Server.MapPath(WebUrlPath));
            MessageBox.ResponseScript(this.Page, "alert('备份成功');window.location.href=window.location.href;");
        }
    }
}
