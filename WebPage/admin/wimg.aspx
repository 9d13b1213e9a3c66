<%@ Page Language="C#" Inherits="admin_wimg" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>图片管理</title><script src="admin.js"></script></head>
<body>
<form id="form1" runat="server">
    <h2><%= title99 %> 的图片</h2>
    <table>
        <tr><th>图片</th><th>标题</th><th>说明</th><th>排序</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><img src="../<%# Eval("img1") %>" alt="" height="60" /></td>
            <td><asp:TextBox ID="Title" runat="server" Text='<%# Eval("title") %>' /></td>
            <td><asp:TextBox ID="Title9" runat="server" Text='<%# Eval("title9") %>' /></td>
            <td><asp:TextBox ID="Ordernumber" runat="server" Text='<%# Eval("ordernumber") %>' Columns="4" />
                <asp:HiddenField ID="wimgid" runat="server" Value='<%# Eval("wimgid") %>' />
                <asp:HiddenField ID="wenzhangid" runat="server" Value='<%# Eval("wenzhangid") %>' /></td>
            <td><asp:Button ID="Update" runat="server" CommandName="Update" Text="修改" />
                <a href="wimg.aspx?action=del&wimgid=<%# Eval("wimgid") %>&wenzhangid=<%# Eval("wenzhangid") %>&img=<%# Eval("img1") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h3>添加图片</h3>
    <p>标题：<input type="text" id="title" runat="server" /> 说明：<input type="text" id="title9" runat="server" />
        排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" /></p>
    <p>图片：<input type="text" id="img1" name="img1" size="60" /> <input type="file" onchange="uploadPic(this, 'img1', true)" /></p>
    <p><asp:Button ID="Btn" runat="server" Text="添加" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
