using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Classes in this collection share one site and database and do not run in parallel, so each test
/// uses titles of its own to find its rows.
/// </summary>
[Collection("site")]
public class AdminTablesTests
{
    readonly Site site;
    public AdminTablesTests(Site site) { this.site = site; }

    [Fact]
    public void BannersAreAddedUpdatedAndDeleted()
    {
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/youqing.aspx"), "Btn", ("title", "Spring Banner"), ("url", "http://spring.example/"), ("ordernumber", "900"), ("Lb", "首页banner"), ("img1", "upload/spring.jpg"));
        Assert.Contains("<a href=\"http://spring.example/\"><img src=\"upload/spring.jpg\" alt=\"Spring Banner\" />", site.Browser().Get(""));
        string id = site.Sql("select youqingid from youqing where title='Spring Banner'");

        string page = admin.Get("admin/youqing.aspx");
        // The row prefix names that grid row's fields and its Update button.
        string row = Site.Row(page, "youqingid", id);
        Assert.Matches("<option selected=\"selected\" value=\"首页banner\">", page);
        admin.Submit(page, row + "$Update", (row + "$Title", "Partner"), (row + "$Lb", "友情链接"));
        // img1 was not posted and is kept. Moving the entry out of the home-page banner group
        // takes it off the home page.
        Assert.Equal("Partner|友情链接|upload/spring.jpg", site.Sql($"select title, lb, img1 from youqing where youqingid={id}"));
        Assert.DoesNotContain("spring.example", site.Browser().Get(""));

        admin.Get($"admin/youqing.aspx?action=del&youqingid={id}&img=upload/spring.jpg");
        // An empty result means the row no longer exists.
        Assert.Equal("", site.Sql($"select title from youqing where youqingid={id}"));
    }

    [Fact]
    public void SeoEntriesAreAddedSavedUpdatedAndDeleted()
    {
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/seo.aspx"), "Btn", ("url", "/about.aspx"), ("title", "About SEO"), ("keywords", "about words"), ("description", "about text"));
        string id = site.Sql("select seoid from seo where title='About SEO'");

        string opened = admin.Get($"admin/seo.aspx?seoid={id}");
        Assert.Contains("about words</textarea>", opened);
        // Only keywords is changed; the other fields come back from the opened form unchanged.
        admin.Submit(opened, "Btn", ("keywords", "new words"));
        Assert.Equal("/about.aspx|About SEO|new words|about text", site.Sql($"select url, title, keywords, description from seo where seoid={id}"));

        string page = admin.Get("admin/seo.aspx");
        string row = Site.Row(page, "seoid", id);
        admin.Submit(page, row + "$Update", (row + "$Title", "About Us SEO"), (row + "$Ordernumber", "7"));
        Assert.Equal("About Us SEO|7", site.Sql($"select title, ordernumber from seo where seoid={id}"));

        admin.Get($"admin/seo.aspx?action=del&seoid={id}");
        Assert.Equal("", site.Sql($"select title from seo where seoid={id}"));
    }

    string Message(string name)
    {
        site.Browser().Post("feedback.aspx?action=add", new FormUrlEncodedContent(new Dictionary<string, string> {
            ["lxr"] = name, ["tel"] = "1", ["email"] = "e@example.com", ["company"] = "Co", ["content"] = name + " asks" }));
        // Each caller passes a name used once, so this lookup yields a single id.
        return site.Sql($"select feedbackid from feedback where lxr='{name}'");
    }

    [Fact]
    public void MessagesAreApprovedWithAReplyAndDeleted()
    {
        var admin = site.Admin();
        string id = Message("Guest Approved");
        Assert.Matches("<td>Guest Approved asks</td>\\s*<td>[^<]*</td>\\s*<td>未审核</td>", admin.Get("admin/feedback.aspx"));
        Assert.Contains("<td>Guest Approved asks</td>", admin.Get($"admin/feedback.aspx?feedbackid={id}"));

        string edit = admin.Get($"admin/feedbackE.aspx?feedbackid={id}");
        Assert.Contains("内容：Guest Approved asks", edit);
        // Turning flag on approves the message, and only then does it show on the front page with
        // its reply.
        admin.Submit(edit, "Btn", ("Rcontent", "Thanks for asking"), ("flag", "on"));
        string front = site.Browser().Get("feedback.aspx");
        Assert.Contains("<p>Guest Approved asks</p>", front);
        Assert.Contains("回复：Thanks for asking", front);

        admin.Get($"admin/feedback.aspx?action=del&feedbackid={id}");
        string a = Message("Guest A"), b = Message("Guest B");
        // Btndel takes a comma-separated id list. The count over all three ids also confirms the
        // single delete above.
        admin.Submit(admin.Get("admin/feedback.aspx"), "Btndel", ("id", a + "," + b));
        Assert.Equal("0", site.Sql($"select count(*) from feedback where feedbackid in ({id},{a},{b})"));
    }

