using System.IO;
using System.Net.Http;
using System.Text;
using Xunit;

[Collection("site")]
public class AdminTests
{
    readonly Site site;
    public AdminTests(Site site) { this.site = site; }

    [Fact]
    public void LoginChecksTheCodeThenTheCredentials()
    {
        var browser = site.Browser();
        string page = browser.Get("admin/login.aspx");
        // The code is checked before the credentials, so even correct credentials fail here.
        Assert.Contains("alert('验证吗错误')", browser.Submit(page, "Button1", ("admin", "admin"), ("password", "admin888"), ("yzm", "1234"))); // no picture asked for yet
        byte[] picture = browser.Image("imagecode.aspx");
        Assert.Equal("GIF8", Encoding.ASCII.GetString(picture, 0, 4));
        Assert.Equal("", browser.Cookie("yzm_code")); // the answer stays on the server
        string code = Site.ReadCode(picture);

        // Picks whichever of the two codes differs from the real one, so the attempt always fails.
        Assert.Contains("alert('验证吗错误')", browser.Submit(page, "Button1", ("admin", "admin"), ("password", "admin888"), ("yzm", code == "1234" ? "4321" : "1234")));
        code = Site.ReadCode(browser.Image("imagecode.aspx"));
        // With a correct code the credentials are checked and the password error is returned.
        Assert.Contains("alert('用户名或者密码错误')", browser.Submit(page, "Button1", ("admin", "admin"), ("password", "wrong"), ("yzm", code)));
        Assert.Contains("alert('验证吗错误')", browser.Submit(page, "Button1", ("admin", "admin"), ("password", "admin888"), ("yzm", code))); // each picture's code counts once
        // Failed attempts never set the sign-in cookie.
        Assert.Equal("", browser.Cookie("cookiemt1"));
        Assert.Contains("window.location='default.aspx'", browser.Submit(page, "Button1", ("admin", "admin"), ("password", "admin888"), ("yzm", Site.ReadCode(browser.Image("imagecode.aspx")))));
        Assert.DoesNotContain("admin", browser.Cookie("cookiemt1")); // signed and encrypted, not the plain name
        Assert.Contains("<frame src=\"left.aspx\"", browser.Get("admin/default.aspx"));
        Assert.Contains("当前用户：admin", browser.Get("admin/top.aspx"));
    }

    [Fact]
    public void AdminPagesSendAVisitorWithoutTheCookieToLogin()
    {
        Assert.Contains("网站管理登录", site.Browser().Get("admin/wenzhang.aspx?classid=4"));
        Assert.Contains("网站管理登录", site.Browser().Get("admin/webinfo.aspx"));
        var admin = site.Admin();
        // After logout the cookie no longer admits the browser, so it is sent back to login.
        admin.Get("admin/logout.aspx");
        Assert.Contains("网站管理登录", admin.Get("admin/left.aspx"));
    }

    [Fact]
    public void WebinfoIsSavedAndShownOnTheHomePage()
    {
        var admin = site.Admin();
        // The content HTML is stored and shown on the home page without escaping.
        admin.Submit(admin.Get("admin/webinfo.aspx"), "Btn", ("name", "Saved Site"), ("company", "Saved Company"), ("tel", "010-8888"), ("img1", "upload/logo.png"), ("content", "版权所有<br>京ICP备1号"));

        Assert.Contains("value=\"Saved Company\"", admin.Get("admin/webinfo.aspx"));
        string home = site.Browser().Get("");
        Assert.Matches("<title>\\s*Saved Site\\s*</title>", home);
        Assert.Contains("<img src=\"upload/logo.png\" alt=\"Saved Company\" />", home);
        Assert.Contains("电话：010-8888", home);
        Assert.Contains("版权所有<br>京ICP备1号", home);
    }

    [Fact]
    public void SectionsAreAddedRenamedAndDeletedOnlyWhenEmpty()
    {
        var admin = site.Admin();
        string url = "admin/class.aspx?id=2&classid=2";
        admin.Submit(admin.Get(url), "Btn", new[] { ("classname5", "Added Section"), ("ordernumber", "3") }, new[] { ("fileUp", "section.png", new byte[] { 1, 2, 3 }) });
        string id = site.Sql("select classid from class where classname='Added Section' and id=2");
        // img holds a path relative to the site root where the uploaded file was saved.
        Assert.True(File.Exists(Path.Combine(site.Root, site.Sql($"select img from class where classid={id}"))));
        Assert.Contains("<a href=\"wenzhang.aspx?classid=2\">", admin.Get("admin/left.aspx"));

        string page = admin.Get(url);
        string row = Site.Row(page, "Classid", id);
        admin.Submit(page, row + "$Update", (row + "$Classname", "Renamed Section"));
        Assert.Equal("Renamed Section|3", site.Sql($"select classname, ordernumber from class where classid={id}"));

        string del = $"admin/class.aspx?action=del&classid={id}&id=2";
        // A child section blocks deletion first. Once it is removed, an article in the section
        // blocks it. Only when both are gone does the delete go through.
        site.Sql($"insert into class(classname,id) values('Child Section',{id})");
        Assert.Contains("请先删除此分类下的子栏目", admin.Get(del));
        site.Sql($"delete from class where id={id}; insert into wenzhang(title,id1,id2) values('Held',2,{id})");
        Assert.Contains("请先删除此分类下的内容", admin.Get(del));
        site.Sql($"delete from wenzhang where id2={id}");
        admin.Get(del);
        Assert.Equal("", site.Sql($"select classid from class where classid={id}"));
    }

