<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="product" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <ul class="menu">
        <asp:Repeater ID="R1" runat="server" OnItemDataBound="R1_ItemDataBound"><ItemTemplate>
            <li><a href="product<%# Eval("classid") %>-1.aspx"><%# Eval("classname") %></a>
                <ul>
                    <asp:Repeater ID="Repeater2" runat="server"><ItemTemplate>
                        <li><a href="product<%# Eval("id") %>-<%# Eval("classid") %>-1.aspx"><%# Eval("classname") %></a></li>
                    </ItemTemplate></asp:Repeater>
                </ul>
            </li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <form action="product.aspx" method="get"><input type="text" name="kw" /> <input type="submit" value="搜索" /></form>
    <h2><%= classname %></h2>
    <asp:Repeater ID="RepeaterN" runat="server"><ItemTemplate>
        <div class="product">
            <a href="product-<%# Eval("wenzhangid") %>.aspx"><img src="<%# Eval("img1") %>" alt="" /></a>
            <h3><a href="product-<%# Eval("wenzhangid") %>.aspx"><%# Eval("title") %></a></h3>
            <p><%# trim(Eval("content").ToString(), 100) %></p>
        </div>
    </ItemTemplate></asp:Repeater>
    <div id="PageSpan" class="pager" runat="server"></div>
</asp:Content>
