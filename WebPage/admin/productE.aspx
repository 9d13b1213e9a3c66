<%@ Page Language="C#" Inherits="admin_productE" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品编辑</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("title"); }</script></head>
<body>
<form id="form1" runat="server">
    <h2><%= classname %></h2>
    <p>名称：<input type="text" id="title" runat="server" size="50" /></p>
    <p>分类：<asp:DropDownList ID="Id1" runat="server" /> 排序：<input type="text" id="ordernumber" runat="server" value="0" size="4" />
        时间：<input type="text" id="addtime" runat="server" /> <label><input type="checkbox" id="flag" runat="server" /> 推荐</label></p>
    <p>图片：<input type="text" id="img1" runat="server" size="40" /> <input type="file" onchange="uploadPic(this, 'img1')" /></p>
    <p>大图：<input type="text" id="img2" runat="server" size="40" /> <input type="file" onchange="uploadPic(this, 'img2')" /></p>
    <p>介绍：<textarea id="content" runat="server" cols="80" rows="12"></textarea></p>
    <p>简介：<textarea id="content1" runat="server" cols="80" rows="4"></textarea></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
