/*
 * App-relative paths of the XML data files; callers map them with Server.MapPath before reading or
 * writing.
 */
namespace Cyvotia
{
    /// <summary>
    /// 数据文件路径
    /// </summary>
    public class XmlPath
    {
        public const string ABOUTUSPATH = "~/Data/AboutUs.xml";
        public const string WEBCLASSPATH = "~/Data/WebClass.xml";
        public const string FRIENDLINKPATH = "~/Data/FriendLink.xml";
        public const string WEBURLPATH = "~/Data/WebUrl.xml";
        public const string B2CWEBURLPATH = "~/Data/b2cWebUrl.xml";
    }
}
