<%@ Application Language="C#" %>
<%@ Import Namespace="System.Text.RegularExpressions" %>
<script runat="server">
    // news-<id>.aspx, product-<id>.aspx and the pager's news<k>, news<id>-<k>, product<k>, product<id>-<k>,
    // product<id>-<id2>-<k> and feedback<k>.aspx to their pages
    void Application_BeginRequest(object sender, EventArgs e)
    {
        string url = Regex.Replace(Request.Path, @"^/(news|product)-(\d+)\.aspx$", "/$1show.aspx?id=$2");
        url = Regex.Replace(url, @"^/(news|product|feedback)(\d+)\.aspx$", "/$1.aspx?pageno=$2");
        url = Regex.Replace(url, @"^/(news|product)(\d+)-(\d+)\.aspx$", "/$1.aspx?id=$2&pageno=$3");
        url = Regex.Replace(url, @"^/product(\d+)-(\d+)-(\d+)\.aspx$", "/product.aspx?id=$1&id2=$2&pageno=$3");
        if (url != Request.Path) Context.RewritePath(url);
    }
</script>
