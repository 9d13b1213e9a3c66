<%@ Page Language="C#" Inherits="admin_feedback" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
    <h2>留言管理</h2>
    <table>
        <tr><th></th><th>联系人</th><th>电话</th><th>邮箱</th><th>公司</th><th>内容</th><th>时间</th><th>审核</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><input type="checkbox" name="id" value="<%# Eval("feedbackid") %>" /></td>
            <td><%# Eval("lxr") %></td>
            <td><%# Eval("tel") %></td>
            <td><%# Eval("email") %></td>
            <td><%# Eval("company") %></td>
            <td><%# Eval("content") %></td>
            <td><%# Eval("addtime", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# Eval("flag").ToString() == "1" ? "已审核" : "未审核" %></td>
            <td><a href="feedbackE.aspx?feedbackid=<%# Eval("feedbackid") %>">回复</a>
                <a href="feedback.aspx?action=del&feedbackid=<%# Eval("feedbackid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <p><asp:Button ID="Btndel" runat="server" Text="删除所选" OnClick="Btndel_Click" /></p>
    <div id="PageSpan" runat="server"></div>
</form>
</body>
</html>
