<%@ Page Language="C#" Inherits="admin_seo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>SEO</title></head>
<body>
<form id="form1" runat="server">
    <h2>SEO</h2>
    <table>
        <tr><th>标题</th><th>网址</th><th>排序</th><th>类别</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><asp:TextBox ID="Title" runat="server" Text='<%# Eval("title") %>' /></td>
            <td><asp:TextBox ID="Url" runat="server" Text='<%# Eval("url") %>' /></td>
            <td><asp:TextBox ID="Ordernumber" runat="server" Text='<%# Eval("ordernumber") %>' Columns="4" /></td>
            <td><asp:DropDownList ID="Lb" runat="server"><asp:ListItem Value="" /></asp:DropDownList>
                <asp:HiddenField ID="seoid" runat="server" Value='<%# Eval("seoid") %>' /></td>
            <td><asp:Button ID="Update" runat="server" CommandName="Update" Text="修改" />
                <a href="seo.aspx?seoid=<%# Eval("seoid") %>">编辑</a>
                <a href="seo.aspx?action=del&seoid=<%# Eval("seoid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h3><a href="seo.aspx">添加</a> / 编辑</h3>
    <p>网址：<input type="text" id="url" runat="server" size="50" /></p>
    <p>标题：<input type="text" id="title" runat="server" size="50" /></p>
    <p>关键词：<textarea id="keywords" runat="server" cols="50"></textarea></p>
    <p>描述：<textarea id="description" runat="server" cols="50"></textarea></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
