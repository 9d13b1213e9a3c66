using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

[Collection("site")]
public class FrontTests
{
    readonly Site site;
    public FrontTests(Site site) { this.site = site; }

    // Adds a section under parent and returns its classid.
    string Section(string name, int parent) =>
        site.Sql($"insert into class(classname,id) values('{name}',{parent}); select last_insert_rowid();");

    /// <summary>
    /// more and values each begin with a comma, so they append extra columns to the insert. addtime
    /// is always the same fixed value.
    /// </summary>
    string Article(string title, int id1, string id2, string more = "", string values = "") =>
        site.Sql($"insert into wenzhang(title,id1,id2,addtime{more}) values('{title}',{id1},{id2},'2026-12-01 10:00:00'{values}); select last_insert_rowid();");

    [Theory]
    [InlineData("about", 1)]
    [InlineData("contact", 5)]
    public void AboutAndContactShowTheChosenSectionsArticle(string page, int parent)
    {
        string section = Section(page + " Section", parent);
        Article(page + " Article", parent, section, ",content", ",'<p>" + page + " body</p>'");

        string html = site.Browser().Get(page + ".aspx?id=" + section);

        Assert.Contains($"<a href=\"{page}.aspx?id={section}\">{page} Section</a>", html);
        Assert.Contains($"<h2>{page} Section</h2>", html);
        Assert.Contains($"<h3>{page} Article</h3>", html);
        Assert.Contains($"<p>{page} body</p>", html);
    }

    [Fact]
    public void NewsListsASectionsArticlesOverPages()
    {
        string section = Section("News Section", 4);
        // ordernumbers run 99 down to 89. With higher numbers first, News 1 to 10 fill page 1 and
        // News 11 is alone on page 2.
        for (int i = 1; i <= 11; i++) Article("Paged News " + i, 4, section, ",ordernumber", "," + (100 - i));
        var browser = site.Browser();

        string list = browser.Get("news.aspx");
        Assert.Contains($"<a href=\"news{section}-1.aspx\">News Section</a>", list);
        Assert.Contains("Paged News 1</a>", list);

        string page2 = browser.Get($"news{section}-2.aspx");
        Assert.Contains("<h2>News Section</h2>", page2);
        Assert.Contains("Paged News 11</a>", page2);
        Assert.DoesNotContain("Paged News 10</a>", page2);
        Assert.Contains("共11条记录", page2);
        Assert.Contains($"<a href=\"news{section}-1.aspx\">上一页</a>", page2);
    }

    [Fact]
    public void NewsShowCountsHitsAndLinksItsNeighbours()
    {
        // Inserted in this order, so ids ascend and the neighbour links are checked against older
        // and newer rows.
        string before = Article("Older News", 4, "0");
        string id = Article("Shown News", 4, "0", ",content", ",'<p>the news</p>'");
        string after = Article("Newer News", 4, "0");
        var browser = site.Browser();

        string first = browser.Get("news-" + id + ".aspx");
        Assert.Contains("<h3>Shown News</h3>", first);
        Assert.Contains("<p>the news</p>", first);
        // The first view shows 0 hits and the next view 1, so each view is counted once.
        Assert.Contains("点击：0", first);
        Assert.Contains($"<a href=\"news-{after}.aspx\">Newer News</a>", first);
        Assert.Contains($"<a href=\"news-{before}.aspx\">Older News</a>", first);
        Assert.Contains("点击：1", browser.Get("news-" + id + ".aspx"));
    }

    [Fact]
    public void ProductListsByCategorySubcategoryAndKeyword()
    {
        string category = Section("Pumps", 2), sub = Section("Small Pumps", int.Parse(category));
        Article("Big Pump", 2, category, ",img1,content", ",'upload/big.jpg','<b>A big</b> pump'");
        // id3 places Tiny Pump in the subcategory, yet it is still listed under the parent
        // category.
        site.Sql($"update wenzhang set id3={sub} where wenzhangid={Article("Tiny Pump", 2, category)}");
        // Only the valves match the keyword. Valve 5 is on page 1 and Valve 6 on page 2, so
        // product pages hold five.
        for (int i = 1; i <= 6; i++) Article("Searchable Valve " + i, 2, "0", ",ordernumber", "," + (100 - i));
        var browser = site.Browser();

        string all = browser.Get("product.aspx");
        Assert.Contains($"<a href=\"product{category}-1.aspx\">Pumps</a>", all);
        Assert.Contains($"<a href=\"product{category}-{sub}-1.aspx\">Small Pumps</a>", all);

        string byCategory = browser.Get($"product{category}-1.aspx");
        Assert.Contains("<img src=\"upload/big.jpg\"", byCategory);
        // The list shows the content with its tags removed.
        Assert.Contains("<p>A big pump</p>", byCategory);
        Assert.Contains("Tiny Pump</a>", byCategory);
        string bySub = browser.Get($"product{category}-{sub}-1.aspx");
        Assert.Contains("<h2>Small Pumps</h2>", bySub);
        Assert.Contains("Tiny Pump</a>", bySub);
        Assert.DoesNotContain("Big Pump</a>", bySub);

        string found = browser.Get("product.aspx?kw=Searchable");
        Assert.Contains("Searchable Valve 5</a>", found);
        Assert.DoesNotContain("Pump</a>", found);
        Assert.Contains("Searchable Valve 6</a>", browser.Get("product.aspx?kw=Searchable&pageno=2"));
        Assert.Contains("<a href=\"product.aspx?kw=Searchable&pageno=2\">2</a>", found);
    }

