<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="_Default" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <div id="banner">
        <asp:Repeater ID="Rflash" runat="server"><ItemTemplate>
            <a href="<%# Eval("url") %>"><img src="<%# Eval("img1") %>" alt="<%# Eval("title") %>" /></a>
        </ItemTemplate></asp:Repeater>
    </div>
    <div id="banner-nav">
        <asp:Repeater ID="Rflash0" runat="server"><ItemTemplate>
            <a href="<%# Eval("url") %>"><img src="<%# Eval("img1") %>" alt="<%# Eval("title") %>" width="80" /></a>
        </ItemTemplate></asp:Repeater>
    </div>
    <h2><a href="about.aspx">关于我们</a></h2>
    <% if (!string.IsNullOrEmpty(img1)) { %><img src="<%= img1 %>" alt="" /><% } %>
    <div><%= content1 %></div>
    <h2><a href="news.aspx">新闻中心</a></h2>
    <ul>
        <asp:Repeater ID="R4" runat="server"><ItemTemplate>
            <li><a href="news-<%# Eval("wenzhangid") %>.aspx"><%# Eval("title") %></a> <%# Eval("addtime", "{0:yyyy-MM-dd}") %></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h2><a href="product.aspx">产品中心</a></h2>
    <asp:Repeater ID="R2" runat="server"><ItemTemplate>
        <div class="product"><a href="product-<%# Eval("wenzhangid") %>.aspx"><img src="<%# Eval("img1") %>" alt="" /><br /><%# Eval("title") %></a></div>
    </ItemTemplate></asp:Repeater>
</asp:Content>
