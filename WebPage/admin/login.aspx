<%@ Page Language="C#" Inherits="admin_login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理登录</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("admin", "password", "yzm"); }</script></head>
<body>
<form id="form1" runat="server">
    <h2>网站管理登录</h2>
    <p>用户名：<input type="text" id="admin" runat="server" /></p>
    <p>密　码：<input type="password" id="password" runat="server" /></p>
    <p>验证码：<input type="text" id="yzm" name="yzm" size="4" /> <img src="../imagecode.aspx" alt="验证码" onclick="this.src='../imagecode.aspx?'+Math.random()" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
