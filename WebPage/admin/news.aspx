<%@ Page Language="C#" Inherits="admin_news" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻管理</title></head>
<body>
<form id="form1" runat="server">
    <h2>新闻管理 <a href="newsE.aspx?classid=3">添加</a></h2>
    <table>
        <tr><th>标题</th><th>栏目</th><th>时间</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><%# Eval("title") %></td>
            <td><%# class_name(Eval("id2").ToString()) %></td>
            <td><%# Eval("addtime", "{0:yyyy-MM-dd}") %></td>
            <td><a href="newsE.aspx?classid=3&newsid=<%# Eval("newsid") %>">修改</a>
                <a href="news.aspx?action=del&newsid=<%# Eval("newsid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <div id="PageSpan" runat="server"></div>
</form>
</body>
</html>
