/*
 * Wraps the about-us XML data for lookups: the constructor loads the file at the given physical
 * path, or an empty AboutUs root when the file is absent.
 */
using System.Xml;
namespace Cyvotia
{
    public class AboutUsTool
    {
        private XmlDocument XmlDoc = new XmlDocument();
        public AboutUsTool(string sPath)
        {
            if (System.IO.File.Exists(sPath))
            {
                XmlDoc.Load(sPath);
            }
            else
            {
                XmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><AboutUs></AboutUs>");
            }
        }

        #region 根据节点属性名称和属性值获取元素节点
        public XmlNode GetNode(string AttributeName, string AttributeValue)
        {
            // Only direct children of the root are searched, and the first match is returned.
            return XmlTools.NodeByAttributeValue(XmlDoc.DocumentElement, AttributeName, AttributeValue);
        }
        #endregion
    }
}