    [Fact]
    public void MembersAreFoundFilteredEditedAndDeleted()
    {
        site.Sql("insert into fenxishi(title) values('Analyst Li');" +
            "insert into huiyuan(username,realname,tel,lb,vip,etime) values('zhang','Zhang Member','13900','个人会员',0,'2027-01-01 00:00:00');" +
            "insert into huiyuan(username,realname,tel,lb,vip,etime) values('wang','Wang Member','13800','企业会员',1,'2027-01-01 00:00:00');");
        string id = site.Sql("select huiyuanid from huiyuan where username='zhang'"), analyst = site.Sql("select fenxishiid from fenxishi where title='Analyst Li'");
        var admin = site.Admin();

        string found = admin.Submit(admin.Get("admin/huiyuan.aspx"), "BtnS", ("Kw", "13900"));
        Assert.Contains("<td>Zhang Member</td>", found);
        Assert.DoesNotContain("<td>Wang Member</td>", found);
        Assert.DoesNotContain("<td>Zhang Member</td>", admin.Get("admin/huiyuan.aspx?lb=企业会员"));
        Assert.Contains("<td>Wang Member</td>", admin.Get("admin/huiyuan.aspx?lb=vip"));

        // Eleven members share the tel prefix 177, so the search spans more than one page and
        // Paged 0 is expected on page 2.
        for (int i = 0; i < 11; i++)
            site.Sql($"insert into huiyuan(username,realname,tel,lb) values('p{i}','Paged {i}','177{i}','团体会员')");
        // The pager link must carry the keyword so page 2 stays filtered.
        Assert.Contains("href=\"huiyuan.aspx?kw=177&pageno=2\"", admin.Submit(admin.Get("admin/huiyuan.aspx"), "BtnS", ("Kw", "177")));
        string searched = admin.Get("admin/huiyuan.aspx?kw=177&pageno=2");
        Assert.Contains("<td>Paged 0</td>", searched);
        // Neither the search nor the type filter may let the two earlier members onto the page.
        Assert.DoesNotContain("Member</td>", searched);
        string kind = admin.Get("admin/huiyuan.aspx?lb=团体会员&pageno=2");
        Assert.Contains("<td>Paged 0</td>", kind);
        Assert.Contains("href=\"huiyuan.aspx?lb=团体会员&pageno=1\"", kind);
        Assert.DoesNotContain("Member</td>", kind);

        string edit = admin.Get($"admin/huiyuanE.aspx?huiyuanid={id}");
        Assert.Contains("value=\"Zhang Member\"", edit);
        // A checked Vip box is stored as 1. tel is not posted and keeps 13900.
        admin.Submit(edit, "Btn", ("realname", "Zhang Renamed"), ("Lb", "企业会员"), ("Vip", "on"), ("Fenxishiid", analyst));
        Assert.Equal($"Zhang Renamed|企业会员|1|{analyst}|13900", site.Sql($"select realname, lb, vip, fenxishiid, tel from huiyuan where huiyuanid={id}"));

        admin.Get($"admin/huiyuan.aspx?action=del&huiyuanid={id}");
        Assert.Equal("", site.Sql($"select username from huiyuan where huiyuanid={id}"));
    }

    [Fact]
    public void AdministratorsAreAddedSignInAndAreDeleted()
    {
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/adminE.aspx"), "Btn", ("username", "editor"), ("password", "pass1"), ("password1", "pass1"));
        string id = site.Sql("select id from admin where username='editor'");
        Assert.Contains($"<a href=\"adminE.aspx?id={id}\">", admin.Get("admin/admin.aspx"));

        // Renaming and changing the password together must leave a working sign-in under the new
        // pair.
        admin.Submit(admin.Get($"admin/adminE.aspx?id={id}"), "Btn", ("username", "chief"), ("password", "pass2"), ("password1", "pass2"));
        Assert.Contains("当前用户：chief", site.Admin("chief", "pass2").Get("admin/top.aspx"));

        admin.Get($"admin/admin.aspx?action=del&id={id}");
        Assert.Equal("", site.Sql($"select username from admin where id={id}"));
    }

