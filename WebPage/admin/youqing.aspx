<%@ Page Language="C#" Inherits="admin_youqing" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>链接与广告</title><script src="admin.js"></script></head>
<body>
<form id="form1" runat="server">
    <h2>链接与广告</h2>
    <table>
        <tr><th>图片</th><th>标题</th><th>链接</th><th>排序</th><th>类别</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><img src="../<%# Eval("img1") %>" alt="" height="40" /></td>
            <td><asp:TextBox ID="Title" runat="server" Text='<%# Eval("title") %>' /></td>
            <td><asp:TextBox ID="Url" runat="server" Text='<%# Eval("url") %>' /></td>
            <td><asp:TextBox ID="Ordernumber" runat="server" Text='<%# Eval("ordernumber") %>' Columns="4" /></td>
            <td><asp:DropDownList ID="Lb" runat="server"><asp:ListItem>首页banner</asp:ListItem><asp:ListItem>友情链接</asp:ListItem></asp:DropDownList>
                <asp:HiddenField ID="youqingid" runat="server" Value='<%# Eval("youqingid") %>' /></td>
            <td><asp:Button ID="Update" runat="server" CommandName="Update" Text="修改" />
                <a href="youqing.aspx?action=del&youqingid=<%# Eval("youqingid") %>&img=<%# Eval("img1") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h3>添加</h3>
    <p>标题：<input type="text" id="title" runat="server" /> 链接：<input type="text" id="url" runat="server" />
        排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" />
        类别：<asp:DropDownList ID="Lb" runat="server"><asp:ListItem>首页banner</asp:ListItem><asp:ListItem>友情链接</asp:ListItem></asp:DropDownList></p>
    <p>图片：<input type="text" id="img1" name="img1" size="40" /> <input type="file" onchange="uploadPic(this, 'img1')" /></p>
    <p><asp:Button ID="Btn" runat="server" Text="添加" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
