<%@ Page Language="C#" Inherits="admin_webinfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站信息</title><script src="admin.js"></script></head>
<body>
<form id="form1" runat="server">
    <h2>网站信息</h2>
    <p>网站名称：<input type="text" id="name" runat="server" size="50" /></p>
    <p>关键词：<textarea id="keywords" runat="server" cols="50"></textarea></p>
    <p>描述：<textarea id="description" runat="server" cols="50"></textarea></p>
    <p>公司名称：<input type="text" id="company" runat="server" size="50" /></p>
    <p>地址：<input type="text" id="address" runat="server" size="50" /></p>
    <p>电话：<input type="text" id="tel" runat="server" /> 传真：<input type="text" id="fax" runat="server" /></p>
    <p>邮箱：<input type="text" id="email" runat="server" /> QQ：<input type="text" id="qq" runat="server" /></p>
    <p>底部信息：<textarea id="content" runat="server" cols="50" rows="4"></textarea></p>
    <p>标志：<input type="text" id="img1" runat="server" size="40" /> <input type="file" onchange="uploadPic(this, 'img1')" /> <img id="pic" runat="server" src="" alt="" height="60" /></p>
    <p>SMTP服务器：<input type="text" id="smtp" runat="server" /> 发信邮箱：<input type="text" id="username" runat="server" /> 密码：<input type="text" id="pwd" runat="server" /></p>
    <p>留言通知邮箱：<input type="text" id="email9" runat="server" /></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
