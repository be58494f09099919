<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AboutUs.aspx.cs" Inherits="Cyvotia.AboutUs" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
    <ul>
    <% foreach (System.Data.DataRow row in dtAboutUs.Rows) { %>
        <li><a href="AboutUs.aspx?Id=<%= row["Id"] %>"><%= row["Name"] %></a></li>
    <% } %>
    </ul>
    <h1><asp:Literal ID="ltlName" runat="server" /></h1>
    <div><asp:Literal ID="ltlContent" runat="server" /></div>
</body>
</html>
