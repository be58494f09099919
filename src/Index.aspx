<%@ Page Language="C#" AutoEventWireup="true" Inherits="Cyvotia.baseHtml" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="Cyvotia" %>
<%
    DataTable dtClass = SortedTable(XmlPath.WEBCLASSPATH);
    string PageId = Request["PageId"];
    if (string.IsNullOrEmpty(PageId) && dtClass.Rows.Count > 0)
        PageId = dtClass.Rows[0]["Id"].ToString();
%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= WebName %></title></head>
<body>
    <ul>
    <% foreach (DataRow row in dtClass.Rows) { %>
        <li><a href="Index.aspx?PageId=<%= row["Id"] %>"><%= row["Name"] %></a></li>
    <% } %>
    </ul>
    <ul>
    <% foreach (DataRow row in SortedTable(XmlPath.WEBURLPATH).Rows) if (row["PageId"].ToString() == PageId) { %>
        <li><a href="<%= row["Url"] %>"><%= row["WebName"] %></a></li>
    <% } %>
    </ul>
    <a href="b2c/Index.aspx">网上商城</a>
</body>
</html>
