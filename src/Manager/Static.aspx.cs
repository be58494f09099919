/*
 * Edits two site pages as raw text. On first load it fills txtGezi and txtAboutUs with the UTF-8
 * contents of Index.aspx and AboutUs.aspx, and the button writes the trimmed text back over both
 * files.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cyvotia.Manager
{
    public partial class Static : MemberPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Skipped on postback, so the typed edits are not replaced before btnEdit_Click reads
            // them.
            if (!IsPostBack)
            {
                string pathIndex = Server.MapPath("~/Index.aspx");
                string pathAboutUs = Server.MapPath("~/AboutUs.aspx");
                txtGezi.Text = System.IO.File.ReadAllText(pathIndex, System.Text.Encoding.UTF8);
                txtAboutUs.Text = System.IO.File.ReadAllText(pathAboutUs, System.Text.Encoding.UTF8);
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            string pathIndex = Server.MapPath("~/Index.aspx");
            string pathAboutUs = Server.MapPath("~/AboutUs.aspx");
            // Trimming removes leading and trailing whitespace, so a saved file can differ from
            // the original even when the text was not edited.
            System.IO.File.WriteAllText(pathIndex, txtGezi.Text.Trim(), System.Text.Encoding.UTF8);
            System.IO.File.WriteAllText(pathAboutUs, txtAboutUs.Text.Trim(), System.Text.Encoding.UTF8);
            MessageBox.Show(this.Page, "编辑成功");
        }
    }
}
