<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cyvotia.baseHtml" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="Cyvotia" %>
<%
    DataTable dtClass = SortedTable(XmlPath.WEBCLASSPATH);
    string PageId = Request["PageId"];
    if (string.IsNullOrEmpty(PageId) && dtClass.Rows.Count > 0)
        PageId = dtClass.Rows[0]["Id"].ToString();
    b2cUrlTool tool = new b2cUrlTool(Server.MapPath(XmlPath.B2CWEBURLPATH));
%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= WebName %></title></head>
<body>
    <ul>
    <% foreach (var node in tool.GetNodeListByAttributeValue("PageId", PageId).Where(n => n.Attributes["AuditState"].Value == "1").OrderBy(n => int.Parse(n.Attributes["Sort"].Value))) { %>
        <li style="background-color:<%= node.Attributes["Color"].Value %>"><a href="<%= node.Attributes["Url"].Value %>" style="color:<%= node.Attributes["FontColor"].Value %>"><img src="<%= node.Attributes["Logo"].Value %>" alt="" /><%= node.Attributes["WebName"].Value %></a></li>
    <% } %>
    </ul>
    <a href="Add.aspx">提交网站</a>
</body>
</html>
