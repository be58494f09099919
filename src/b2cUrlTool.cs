/*
 * Keeps the b2c site list as an in-memory XmlDocument whose root holds one Node element per entry,
 * with the entry's fields as attributes. The constructor loads the file, or starts from an empty
 * WebUrl root if the file is missing. The create, update and delete methods change the document
 * and then save the whole document to the path they are given. Callers pass the same file they
 * constructed from. Lookups by Id go through GetNode, which every update and delete relies on.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Collections.Generic;
namespace Cyvotia
{
    public class b2cUrlTool
    {
        private XmlDocument XmlDoc = new XmlDocument();
        public b2cUrlTool(string sPath)
        {
            if (System.IO.File.Exists(sPath))
            {
                XmlDoc.Load(sPath);
            }
            else
            {
                // A missing file gives an empty root, so reads find nothing and the first
                // CreateUrl writes a new file.
                XmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><WebUrl></WebUrl>");
            }
        }
        ~b2cUrlTool()
        {
            // On finalization the document's children are removed and the reference cleared. This
            // happens whenever the garbage collector runs it and never touches the file.
            XmlDoc.RemoveAll();
            XmlDoc = null;
        }

        public XmlElement RootNode
        {
            get { return XmlDoc.DocumentElement; }
        }

        #region 创建新节点
        /// <summary>
        /// Appends without checking for an existing Id. All sixteen attributes are written, which
        /// is what lets UpdateUrl and the edit page read them by indexer later. Returns true
        /// whenever it returns, and save errors surface as exceptions.
        /// </summary>
        public bool CreateUrl(string sId, string sWebName, string sUrl, string sLogo, string sPageId, string sSort, string sColor, string sDate, string sPath, string sFontColor, string sContent, string sTags, string sQQ, string sIsFriendLink, string sView, string sHit,string sAuditState)
        {
            XmlElement node = XmlDoc.CreateElement("Node");
            node.SetAttribute("Id", sId);
            node.SetAttribute("WebName", sWebName);
            node.SetAttribute("Url", sUrl);
            node.SetAttribute("Logo", sLogo);
            node.SetAttribute("PageId", sPageId);
            node.SetAttribute("Sort", sSort);
            node.SetAttribute("Color", sColor);
            node.SetAttribute("Date", sDate);
            node.SetAttribute("FontColor", sFontColor);
            node.SetAttribute("Content", sContent);
            node.SetAttribute("Tags", sTags);
            node.SetAttribute("QQ", sQQ);
            node.SetAttribute("IsFriendLink", sIsFriendLink);
            node.SetAttribute("View", sView);
            node.SetAttribute("Hit", sHit);
            node.SetAttribute("AuditState", sAuditState);
            RootNode.AppendChild(node);
            XmlDoc.Save(sPath);
            return true;
        }
        #endregion

        #region 根据节点属性名称和属性值获取元素节点

        public XmlNode GetNode(string AttributeName, string AttributeValue)
        {
            return XmlTools.NodeByAttributeValue(XmlDoc.DocumentElement, AttributeName, AttributeValue);
        }
        /// <summary>
        /// 根据属性值获得节点列表
        /// </summary>
        /// <param name="AttributeName"></param>
        /// <param name="AttributeValue"></param>
        /// <returns></returns>
        public List<XmlNode> GetNodeListByAttributeValue(string AttributeName, string AttributeValue)
        {
            List<XmlNode> li = new List<XmlNode>();
            foreach (XmlNode node in RootNode.ChildNodes)
            {
                // Scans only direct children of the root. It skips nodes lacking the attribute and
                // compares values by exact, case-sensitive string equality.
                if (node.Attributes[AttributeName] != null && node.Attributes[AttributeName].Value == AttributeValue)
                {
                    li.Add(node);
                }
            }
            return li;
        } 
        #endregion

        #region 更新
        public bool UpdateUrl(string sId, string sWebName, string sUrl, string sLogo, string sPageId, string sSort, string sColor, string sDate, string sPath, string sFontColor, string sContent, string sTags, string sQQ, string sIsFriendLink, string sView, string sHit, string sAuditState)
        {
            // The Id must match a node, and every attribute must already exist, because the
            // indexer returns null for a missing one. This overload also overwrites View and Hit.
            XmlNode node = GetNode("Id", sId);
            node.Attributes["WebName"].Value = sWebName;
            node.Attributes["Url"].Value = sUrl;
            node.Attributes["Logo"].Value = sLogo;
            node.Attributes["PageId"].Value = sPageId;
            node.Attributes["Sort"].Value = sSort;
            node.Attributes["Color"].Value = sColor;
            node.Attributes["Date"].Value = sDate;
            node.Attributes["FontColor"].Value = sFontColor;
            node.Attributes["Content"].Value = sContent;
            node.Attributes["Tags"].Value = sTags;
            node.Attributes["QQ"].Value = sQQ;
            node.Attributes["IsFriendLink"].Value = sIsFriendLink;
            node.Attributes["View"].Value = sView;
            node.Attributes["Hit"].Value = sHit;
            node.Attributes["AuditState"].Value = sAuditState;
            XmlDoc.Save(sPath);
            return true;
        }
        /// <summary>
        /// Same as the overload above, except that View and Hit are left untouched, so their stored
        /// values survive an admin edit.
        /// </summary>
        public bool UpdateUrl(string sId, string sWebName, string sUrl, string sLogo, string sPageId, string sSort, string sColor, string sDate, string sPath, string sFontColor, string sContent, string sTags, string sQQ, string sIsFriendLink, string sAuditState)
        {
            XmlNode node = GetNode("Id", sId);
            node.Attributes["WebName"].Value = sWebName;
            node.Attributes["Url"].Value = sUrl;
            node.Attributes["Logo"].Value = sLogo;
            node.Attributes["PageId"].Value = sPageId;
            node.Attributes["Sort"].Value = sSort;
            node.Attributes["Color"].Value = sColor;
            node.Attributes["Date"].Value = sDate;
            node.Attributes["FontColor"].Value = sFontColor;
            node.Attributes["Content"].Value = sContent;
            node.Attributes["Tags"].Value = sTags;
            node.Attributes["QQ"].Value = sQQ;
            node.Attributes["IsFriendLink"].Value = sIsFriendLink;
            node.Attributes["AuditState"].Value = sAuditState;
            XmlDoc.Save(sPath);
            return true;
        }
        #endregion 更新

        #region 删除节点
        public bool DeleteUrl(string sId, string sPath)
        {
            // The Id must match a node, since the removal goes through its ParentNode before the
            // whole document is saved.
            XmlNode ParentNode = GetNode("Id", sId);
            ParentNode.ParentNode.RemoveChild(ParentNode);
            XmlDoc.Save(sPath);
            return true;
        }
        #endregion
    }
}
