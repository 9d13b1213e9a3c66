<%@ Page Language="C#" Inherits="admin_newsE" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻编辑</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("title"); }</script></head>
<body>
<form id="form1" runat="server">
    <h2><%= classname %></h2>
    <p>标题：<input type="text" id="title" runat="server" size="50" /></p>
    <p>栏目：<asp:DropDownList ID="Id1" runat="server" /> 排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" />
        时间：<input type="text" id="addtime" runat="server" /> <label><input type="checkbox" id="flag" runat="server" /> 推荐</label></p>
    <p>图片：<input type="text" id="img1" runat="server" size="40" /> <input type="file" onchange="uploadPic(this, 'img1')" /></p>
    <p>内容：<textarea id="content" runat="server" cols="80" rows="12"></textarea></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
