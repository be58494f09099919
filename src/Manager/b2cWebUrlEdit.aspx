<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="b2cWebUrlEdit.aspx.cs" Inherits="Cyvotia.Manager.b2cWebUrlEdit" %>
<%@ Register Src="Menu.ascx" TagName="Menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑商城网址</title></head>
<body>
    <form id="form1" runat="server">
        <uc1:Menu ID="Menu1" runat="server" />
        网站名称：<asp:TextBox ID="txtWebName" runat="server" /><br />
        网址：<asp:TextBox ID="txtWebUrl" runat="server" Text="http://" /><br />
        站点简介：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /><br />
        所属分类：<asp:DropDownList ID="ddlClass" runat="server" DataTextField="Name" DataValueField="Id" /><br />
        logo网络地址：<asp:TextBox ID="txtLogo" runat="server" Text="http://" /><br />
        标签：<asp:TextBox ID="txtTags" runat="server" /><br />
        QQ：<asp:TextBox ID="txtQQ" runat="server" /><br />
        排序：<asp:TextBox ID="txtSort" runat="server" /><br />
        背景颜色：<asp:DropDownList ID="ddlColor" runat="server">
            <asp:ListItem>white</asp:ListItem><asp:ListItem>green</asp:ListItem><asp:ListItem>blue</asp:ListItem><asp:ListItem>purple</asp:ListItem>
            <asp:ListItem>red</asp:ListItem><asp:ListItem>brown</asp:ListItem><asp:ListItem>orange</asp:ListItem>
        </asp:DropDownList><br />
        文字颜色：<asp:DropDownList ID="ddlFontColor" runat="server">
            <asp:ListItem>white</asp:ListItem><asp:ListItem>green</asp:ListItem><asp:ListItem>blue</asp:ListItem><asp:ListItem>purple</asp:ListItem>
            <asp:ListItem>red</asp:ListItem><asp:ListItem>brown</asp:ListItem><asp:ListItem>orange</asp:ListItem>
        </asp:DropDownList><br />
        友情链接：<asp:RadioButtonList ID="rdolstIsFriendLink" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
            <asp:ListItem Value="1">是</asp:ListItem>
        </asp:RadioButtonList><br />
        审核状态：<asp:RadioButtonList ID="rdolstAuditState" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
            <asp:ListItem Value="0" Selected="True">待审核</asp:ListItem>
            <asp:ListItem Value="1">已审核</asp:ListItem>
        </asp:RadioButtonList><br />
        <asp:Button ID="btnEdit" runat="server" Text="保存" OnClick="btnEdit_Click" />
    </form>
</body>
</html>
