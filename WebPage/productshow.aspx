<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="productshow" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <ul class="menu">
        <asp:Repeater ID="R1" runat="server" OnItemDataBound="R1_ItemDataBound"><ItemTemplate>
            <li><a href="product<%# Eval("classid") %>-1.aspx"><%# Eval("classname") %></a>
                <ul>
                    <asp:Repeater ID="Repeater2" runat="server"><ItemTemplate>
                        <li><a href="product-<%# Eval("wenzhangid") %>.aspx"><%# Eval("title") %></a></li>
                    </ItemTemplate></asp:Repeater>
                </ul>
            </li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h2><%= classname %></h2>
    <h3><%= title %></h3>
    <img src="<%= img1 %>" alt="" />
    <p>时间：<%= addtime %> 点击：<%= dj %></p>
    <div><%= content %></div>
    <p>上一个：<a href="<%= href1 %>"><%= t1 %></a></p>
    <p>下一个：<a href="<%= href2 %>"><%= t2 %></a></p>
</asp:Content>
