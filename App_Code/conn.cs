using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;

/// <summary>
/// Each method writes a script block into the current response. Text is placed inside single-quoted
/// script strings as is, so it must not contain ' or line breaks.
/// </summary>
public class JScript
{
    #region constructor
    public JScript()
    {
    }
    #endregion

    #region 输出脚本
    /// <summary>
    /// 警告并跳转
    /// </summary>
    /// <param name="message">要输出的信息</param>
    /// <param name="toURL">输出后到url</param>	
    public static void AlertAndRedirect(string message, string toURL)
    {
        // location.replace keeps the current page out of the browser history. Redirect below adds
        // a history entry instead.
        string Jscript = "<script language=javascript>alert('{0}');window.location.replace('{1}')</script>";
        HttpContext.Current.Response.Write(string.Format(Jscript, message, toURL));
    }
    /// <summary>
    /// 输出js
    /// </summary>
    /// <param name="message">要输出的信息</param>	
    public void Alert(string message)
    {
        string js = @"<Script language='JavaScript'>
                    alert('" + message + "');</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 提示后关闭
    /// </summary>
    /// <param name="message">要输出的信息</param>	
    public void AlertClose(string message)
    {
        string js = @"<Script language='JavaScript'>
                    alert('" + message + "');window.close();</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 提示后返回
    /// </summary>
    /// <param name="message">要输出的信息</param>	
    public void AlertBack(string message)
    {
        string js = @"<Script language='JavaScript'>
                    alert('" + message + "');history.go(-1);</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 返回
    /// </summary>	
    public void HistoryBack()
    {
        string js = "<Script language='JavaScript'>history.go(-1);</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 检测用户名
    /// </summary>	
    public void CheckLogin()
    {
        // window.parent makes a page shown inside a frame move the whole parent window to the
        // login page.
        string js = "<Script language='JavaScript'>window.parent.location='../login.aspx';</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 刷新当前页面
    /// </summary>	
    public void WindowReload()
    {
        string js = "<Script language='JavaScript'>window.location.reload();</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// js跳转
    /// </summary>
    /// <param name="str">跳转到地址</param>	
    public void Redirect(string str)
    {
        string js = "<Script language='JavaScript'>window.location='" + str + "';</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// js打开新窗口
    /// </summary>
    /// <param name="url">跳转到地址</param>	
    public void OpenWin(string url, int width, int height)
    {
        // Centers the window in the browser. For example, a 1280 px screen and width 800 give left
        // 240.
        string js = "<Script language='JavaScript'>window.open('" + url + "','','left=' + (screen.width-" + width + ")/2 + ',top=' + (screen.height-" + height + ")/2 + ',width=" + width + ",height=" + height + ",scrollbars=yes');</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// js打开新窗口
    /// </summary>
    /// <param name="url">跳转到地址</param>	
    public void OpenWindow(string url)
    {
        string js = "<Script language='JavaScript'>window.open('" + url + "','','');</Script>";
        HttpContext.Current.Response.Write(js);
    }
    /// <summary>
    /// 通过发送xml来交互数据
    /// </summary>
    /// <param name="url">跳转到地址</param>	
    public void XmlSend(string url)
    {
        string js = "<Script language='JavaScript'>";
        js += "var xmlhttp = new XMLHttpRequest();";
        // false makes the request synchronous, so the script waits for the reply before
        // continuing.
        js += "xmlhttp.open('GET','" + url + "',false);";
        js += "xmlhttp.send();";
        js += "</Script>";
        HttpContext.Current.Response.Write(js);
    }

    public void AlertSn(string message)
    {
        string js = "<Script language='JavaScript'>alert('" + message + "');alert('" + message + "');alert('" + message + "');alert('" + message + "');alert('" + message + "');" + "history.go(-1);</Script>";
        HttpContext.Current.Response.Write(js);
    }
    #endregion

    #region 后台菜单函数
    /// <summary>
    /// 输出脚本
    /// </summary>
    /// <param name="message">要输出到信息</param>	
    public void MenuShow(string message)
    {
        string js = "<Script language='JavaScript'></Script>";
        HttpContext.Current.Response.Write(js);
    }
    #endregion
}

public class loginuser
{
    //读取登录时签发的cookie(FormsAuthentication加密的票据),没有、被改动或已过期时为null
    private static HttpCookie GetCookie(string name)
    {
        HttpCookie tmpCookie = HttpContext.Current.Request.Cookies.Get(name);
        if (tmpCookie == null)
        {
            return null;
        }
        FormsAuthenticationTicket ticket;
        try
        {
            // Decrypt throws on malformed values. That case is treated as no cookie.
            ticket = FormsAuthentication.Decrypt(tmpCookie.Value);
        }
        catch (Exception)
        {
            return null;
        }
        // A ticket whose Name differs from the cookie name is rejected, so a cookiemt ticket
        // copied into cookiemt1 is not accepted.
        if (ticket == null || ticket.Expired || ticket.Name != name)
        {
            return null;
        }
        // The returned cookie's value is the ticket UserData, so subkeys such as ["username"] are
        // parsed from its name=value&... form.
        return new HttpCookie(name, ticket.UserData);
    }

    //得到用户ID
    public static int HuiyuanID
    {
        get
        {
            int tmpHuiyuanID = 0;
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null)
            {
                // Only a missing or invalid cookie gives 0. A ticket without "huiyuanid", or with
                // a non-integer value, throws.
                tmpHuiyuanID = int.Parse(HttpContext.Current.Server.UrlDecode(tmpCookie["huiyuanid"].ToString()));
            }
            return tmpHuiyuanID;
        }
    }

    //得到用户名
    public static string UserName
    {
        get
        {
            string tmpUserName = "";
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null)
            {
                // A missing "username" subkey throws here, unlike RealName, which returns "".
                tmpUserName = HttpContext.Current.Server.UrlDecode(tmpCookie["username"].ToString());
            }
            return tmpUserName;
        }
    }

    //得到用户真实姓名
    public static string RealName
    {
        get
        {
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null && tmpCookie["realname"] != null)
            {
                return HttpContext.Current.Server.UrlDecode(tmpCookie["realname"].ToString());
            }
            else
            {
                return "";
            }
        }
    }

    //得到用户栏目列表
    public static string Lb
    {
        get
        {
            string strCateInPower = "";
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null)
            {
                strCateInPower = HttpContext.Current.Server.UrlDecode(tmpCookie["lb"].ToString());
            }
            return strCateInPower;
        }
    }

    //得到用户登录IP
    public static string UserIP
    {
        get
        {
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null && tmpCookie["ip"] != null)
            {
                // ip and logtime are returned without UrlDecode, unlike the other values.
                return tmpCookie["ip"].ToString();
            }
            else
            {
                return "";
            }
        }
    }

    //得到用户登录时间
    public static string UserLogtime
    {
        get
        {
            HttpCookie tmpCookie = GetCookie("cookiemt");
            if (tmpCookie != null && tmpCookie["logtime"] != null)
            {
                return tmpCookie["logtime"].ToString();
            }
            else
            {
                return "";
            }
        }
    }

    //得到cookiemt1中的用户名
    public static string UserName1
    {
        get
        {
            string tmpUserName = "";
            HttpCookie tmpCookie = GetCookie("cookiemt1");
            if (tmpCookie != null)
            {
                tmpUserName = HttpContext.Current.Server.UrlDecode(tmpCookie["username"].ToString());
            }
            return tmpUserName;
        }
    }
}

/// <summary>
/// 数据库操作及常用函数
/// </summary>
public class Lucky
{
    /// <summary>
    /// 连接字符串
    /// </summary>
    public string connstring()
    {
        return "provider=microsoft.jet.oledb.4.0;data source=" + HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["dbname"].ToString());
    }

    /// <summary>
    /// 查询,返回数据集
    /// </summary>
    public DataSet GetDs(string sql, string tableName)
    {
        DataSet ds = new DataSet();
        using (OleDbConnection conn = new OleDbConnection(connstring()))
        {
            // Fill opens and closes the connection itself. The using block disposes it.
            new OleDbDataAdapter(sql, conn).Fill(ds, tableName);
        }
        return ds;
    }

    /// <summary>
    /// 第一行,没有时为null
    /// </summary>
    public DataRow GetDataRow(string sql)
    {
        DataTable dt = GetDs(sql, "temp").Tables[0];
        return dt.Rows.Count > 0 ? dt.Rows[0] : null;
    }

    /// <summary>
    /// 第一行第一列,没有时为""
    /// </summary>
    public string GetValue(string sql)
    {
        using (OleDbConnection conn = new OleDbConnection(connstring()))
        {
            conn.Open();
            object value = new OleDbCommand(sql, conn).ExecuteScalar();
            // No rows gives null, and DBNull.ToString() is "", so both come back as "".
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>
    /// 第一行第一列的整数,没有时为0
    /// </summary>
    public int GetQuatity(string sql)
    {
        int quatity;
        // TryParse leaves 0 on failure, so "" and "3.5" both give 0.
        int.TryParse(GetValue(sql), out quatity);
        return quatity;
    }

    /// <summary>
    /// 记录条数
    /// </summary>
    public int DataCounts(string sql)
    {
        return GetDs(sql, "temp").Tables[0].Rows.Count;
    }

    /// <summary>
    /// 执行SQL语句
    /// </summary>
    public void AddData(string sql)
    {
        using (OleDbConnection conn = new OleDbConnection(connstring()))
        {
            conn.Open();
            new OleDbCommand(sql, conn).ExecuteNonQuery();
        }
    }

    /// <summary>
    /// 不是整数时返回"0"
    /// </summary>
    public string Zero(string value)
    {
        int number;
        // Returns the input, not the parsed number. TryParse allows surrounding spaces, so " 12"
        // is returned with its spaces.
        return int.TryParse(value, out number) ? value : "0";
    }

    /// <summary>
    /// 前台分页: pageurl + 页码 + ".aspx",pageurl含"?"时 pageurl + "pageno=" + 页码
    /// </summary>
    public string PageCute(int pageCount, int recordCount, int pageIndex, string pageurl, int n, int pageSize)
    {
        // A pageurl that already has "?" switches to query-string links (pageno=).
        if (pageurl.IndexOf("?") >= 0)
        {
            return PageCute2(pageCount, recordCount, pageIndex, pageurl, n, pageSize);
        }
        return Pager(pageCount, recordCount, pageIndex, pageurl, ".aspx", n, pageSize);
    }

    /// <summary>
    /// 后台分页: pageurl + "pageno=" + 页码
    /// </summary>
    public string PageCute2(int pageCount, int recordCount, int pageIndex, string pageurl, int n, int pageSize)
    {
        return Pager(pageCount, recordCount, pageIndex, pageurl + "pageno=", "", n, pageSize);
    }

    private static string Pager(int pageCount, int recordCount, int pageIndex, string before, string after, int n, int pageSize)
    {
        string link = "<a href=\"" + before + "{0}" + after + "\">{1}</a> ";
        StringBuilder html = new StringBuilder();
        html.AppendFormat("共{0}条记录 每页{1}条 第{2}/{3}页 ", recordCount, pageSize, pageIndex, pageCount);
        html.AppendFormat(link, 1, "首页");
        html.AppendFormat(link, Math.Max(1, pageIndex - 1), "上一页");
        // Shows a window of n page links ending at last. Example: pageIndex 10, n 6, pageCount 20
        // give links 7 to 12. pageIndex 19 gives 15 to 20. pageCount 0 gives no links.
        int last = Math.Min(pageCount, Math.Max(pageIndex - n / 2, 1) + n - 1);
        for (int k = Math.Max(1, last - n + 1); k <= last; k++)
        {
            html.Append(k == pageIndex ? "<b>" + k + "</b> " : string.Format(link, k, k));
        }
        // Max(1, ...) keeps the links on page 1 when pageCount is 0.
        html.AppendFormat(link, Math.Max(1, Math.Min(pageCount, pageIndex + 1)), "下一页");
        html.AppendFormat(link, Math.Max(1, pageCount), "尾页");
        return html.ToString();
    }

    /// <summary>
    /// 去掉HTML标记
    /// </summary>
    public string HTMLfilter(string html)
    {
        // Removes everything from "<" to the next ">". A "<" with no later ">" is kept.
        return Regex.Replace(html, "<[^>]*>", "");
    }

    /// <summary>
    /// 过滤登录输入中的危险字符
    /// </summary>
    public string Replace_Text(string text)
    {
        // Removes ' " < > ; and each "--". For example, "a--b'c" becomes "abc" and "---" becomes
        // "-".
        return Regex.Replace(text, "['\"<>;]|--", "");
    }

    /// <summary>
    /// 发送HTML邮件,smtpHost可带端口(主机:端口)
    /// </summary>
    public void SendMail(string body, string to, string subject, string smtpHost, string username, string password)
    {
        // "host:port" is split on the colon. No colon means port 25, and a non-numeric port throws
        // FormatException.
        string[] server = smtpHost.Split(':');
        SmtpClient client = new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25);
        client.Credentials = new NetworkCredential(username, password);
        // username is also used as the sender address.
        MailMessage mail = new MailMessage(username, to, subject, body);
        mail.IsBodyHtml = true;
        client.Send(mail);
    }

    /// <summary>
    /// 上传图片到folder,返回"upload/文件名",没有文件或不是图片(gif,jpg,bmp,jpeg,png)时返回""
    /// </summary>
    public string Upload_Img(string folder, FileUpload fileUpload)
    {
        // The extension is lowercased before the list check, so ".JPG" is accepted. With no file,
        // FileName is "" and the method returns "".
        string extension = Path.GetExtension(fileUpload.FileName).ToLower();
        if (!fileUpload.HasFile || Array.IndexOf(new string[] { ".gif", ".jpg", ".bmp", ".jpeg", ".png" }, extension) < 0)
        {
            return "";
        }
        string name = rndNum() + extension;
        fileUpload.SaveAs(Path.Combine(folder, name));
        // The returned path always starts with "upload/", so folder must be the upload directory.
        return "upload/" + name;
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    public void FilePicDelete(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// 新文件名
    /// </summary>
    public string rndNum()
    {
        // 14 digits of local time plus 8 hex characters from a new Guid, so two uploads in the
        // same second get different names.
        return DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
