<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="Cyvotia.b2c.Add" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>提交网站</title></head>
<body>
    <form id="form1" runat="server">
        网站名称：<asp:TextBox ID="txtWebName" runat="server" /><br />
        网址：<asp:TextBox ID="txtWebUrl" runat="server" Text="http://" /><br />
        站点简介：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><br />
        所属分类：<asp:DropDownList ID="ddlClass" runat="server" DataTextField="Name" DataValueField="Id" /><br />
        logo网络地址：<asp:TextBox ID="txtLogo" runat="server" Text="http://" /><br />
        标签：<asp:TextBox ID="txtTags" runat="server" /><br />
        QQ：<asp:TextBox ID="txtQQ" runat="server" /><br />
        友情链接：<asp:RadioButtonList ID="rdolstIsFriendLink" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
            <asp:ListItem Value="1">是</asp:ListItem>
        </asp:RadioButtonList><br />
        <asp:Button ID="btnEdit" runat="server" Text="提交" OnClick="btnEdit_Click" />
    </form>
</body>
</html>