    [Fact]
    public void ProductShowListsTheCategoriesProducts()
    {
        string category = Section("Fans", 2);
        string id = Article("Ceiling Fan", 2, category, ",img1,content", ",'upload/fan.jpg','<p>cool air</p>'");
        Article("Desk Fan", 2, category);

        string html = site.Browser().Get("product-" + id + ".aspx");

        Assert.Contains("<h2>Fans</h2>", html);
        Assert.Contains("<h3>Ceiling Fan</h3>", html);
        Assert.Contains("<img src=\"upload/fan.jpg\"", html);
        Assert.Contains("<p>cool air</p>", html);
        Assert.Contains($"<a href=\"product-{id}.aspx\">Ceiling Fan</a>", html);
        Assert.Contains("Desk Fan</a>", html);
    }

    [Fact]
    public async Task FeedbackIsMailedAndListedOnceApproved()
    {
        // Port 0 lets the system choose a free port, and that port is written into webinfo as the
        // mail server.
        var smtp = new TcpListener(IPAddress.Loopback, 0);
        smtp.Start();
        site.Sql($"update webinfo set smtp='127.0.0.1:{((IPEndPoint)smtp.LocalEndpoint).Port}',username='site@example.com',pwd='secret',email9='owner@example.com' where webinfoid=1");
        // Runs on another thread so the form can be posted while the listener waits for the
        // connection.
        Task<string> mail = Task.Run(() => Receive(smtp));
        var browser = site.Browser();

        string answer = browser.Post("feedback.aspx?action=add", new FormUrlEncodedContent(new[] {
            KeyValuePair.Create("lxr", "Visitor Wang"), KeyValuePair.Create("tel", "555"), KeyValuePair.Create("email", "wang@example.com"),
            KeyValuePair.Create("company", "Wang Ltd"), KeyValuePair.Create("content", "Please <call> me") }));

        Assert.Equal("ok", answer);
        // The timeout makes a missing mail fail the test instead of hanging it.
        string sent = await mail.WaitAsync(TimeSpan.FromSeconds(20));
        Assert.Contains("RCPT TO:<owner@example.com>", sent);
        Assert.Contains("MAIL FROM:<site@example.com>", sent);
        // Feedback stays hidden until flag is set.
        Assert.DoesNotContain("Visitor Wang", browser.Get("feedback.aspx"));
        site.Sql("update feedback set flag=1, rcontent='We will call' where lxr='Visitor Wang'");
        string list = browser.Get("feedback.aspx");
        Assert.Contains("Visitor Wang", list);
        Assert.Contains("Please &ltcall> me", list);
        Assert.Contains("回复：We will call", list);
    }

    // A mail server for one message: answers each command and returns what the client sent.
    static string Receive(TcpListener listener)
    {
        // Greets with 220 and replies 250 to each command. Lines after DATA get no reply until the
        // lone "." line. QUIT ends the exchange.
        using var client = listener.AcceptTcpClient();
        var reader = new StreamReader(client.GetStream());
        var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
        var seen = new StringBuilder();
        writer.WriteLine("220 test");
        bool data = false;
        for (string line; (line = reader.ReadLine()) != null;)
        {
            seen.AppendLine(line);
            if (data) { if (line == ".") { data = false; writer.WriteLine("250 ok"); } }
            else if (line == "DATA") { data = true; writer.WriteLine("354 go on"); }
            else if (line == "QUIT") { writer.WriteLine("221 bye"); break; }
            else writer.WriteLine("250 ok");
        }
        // Stops the listener so its port is released.
        listener.Stop();
        return seen.ToString();
    }

    [Fact]
    public void ShowFiltersArticlesByClassAndId()
    {
        string section = Section("Show Section", 3);
        string first = Article("Show First", 3, section), second = Article("Show Second", 3, section);
        var browser = site.Browser();

        // show.aspx writes each column as [name]value[/name].
        Assert.Contains($"[classid]{section}[/classid][classname]Show Section[/classname][id]3[/id]", browser.Get("show.aspx?table=class"));
        string filtered = browser.Get($"show.aspx?table=wenzhang&id1=3&wenzhangid={second}");
        Assert.Contains("[title]Show Second[/title]", filtered);
        Assert.Contains($"[id2]{section}[/id2]", filtered);
        Assert.DoesNotContain("Show First", filtered);
        Assert.DoesNotContain("Home News", filtered);
        Assert.Contains("[title]Show First[/title]", browser.Get("show.aspx?table=wenzhang&id1=3"));
        // The response must declare utf-8.
        Assert.Equal("utf-8", new HttpClient().GetAsync(site.Url + "show.aspx?table=class").Result.Content.Headers.ContentType.CharSet);
    }
}
