<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Menu.ascx.cs" Inherits="Cyvotia.Manager.Menu" %>
<div>
    <a href="b2cWebUrlList.aspx">商城网址</a>
    <a href="b2cWebUrlEdit.aspx">添加商城网址</a>
    <a href="Static.aspx">编辑页面文件</a>
    <asp:Button ID="btnCreateHtml" runat="server" Text="生成首页" OnClick="btnCreateHtml_Click" />
    <asp:Button ID="btnDelete" runat="server" Text="删除首页" OnClick="btnDelete_Click" />
    <asp:Button ID="btnbackup" runat="server" Text="备份数据" OnClick="btnbackup_Click" />
    <asp:Button ID="btnLoginOut" runat="server" Text="退出" OnClick="btnLoginOut_Click" />
</div>
