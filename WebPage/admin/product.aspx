<%@ Page Language="C#" Inherits="admin_product" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品管理</title></head>
<body>
<form id="form1" runat="server">
    <h2>产品管理 <a href="productE.aspx">添加</a></h2>
    <p><asp:DropDownList ID="Id1" runat="server" /> <input type="text" id="kw" runat="server" /> <asp:Button ID="Btns" runat="server" Text="搜索" OnClick="Btns_Click" /></p>
    <table>
        <tr><th>标题</th><th>分类</th><th>时间</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><%# Eval("title") %></td>
            <td><%# class_name(Eval("id2").ToString()) %></td>
            <td><%# Eval("addtime", "{0:yyyy-MM-dd}") %></td>
            <td><a href="productE.aspx?classid=<%# Eval("id1") %>&productid=<%# Eval("productid") %>">修改</a>
                <a href="pimg.aspx?productid=<%# Eval("productid") %>">图片</a>
                <a href="product.aspx?action=del&productid=<%# Eval("productid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <div id="PageSpan" runat="server"></div>
</form>
</body>
</html>
