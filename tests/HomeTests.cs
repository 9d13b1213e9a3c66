using Xunit;

[Collection("site")]
public class HomeTests
{
    readonly Site site;
    public HomeTests(Site site) { this.site = site; }

    [Fact]
    public void HomePageShowsSiteNameBannerNewsAndProduct()
    {
        // id1 4 puts Home News in the news block, and id1 2 with an img1 puts Home Product in the
        // product block.
        site.Sql("update webinfo set name='Home Site Name' where webinfoid=1;" +
            "insert into youqing(title,url,lb,img1) values('Home Banner','http://banner.example/','首页banner','upload/banner.jpg');" +
            "insert into wenzhang(title,id1,id2,addtime) values('Home News',4,0,'2026-12-01 10:00:00');" +
            "insert into wenzhang(title,id1,id2,addtime,img1) values('Home Product',2,0,'2026-12-01 10:00:00','upload/product.jpg');");
        string id = site.Sql("select wenzhangid from wenzhang where title='Home News'");

        string home = site.Browser().Get("");

        Assert.Matches("<title>\\s*Home Site Name\\s*</title>", home);
        Assert.Contains("<a href=\"http://banner.example/\"><img src=\"upload/banner.jpg\"", home);
        Assert.Contains("<a href=\"news-" + id + ".aspx\">Home News</a>", home);
        // The product image is written with an empty alt and the title after a line break.
        Assert.Contains("<img src=\"upload/product.jpg\" alt=\"\" /><br />Home Product</a>", home);
    }
}