    [Fact]
    public void ArticlesAreAddedEditedFoundAndDeleted()
    {
        var admin = site.Admin();
        admin.Submit(admin.Get("admin/wenzhangE.aspx?classid=4"), "Btn", ("title", "Admin Article"), ("ordernumber", "500"), ("content", "<p>written in admin</p>"));
        string id = site.Sql("select wenzhangid from wenzhang where title='Admin Article'");
        // classid 4 from the query string becomes id1; id2 and dj default to 0.
        Assert.Equal("4|0|0|500", site.Sql($"select id1, id2, dj, ordernumber from wenzhang where wenzhangid={id}"));

        string edit = admin.Get($"admin/wenzhangE.aspx?classid=4&wenzhangid={id}");
        // The editor receives the content HTML-encoded.
        Assert.Contains("&lt;p&gt;written in admin&lt;/p&gt;", edit);
        admin.Submit(edit, "Btn", ("title", "Edited Article"));
        Assert.Contains($"<a href=\"news-{id}.aspx\">Edited Article</a>", site.Browser().Get("news.aspx"));
        Assert.Contains("<p>written in admin</p>", site.Browser().Get($"news-{id}.aspx"));

        string found = admin.Submit(admin.Get("admin/wenzhang.aspx?classid=4"), "Btns", ("kw", "Edited"));
        Assert.Contains("<td>Edited Article</td>", found);
        Assert.DoesNotContain("<td>Home News</td>", found);
        admin.Get($"admin/wenzhang.aspx?action=del&wenzhangid={id}&classid=4");
        Assert.Equal("", site.Sql($"select title from wenzhang where wenzhangid={id}"));

        string a = site.Sql("insert into wenzhang(title,id1) values('Checked A',4); select last_insert_rowid();");
        string b = site.Sql("insert into wenzhang(title,id1) values('Checked B',4); select last_insert_rowid();");
        // Btndel deletes every id in the comma-separated list.
        admin.Submit(admin.Get("admin/wenzhang.aspx?classid=4"), "Btndel", ("id", a + "," + b));
        Assert.Equal("0", site.Sql($"select count(*) from wenzhang where wenzhangid in ({a},{b})"));
    }

    string Upload(Browser browser, string file)
    {
        // The bytes come back as the text GIF when the saved file is fetched. Only the file name's
        // extension matters to the server.
        var content = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 71, 73, 70 }), "file", file } };
        return browser.Post("upload/pages/upload.aspx", content);
    }

    [Fact]
    public void UploadSavesPicturesAndDeletesThem()
    {
        var admin = site.Admin();
        // An upper-case extension is saved in lower case.
        string name = Upload(admin, "photo.PNG");
        Assert.Matches("^[0-9a-f]+\\.png$", name);
        Assert.Equal("GIF", admin.Get("upload/" + name));
        Assert.Equal("", Upload(admin, "script.aspx"));

        // The image path is given relative to the site root and must lie inside the upload folder.
        admin.Get("upload/pages/upload.aspx?action=delimg&img=upload/" + name);
        Assert.False(File.Exists(Path.Combine(site.Root, "upload", name)));
    }

    [Fact]
    public void ArticleImagesAreAddedUpdatedAndDeleted()
    {
        var admin = site.Admin();
        string article = site.Sql("insert into wenzhang(title,id1) values('Pictured',2); select last_insert_rowid();");
        string first = "upload/" + Upload(admin, "one.jpg"), second = "upload/" + Upload(admin, "two.jpg");
        string url = $"admin/wimg.aspx?wenzhangid={article}";

        // img1 holds "|"-separated paths. Each path becomes its own row, with the title also
        // copied into title9.
        admin.Submit(admin.Get(url), "Btn", ("title", "Gallery"), ("img1", first + "|" + second));
        Assert.Equal($"Gallery|Gallery|{first}\nGallery|Gallery|{second}", site.Sql($"select title, title9, img1 from wimg where wenzhangid={article} order by wimgid"));
        string id = site.Sql($"select wimgid from wimg where img1='{first}'");
        string page = admin.Get(url);
        Assert.Contains($"<img src=\"../{second}\"", page);

        string row = Site.Row(page, "wimgid", id);
        admin.Submit(page, row + "$Update", (row + "$Title", "Front View"));
        Assert.Equal($"Front View|{first}", site.Sql($"select title, img1 from wimg where wimgid={id}"));

        // Deleting a row also removes its file and leaves the other picture's row.
        admin.Get($"admin/wimg.aspx?action=del&wimgid={id}&wenzhangid={article}&img={first}");
        Assert.Equal("1", site.Sql($"select count(*) from wimg where wenzhangid={article}"));
        Assert.False(File.Exists(Path.Combine(site.Root, first)));
    }
}
