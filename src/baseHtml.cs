using System.Configuration;
namespace Cyvotia
{
    /// <summary>
    /// 前台页面基类
    /// </summary>
    public class baseHtml : System.Web.UI.Page
    {
        /// <summary>
        /// 网站名称
        /// </summary>
        protected string WebName
        {
            get { return ConfigurationManager.AppSettings["WebName"]; }
        }
    }
}
