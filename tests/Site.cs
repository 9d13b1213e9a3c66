using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using StbImageSharp;
using Xunit;

// Runs start.sh over a copy of WebPage/ (so a fresh database is made from schema.sql) on a free loopback port.
public sealed class Site : IDisposable
{
    public readonly string Root;
    public readonly string Url;
    readonly Process server;

    public Site()
    {
        string repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
        string temp = Directory.CreateTempSubdirectory("webpage-test").FullName;
        Root = Path.Combine(temp, "WebPage");
        Copy(Path.Combine(repo, "WebPage"), Root);
        int port = FreePort();
        Url = "http://127.0.0.1:" + port + "/";
        server = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(repo, "start.sh"), port.ToString(), Root })
        { RedirectStandardOutput = true, RedirectStandardError = true, Environment = { ["TMPDIR"] = temp } });
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        var http = new HttpClient();
        for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
        {
            try { if (http.GetAsync(Url).Result.StatusCode == HttpStatusCode.OK) break; }
            catch (AggregateException) { }
            if (DateTime.Now > until || server.HasExited) throw new Exception("the site did not start");
        }
    }

    static void Copy(string from, string to)
    {
        foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(to + dir.Substring(from.Length));
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            if (!file.EndsWith(".db") && !file.Substring(from.Length).StartsWith("/upload/2"))
                File.Copy(file, to + file.Substring(from.Length));
    }

    static int FreePort()
    {
        while (true)
        {
            var first = new TcpListener(IPAddress.Loopback, 0);
            first.Start();
            int port = ((IPEndPoint)first.LocalEndpoint).Port;
            try { var next = new TcpListener(IPAddress.Loopback, port + 1); next.Start(); next.Stop(); return port; }
            catch (SocketException) { }
            finally { first.Stop(); }
        }
    }

    // Runs SQL on the site's database with the sqlite3 command and returns what it prints.
    public string Sql(string sql)
    {
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Root, "App_Data", "site.db"), sql }) { RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }

    public Browser Browser() => new Browser(Url);

    // A browser signed in to the admin area, by default as the README's administrator.
    public Browser Admin(string user = "admin", string password = "admin888")
    {
        var browser = Browser();
        string page = browser.Get("admin/login.aspx");
        browser.Submit(page, "Button1", ("admin", user), ("password", password), ("yzm", ReadCode(browser.Image("imagecode.aspx"))));
        Assert.NotEqual("", browser.Cookie("cookiemt1"));
        return browser;
    }

    // The 0-9 that imagecode.aspx draws (Arial bold italic, 12 rows from its 7th), side by side; dark is #.
    static readonly string[] Digits = {
        ".....###.. .....###.. ....####.. ....####.. ......###. ...####### .....####. ..######## ....####.. .....###..",
        "....#####. ....####.. ...######. ...######. ......###. ...####### ....###### ..######## ...######. ...######.",
        "...##..### ...#####.. ...##..### ...##..### .....####. ...##..... ...##...## ........## ...##...## ...##..###",
        "...##...## ...#..##.. .......### .......### ....##.##. ...##..... ...##..... .......##. ...##...## ..##....##",
        "..##....## .....##... .......##. .......##. ....#..##. ..######.. ..##..#... ......##.. ...##..##. ..##....##",
        "..##...### .....##... ......###. .....###.. ...##..##. ..#######. ..#######. .....##... ....####.. ..###..###",
        "..##...##. .....##... .....###.. ....####.. ..##..##.. ..##...##. ..###..##. .....##... ...#####.. ...#######",
        "..##...##. .....##... ....##.... .......##. .##...##.. .......##. ..##...##. ....##.... ..##...##. ....##.##.",
        "..##...##. .....##... ..###..... .......##. .########. .......##. ..##...##. ....##.... .##....##. .......##.",
        "..##..##.. ....###... ..##...... .###..###. .########. .###..###. ..##...##. ...##..... .###...##. ..##..##..",
        "..######.. ..#######. .########. ..######.. ......##.. ..######.. ..######.. ...##..... ..######.. ..######..",
        "...####... .########. .########. ...####... .....##... ...####... ...####... ...##..... ...####... ...####..."
    };

    // Reads the four digits of the login's code picture as a person does: at each of the four places, the digit
    // whose shape differs from the picture's dark pixels in the fewest pixels, shifted up to 3 pixels right.
    public static string ReadCode(byte[] gif)
    {
        var image = ImageResult.FromMemory(gif, ColorComponents.RedGreenBlue);
        bool Dark(int x, int y)
        {
            int i = (y * image.Width + x) * 3;
            return x < image.Width && image.Data[i] * 30 + image.Data[i + 1] * 59 + image.Data[i + 2] * 11 < 13000;
        }
        string code = "";
        for (int place = 0; place < 4; place++)
            code += Enumerable.Range(0, 10).SelectMany(digit => Enumerable.Range(place * 9 + 1, 4).Select(left => (digit, misses:
                Enumerable.Range(0, 120).Count(k => Dark(left + k % 10, 6 + k / 10) != (Digits[k / 10][digit * 11 + k % 10] == '#'))))).MinBy(m => m.misses).digit;
        return code;
    }

    // The name prefix (RepeaterN$ctlNN) of the repeater row whose hidden field holds value.
    public static string Row(string page, string hidden, string value) =>
        Regex.Match(page, "name=\"(RepeaterN\\$ctl\\d+)\\$" + hidden + "\" value=\"" + value + "\"").Groups[1].Value;

    public void Dispose()
    {
        server.Kill(true);
        Directory.Delete(Path.GetDirectoryName(Root), true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

// A browser without scripts: follows redirects, keeps cookies, posts forms back with all their fields.
public sealed class Browser
{
    readonly CookieContainer cookies = new CookieContainer();
    readonly HttpClient http;
    readonly Dictionary<string, Uri> addresses = new Dictionary<string, Uri>();

    public Browser(string url)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = new Uri(url) };
    }

    public string Cookie(string name) => cookies.GetAllCookies().FirstOrDefault(c => c.Name == name)?.Value ?? "";

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    public byte[] Image(string path) => http.GetByteArrayAsync(path).Result;

    public string Post(string path, HttpContent content) => Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = content });

    string Send(HttpRequestMessage request)
    {
        var response = http.SendAsync(request).Result;
        string body = response.Content.ReadAsStringAsync().Result;
        addresses[body] = response.RequestMessage.RequestUri;
        Assert.True(response.IsSuccessStatusCode, body);
        return body;
    }

    // Posts the page's form back as a browser would on a click of the button named; fields replace the form's values
    // (a null value leaves the field out, as an unchecked box), files are uploaded as (name, file name, bytes).
    public string Submit(string page, string button, params (string name, string value)[] fields) => Submit(page, button, fields, new (string, string, byte[])[0]);

    public string Submit(string page, string button, (string name, string value)[] fields, (string name, string file, byte[] data)[] files)
    {
        var form = Regex.Match(page, "<form[^>]*>(.*?)</form>", RegexOptions.Singleline);
        var values = new List<KeyValuePair<string, string>>();
        foreach (Match tag in Regex.Matches(form.Groups[1].Value, "<(input|textarea|select)\\b([^>]*)>(.*?)(?=</textarea>|</select>|<input|<textarea|<select|$)", RegexOptions.Singleline))
        {
            string name = Attribute(tag.Groups[2].Value, "name"), type = Attribute(tag.Groups[2].Value, "type");
            if (name == null || type == "submit" || type == "file" || (type == "checkbox" && !tag.Groups[2].Value.Contains("checked"))) continue;
            string value = tag.Groups[1].Value == "input" ? Attribute(tag.Groups[2].Value, "value") ?? (type == "checkbox" ? "on" : "")
                : tag.Groups[1].Value == "textarea" ? WebUtility.HtmlDecode(tag.Groups[3].Value)
                : Attribute((Regex.Match(tag.Groups[3].Value, "<option[^>]*selected[^>]*>").Value is var s && s != "" ? s : Regex.Match(tag.Groups[3].Value, "<option[^>]*>").Value), "value") ?? "";
            values.Add(new KeyValuePair<string, string>(name, value));
        }
        foreach (var (name, value) in fields)
        {
            values.RemoveAll(v => v.Key == name);
            if (value != null) values.Add(new KeyValuePair<string, string>(name, value));
        }
        values.Add(new KeyValuePair<string, string>(button, "click"));
        HttpContent content = new FormUrlEncodedContent(values);
        if (files.Length > 0 || form.Value.Contains("multipart/form-data"))
        {
            var multipart = new MultipartFormDataContent();
            foreach (var v in values) multipart.Add(new StringContent(v.Value), v.Key);
            foreach (var (name, file, data) in files)
                multipart.Add(new ByteArrayContent(data), name, file);
            content = multipart;
        }
        string action = WebUtility.HtmlDecode(Attribute(Regex.Match(form.Value, "<form[^>]*>").Value, "action"));
        return Post(new Uri(addresses[page], action).ToString(), content);
    }

    static string Attribute(string tag, string name)
    {
        var m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
