<%@ Page Language="C#" Inherits="admin_huiyuan" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
    <h2>会员管理</h2>
    <p><a href="huiyuan.aspx">全部</a> <a href="huiyuan.aspx?lb=个人会员">个人会员</a> <a href="huiyuan.aspx?lb=企业会员">企业会员</a> <a href="huiyuan.aspx?lb=vip">VIP</a>
        <input type="text" id="Kw" runat="server" /> <asp:Button ID="BtnS" runat="server" Text="搜索" OnClick="BtnS_Click" /></p>
    <table>
        <tr><th>用户名</th><th>姓名</th><th>电话</th><th>类别</th><th>VIP</th><th>到期</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><%# Eval("username") %></td>
            <td><%# Eval("realname") %></td>
            <td><%# Eval("tel") %></td>
            <td><%# Eval("lb") %></td>
            <td><%# Eval("vip").ToString() == "1" ? "是" : "否" %></td>
            <td><%# Eval("etime", "{0:yyyy-MM-dd}") %></td>
            <td><a href="huiyuanE.aspx?huiyuanid=<%# Eval("huiyuanid") %>">修改</a>
                <a href="huiyuan.aspx?action=del&huiyuanid=<%# Eval("huiyuanid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <div id="PageSpan" runat="server"></div>
</form>
</body>
</html>
