<%@ Page Language="C#" Inherits="admin_wenzhang" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>内容管理</title></head>
<body>
<form id="form1" runat="server">
    <h2><%= classname %> <a href="wenzhangE.aspx?classid=<%= classid %>">添加</a></h2>
    <p><input type="text" id="kw" runat="server" /> <asp:Button ID="Btns" runat="server" Text="搜索" OnClick="Btns_Click" /></p>
    <table>
        <tr><th></th><th>标题</th><th>栏目</th><th>时间</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><input type="checkbox" name="id" value="<%# Eval("wenzhangid") %>" /></td>
            <td><%# Eval("title") %></td>
            <td><%# class_name(Eval("id2").ToString()) %></td>
            <td><%# Eval("addtime", "{0:yyyy-MM-dd}") %></td>
            <td><a href="wenzhangE.aspx?classid=<%# Eval("id1") %>&wenzhangid=<%# Eval("wenzhangid") %>">修改</a>
                <a href="wimg.aspx?wenzhangid=<%# Eval("wenzhangid") %>">图片</a>
                <a href="wenzhang.aspx?action=del&wenzhangid=<%# Eval("wenzhangid") %>&classid=<%# Eval("id1") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <p><asp:Button ID="Btndel" runat="server" Text="删除所选" OnClick="Btndel_Click" /></p>
    <div id="PageSpan" runat="server"></div>
</form>
</body>
</html>
