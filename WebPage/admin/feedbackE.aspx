<%@ Page Language="C#" Inherits="admin_feedbackE" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>回复留言</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("Rcontent"); }</script></head>
<body>
<form id="form1" runat="server">
    <h2>回复留言</h2>
    <p>联系人：<%= lxr %> 电话：<%= tel %> 邮箱：<%= email %></p>
    <p>内容：<%= content %></p>
    <p>回复：<textarea id="Rcontent" runat="server" cols="60" rows="5"></textarea></p>
    <p><label><input type="checkbox" id="flag" runat="server" /> 审核通过</label></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
