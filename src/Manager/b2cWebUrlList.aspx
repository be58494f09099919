<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="b2cWebUrlList.aspx.cs" Inherits="Cyvotia.Manager.b2cWebUrlList" %>
<%@ Register Src="Menu.ascx" TagName="Menu" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商城网址</title></head>
<body>
    <form id="form1" runat="server">
        <uc1:Menu ID="Menu1" runat="server" />
        <table>
            <tr><th>网站名称</th><th>网址</th><th>所属分类</th><th>审核状态</th><th></th></tr>
            <asp:Repeater ID="rptList" runat="server" OnItemCommand="rptList_ItemCommand">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("WebName") %></td>
                        <td><%# Eval("Url") %></td>
                        <td><%# GetClassName(Eval("PageId").ToString()) %></td>
                        <td><%# Eval("AuditState").ToString() == "1" ? "已审核" : "待审核" %></td>
                        <td><a href="b2cWebUrlEdit.aspx?Id=<%# Eval("Id") %>">编辑</a>
                            <asp:Button ID="btnDelete" runat="server" Text="删除" CommandName="Delete" CommandArgument='<%# Eval("Id") %>' /></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
