<%@ Page Language="C#" Inherits="admin_huiyuanE" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员资料</title><script src="admin.js"></script>
<script>function CheckForm() { return filled("username"); }</script></head>
<body>
<form id="form1" runat="server">
    <h2>会员资料</h2>
    <p>用户名：<input type="text" id="username" runat="server" /> 密码：<input type="text" id="pwd" runat="server" /></p>
    <p>姓名：<input type="text" id="realname" runat="server" /> 电话：<input type="text" id="mob" runat="server" /> 邮箱：<input type="text" id="email" runat="server" /></p>
    <p>类别：<asp:DropDownList ID="Lb" runat="server"><asp:ListItem>个人会员</asp:ListItem><asp:ListItem>企业会员</asp:ListItem></asp:DropDownList>
        <label><input type="checkbox" id="Vip" runat="server" /> VIP</label> 到期：<input type="text" id="etime" runat="server" />
        分析师：<asp:DropDownList ID="Fenxishiid" runat="server" /></p>
    <p>备注：<textarea id="content" runat="server" cols="60" rows="4"></textarea></p>
    <p><asp:Button ID="Btn" runat="server" Text="保存" OnClick="Btn_Click" /></p>
</form>
</body>
</html>
