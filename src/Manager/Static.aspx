<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Static.aspx.cs" Inherits="Cyvotia.Manager.Static" ValidateRequest="false" %>
<%@ Register Src="Menu.ascx" TagName="Menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑页面文件</title></head>
<body>
    <form id="form1" runat="server">
        <uc1:Menu ID="Menu1" runat="server" />
        Index.aspx：<br /><asp:TextBox ID="txtGezi" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /><br />
        AboutUs.aspx：<br /><asp:TextBox ID="txtAboutUs" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /><br />
        <asp:Button ID="btnEdit" runat="server" Text="编辑" OnClick="btnEdit_Click" />
    </form>
</body>
</html>
