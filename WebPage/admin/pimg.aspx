<%@ Page Language="C#" Inherits="admin_pimg" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
    <h2><%= title9 %> 的图片</h2>
    <table>
        <tr><th>图片</th><th>标题</th><th>排序</th><th>更换</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><img src="../<%# Eval("img1") %>" alt="" height="60" /></td>
            <td><asp:TextBox ID="Title" runat="server" Text='<%# Eval("title") %>' /></td>
            <td><asp:TextBox ID="Ordernumber" runat="server" Text='<%# Eval("ordernumber") %>' Columns="4" /></td>
            <td><asp:FileUpload ID="fileUp" runat="server" />
                <asp:HiddenField ID="pimgid" runat="server" Value='<%# Eval("pimgid") %>' />
                <asp:HiddenField ID="productid" runat="server" Value='<%# Eval("productid") %>' />
                <asp:HiddenField ID="Imgold" runat="server" Value='<%# Eval("img1") %>' /></td>
            <td><asp:Button ID="Update" runat="server" CommandName="Update" Text="修改" />
                <a href="pimg.aspx?action=del&pimgid=<%# Eval("pimgid") %>&productid=<%# Eval("productid") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h3>添加图片</h3>
    <p>标题：<input type="text" id="title" runat="server" /> 排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" />
        图片：<asp:FileUpload ID="fileUp" runat="server" /><asp:HiddenField ID="Productid" runat="server" /></p>
    <p><asp:Button ID="Btn" runat="server" Text="添加" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
