<%@ Page Language="C#" Inherits="admin_default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站管理</title></head>
<frameset rows="50,*">
    <frame src="top.aspx" name="top" />
    <frameset cols="200,*">
        <frame src="left.aspx" name="left" />
        <frame src="webinfo.aspx" name="main" />
    </frameset>
</frameset>
</html>
