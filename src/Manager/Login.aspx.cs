/*
 * Signs the administrator in by comparing the trimmed name and the untrimmed password with the
 * AdminName and AdminPassword app settings. A match sets the Admin cookie that MemberPageBase
 * checks and goes to the shop list.
 */
using System;
using System.Configuration;
using System.Web;
namespace Cyvotia.Manager
{
    public partial class Login : System.Web.UI.Page
    {
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == ConfigurationManager.AppSettings["AdminName"] && txtPassword.Text == ConfigurationManager.AppSettings["AdminPassword"])
            {
                Response.Cookies.Add(new HttpCookie("Admin", MemberPageBase.AdminCookieValue));
                Response.Redirect("b2cWebUrlList.aspx");
            }
            else
            {
                // No cookie is set on failure, so the admin pages keep redirecting here.
                MessageBox.Show(this.Page, "用户名或密码错误");
            }
        }
    }
}
