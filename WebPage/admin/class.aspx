<%@ Page Language="C#" Inherits="admin_class" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目管理</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("classname5"); }</script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
    <h2>栏目管理 <%= classname99 %></h2>
    <table>
        <tr><th>名称</th><th>英文名称</th><th>排序</th><th>图片</th><th>操作</th></tr>
        <asp:Repeater ID="RepeaterN" runat="server" OnItemCommand="Repeater1_ItemCommand" OnItemDataBound="Repeater1_ItemDataBound"><ItemTemplate>
        <tr>
            <td><asp:TextBox ID="Classname" runat="server" Text='<%# Eval("classname") %>' /></td>
            <td><asp:TextBox ID="Classname8" runat="server" Text='<%# Eval("classname1") %>' /></td>
            <td><asp:TextBox ID="Ordernumber" runat="server" Text='<%# Eval("ordernumber") %>' Columns="4" /></td>
            <td><asp:FileUpload ID="fileUp" runat="server" /> <%# Eval("img") %>
                <asp:HiddenField ID="Imgold" runat="server" Value='<%# Eval("img") %>' />
                <asp:HiddenField ID="Id" runat="server" Value='<%# Eval("id") %>' />
                <asp:HiddenField ID="Classid" runat="server" Value='<%# Eval("classid") %>' /></td>
            <td><asp:Button ID="Update" runat="server" CommandName="Update" Text="修改" />
                <a href="class.aspx?id=<%# Eval("classid") %>&classid=<%# Eval("classid") %>">子栏目</a>
                <a href="class.aspx?action=del&classid=<%# Eval("classid") %>&id=<%# Eval("id") %>" onclick="return confirm('确定删除吗?')">删除</a></td>
        </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h3>添加栏目</h3>
    <p>名称：<input type="text" id="classname5" runat="server" /> 英文名称：<input type="text" id="classname8" runat="server" />
        排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" /></p>
    <p>图片：<asp:FileUpload ID="fileUp" runat="server" /></p>
    <asp:HiddenField ID="Id" runat="server" /><asp:HiddenField ID="Classid" runat="server" /><asp:HiddenField ID="Img" runat="server" />
    <p><asp:Button ID="Btn" runat="server" Text="添加" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
