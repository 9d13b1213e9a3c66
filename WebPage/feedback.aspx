<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="feedback" ValidateRequest="false" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <h2>在线留言</h2>
    <asp:Repeater ID="RepeaterN" runat="server"><ItemTemplate>
        <div class="message">
            <p><%# Eval("lxr") %> <%# Eval("addtime", "{0:yyyy-MM-dd HH:mm}") %></p>
            <p><%# Eval("content") %></p>
            <p>回复：<%# Eval("rcontent") %></p>
        </div>
    </ItemTemplate></asp:Repeater>
    <div id="PageSpan" class="pager" runat="server"></div>
    <form action="feedback.aspx?action=add" method="post">
        <p>联系人：<input type="text" name="lxr" /></p>
        <p>电话：<input type="text" name="tel" /></p>
        <p>邮箱：<input type="text" name="email" /></p>
        <p>公司：<input type="text" name="company" /></p>
        <p>内容：<textarea name="content" rows="5" cols="50"></textarea></p>
        <p><input type="submit" value="提交留言" /></p>
    </form>
</asp:Content>
