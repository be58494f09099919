/*
 * XML data-file helpers. XmlFileToDataSet maps an app-relative path through the current request
 * and reads the file with DataSet.ReadXml. NodeByAttributeValue scans one level of children. Only
 * the first helper needs a current HTTP request.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
namespace Cyvotia
{
    public class XmlTools
    {
        #region 读取数据文件
        /// <summary>
        /// 把数据文件读成DataSet，Node元素为Tables[0]，其属性为列
        /// </summary>
        /// <param name="sPath">数据文件的虚拟路径</param>
        /// <returns></returns>
        public static DataSet XmlFileToDataSet(string sPath)
        {
            DataSet ds = new DataSet();
            string sFilePath = HttpContext.Current.Server.MapPath(sPath);
            // A missing file gives a DataSet with no tables, which callers detect through
            // Tables.Count.
            if (File.Exists(sFilePath))
            {
                ds.ReadXml(sFilePath);
            }
            return ds;
        }
        #endregion

        #region 根据属性名称和属性值获取子节点
        public static XmlNode NodeByAttributeValue(XmlNode ParentNode, string AttributeName, string AttributeValue)
        {
            foreach (XmlNode node in ParentNode.ChildNodes)
            {
                // Text and comment nodes have null Attributes and are skipped; values are compared
                // ordinally and case-sensitively.
                if (node.Attributes != null && node.Attributes[AttributeName] != null && node.Attributes[AttributeName].Value == AttributeValue)
                {
                    return node;
                }
            }
            return null;
        }
        #endregion
    }
}
