<%@ Page Language="C#" Inherits="admin_top" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站管理</title></head>
<body>
    <strong>网站管理</strong> 当前用户：<%= username %> <a href="../default.aspx" target="_blank">网站首页</a> <a href="logout.aspx" target="_top">退出</a>
</body>
</html>
