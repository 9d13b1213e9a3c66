<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="newsshow" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <ul class="menu">
        <asp:Repeater ID="R1" runat="server"><ItemTemplate>
            <li><a href="news<%# Eval("classid") %>-1.aspx"><%# Eval("classname") %></a></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h2><%= classname %></h2>
    <h3><%= title %></h3>
    <p>时间：<%= addtime %> 点击：<%= dj %></p>
    <div><%= content %></div>
    <p>上一篇：<a href="<%= href1 %>"><%= t1 %></a></p>
    <p>下一篇：<a href="<%= href2 %>"><%= t2 %></a></p>
</asp:Content>
