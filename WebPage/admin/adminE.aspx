<%@ Page Language="C#" Inherits="admin_adminE" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理员</title><script src="admin.js"></script>
<script>function CheckForm() {
    if (!filled("username")) return false;
    if (document.getElementById("password").value != document.getElementById("password1").value) { alert("两次密码不一致"); return false; }
    return true;
}</script></head>
<body>
<form id="form1" runat="server">
    <h2>管理员</h2>
    <p>用户名：<input type="text" id="username" runat="server" /></p>
    <p>密码：<input type="password" id="password" runat="server" /></p>
    <p>确认密码：<input type="password" id="password1" runat="server" /></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
