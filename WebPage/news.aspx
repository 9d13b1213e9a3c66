<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="news" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <ul class="menu">
        <asp:Repeater ID="R1" runat="server"><ItemTemplate>
            <li><a href="news<%# Eval("classid") %>-1.aspx"><%# Eval("classname") %></a></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h2><%= classname %></h2>
    <ul>
        <asp:Repeater ID="RepeaterN" runat="server"><ItemTemplate>
            <li><a href="news-<%# Eval("wenzhangid") %>.aspx"><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <div id="PageSpan" class="pager" runat="server"></div>
</asp:Content>
