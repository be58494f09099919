/*
 * Shows browser alerts by registering a startup script on the page. All methods share the key
 * "message", so only the first script registered during a request is emitted.
 */
using System.Web.UI;
namespace Cyvotia
{
    /// <summary>
    /// 在页面上弹出提示
    /// </summary>
    public class MessageBox
    {
        public static void Show(Page page, string sMessage)
        {
            ResponseScript(page, "alert('" + sMessage + "');");
        }
        public static void ShowAndRedirect(Page page, string sMessage, string sUrl)
        {
            ResponseScript(page, "alert('" + sMessage + "');window.location.href='" + sUrl + "';");
        }
        public static void ResponseScript(Page page, string sScript)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", sScript, true);
        }
    }
}
