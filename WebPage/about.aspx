<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="about" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <ul class="menu">
        <asp:Repeater ID="R1" runat="server"><ItemTemplate>
            <li><a href="about.aspx?id=<%# Eval("classid") %>"><%# Eval("classname") %></a></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h2><%= classname %></h2>
    <h3><%= title %></h3>
    <div><%= content %></div>
</asp:Content>
