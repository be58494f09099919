/*
 * Defines an enum with two members, WebConfig and AppConfig, used to tell apart two kinds of
 * configuration file.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Caching;
using System.Data.SqlClient;

namespace Cyvotia
{
    #region enum ConfigFileType


    ///  <summary>
    /// 配置文件类型枚举
    ///  </summary>

    public enum ConfigFileType
    {
        WebConfig,
        AppConfig
    }

    #endregion 
}