    [Fact]
    public void NewsTableItemsAreAddedEditedAndDeleted()
    {
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/newsE.aspx"), "Btn", ("title", "Table News"), ("content", "<p>table body</p>"));
        string id = site.Sql("select newsid from news where title='Table News'");
        // These values come from the form when id1, id2 and dj are not posted.
        Assert.Equal("7|7|1|<p>table body</p>", site.Sql($"select id1, id2, dj, content from news where newsid={id}"));
        string list = admin.Get("admin/news.aspx");
        Assert.Matches("<td>Table News</td>\\s*<td>公司新闻</td>", list);

        // The edit link is read from the list and HTML-decoded, because "&" in an href is written
        // as "&amp;".
        string link = Regex.Match(list, $"href=\"(newsE.aspx[^\"]*newsid={id})\">修改").Groups[1].Value;
        admin.Submit(admin.Get("admin/" + WebUtility.HtmlDecode(link)), "Btn", ("title", "Table News Edited"), ("flag", "on"));
        Assert.Equal("Table News Edited|1|7", site.Sql($"select title, flag, id1 from news where newsid={id}"));

        admin.Get($"admin/news.aspx?action=del&newsid={id}");
        Assert.Equal("", site.Sql($"select title from news where newsid={id}"));
    }

    [Fact]
    public void ProductsAreAddedFoundEditedAndDeleted()
    {
        string category = "9"; // the section seeded under class 2, which the product form offers first on a fresh site
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/productE.aspx"), "Btn", ("title", "Table Pump"), ("img1", "upload/pump.jpg"), ("content", "<p>pumps water</p>"));
        // id2 0 keeps this product out of the category filter but not out of the keyword search.
        site.Sql("insert into product(title,id1,id2) values('Loose Valve',2,0)");
        string id = site.Sql("select productid from product where title='Table Pump'");
        Assert.Equal($"2|{category}|0|upload/pump.jpg", site.Sql($"select id1, id2, id3, img1 from product where productid={id}"));

        string list = admin.Get("admin/product.aspx");
        string byCategory = admin.Submit(list, "Btns", ("Id1", category));
        Assert.Matches("<td>Table Pump</td>\\s*<td>公司产品</td>", byCategory);
        Assert.DoesNotContain("Loose Valve", byCategory);
        string byWord = admin.Submit(list, "Btns", ("kw", "Valve"));
        Assert.Contains("<td>Loose Valve</td>", byWord);
        Assert.DoesNotContain("<td>Table Pump</td>", byWord);

        // Posting only a title keeps the stored category and content.
        admin.Submit(admin.Get($"admin/productE.aspx?classid=2&productid={id}"), "Btn", ("title", "Table Pump Mk2"));
        Assert.Equal($"Table Pump Mk2|{category}|<p>pumps water</p>", site.Sql($"select title, id2, content from product where productid={id}"));

        admin.Get($"admin/product.aspx?action=del&productid={id}");
        Assert.Equal("", site.Sql($"select title from product where productid={id}"));
    }

    [Fact]
    public void ProductPicturesAreAddedReplacedAndDeleted()
    {
        string product = site.Sql("insert into product(title,id1) values('Pictured Pump',2); select last_insert_rowid();");
        var admin = site.Admin();
        string url = $"admin/pimg.aspx?productid={product}";
        // The upload is stored under a random hex name that keeps the extension.
        admin.Submit(admin.Get(url), "Btn", new[] { ("title", "Side"), ("ordernumber", "2") }, new[] { ("fileUp", "side.jpg", new byte[] { 1 }) });
        string id = site.Sql($"select pimgid from pimg where productid={product}");
        string first = site.Sql($"select img1 from pimg where pimgid={id}");
        Assert.Matches("^upload/[0-9a-f]+\\.jpg$", first);

        string page = admin.Get(url);
        Assert.Contains($"<img src=\"../{first}\"", page);
        string row = Site.Row(page, "pimgid", id);
        // Replacing the picture gives a new name carrying the new file's extension.
        admin.Submit(page, row + "$Update", new[] { (row + "$Title", "Front") }, new[] { (row + "$fileUp", "front.png", new byte[] { 2 }) });
        Assert.Matches("^Front\\|upload/[0-9a-f]+\\.png$", site.Sql($"select title, img1 from pimg where pimgid={id}"));

        admin.Get($"admin/pimg.aspx?action=del&pimgid={id}&productid={product}");
        Assert.Equal("0", site.Sql($"select count(*) from pimg where productid={product}"));

        // An .aspx upload stores no img1 and leaves no file in the upload folder. An empty
        // ordernumber is saved as 0.
        admin.Submit(admin.Get(url), "Btn", new[] { ("title", "Script"), ("ordernumber", "") }, new[] { ("fileUp", "page.aspx", new byte[] { 1 }) });
        Assert.Equal("0|", site.Sql($"select ordernumber, img1 from pimg where productid={product}"));
        Assert.Empty(Directory.GetFiles(Path.Combine(site.Root, "upload"), "*.aspx"));
    }
}
