/*
 * Gates the admin pages: OnInit sends any request without an Admin cookie equal to
 * AdminCookieValue to the login page before the page's own events run. Login writes that same
 * value, so changing either setting invalidates existing cookies.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
namespace Cyvotia
{
    /// <summary>
    /// 后台页面基类，未登录时转到登录页
    /// </summary>
    public class MemberPageBase : System.Web.UI.Page
    {
        /// <summary>
        /// 登录后Admin Cookie的值：管理员名称和密码的SHA256散列
        /// </summary>
        public static string AdminCookieValue
        {
            get
            {
                string sAdmin = ConfigurationManager.AppSettings["AdminName"] + ":" + ConfigurationManager.AppSettings["AdminPassword"];
                using (SHA256 sha = SHA256.Create())
                {
                    // BitConverter gives "0A-1B-..."; removing the dashes leaves 64 uppercase hex
                    // characters for the 32-byte hash.
                    return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(sAdmin))).Replace("-", "");
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            HttpCookie cookie = Request.Cookies["Admin"];
            if (cookie == null || cookie.Value != AdminCookieValue)
            {
                // Redirect ends the response here, so base.OnInit is not reached.
                Response.Redirect("~/Manager/Login.aspx");
            }
            base.OnInit(e);
        }
    }
}
