<%@ Page Language="C#" Inherits="admin_admin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
    <h2>管理员 <a href="adminE.aspx">添加</a></h2>
    <table>
        <tr><th>用户名</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server"><ItemTemplate>
        <tr>
            <td><%# Eval("username") %></td>
            <td><a href="adminE.aspx?id=<%# Eval("id") %>">修改</a>
                <a href="admin.aspx?action=del&id=<%# Eval("id") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
</form>
</body>
</html>
