<%@ Page Language="C#" Inherits="admin_left" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单</title><base target="main" /></head>
<body>
    <asp:Repeater ID="R1" runat="server"><ItemTemplate>
        <h4><%# Eval("classname") %></h4>
        <p><a href="wenzhang.aspx?classid=<%# Eval("classid") %>">内容管理</a> <a href="class.aspx?id=<%# Eval("classid") %>&classid=<%# Eval("classid") %>">栏目管理</a></p>
    </ItemTemplate></asp:Repeater>
    <h4>系统</h4>
    <p><a href="webinfo.aspx">网站信息</a></p>
    <p><a href="youqing.aspx">链接与广告</a></p>
    <p><a href="seo.aspx">SEO</a></p>
    <p><a href="feedback.aspx">留言管理</a></p>
    <p><a href="huiyuan.aspx">会员管理</a></p>
    <p><a href="admin.aspx">管理员</a></p>
    <p><a href="news.aspx">新闻管理</a></p>
    <p><a href="product.aspx">产品管理</a></p>
</body>
</html>
