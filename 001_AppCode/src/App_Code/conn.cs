using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;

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
        string js = "<Script language='JavaScript'>window.open('" + url + "','','left=(screen.width-" + width + ")/2,top=(screen.height-" + height + "t)/2,width=" + width + ",height=" + height + ",scrollbars=yes');</Script>";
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
        js += "var xmlhttp = new ActiveXObject('Microsoft.XMLHTTP');";
        js += "xmlhttp.Open('" + url + "',url,false);";
        js += "xmlhttp.Send();";
        js += "return xmlhttp.responseText;";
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
    //得到用户ID
    public static int HuiyuanID
    {
        get
        {
            int tmpHuiyuanID = 0;
            HttpCookie tmpCookie = HttpContext.Current.Request.Cookies.Get("cookiemt");
            if (tmpCookie != null)
            {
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
            HttpCookie tmpCookie = HttpContext.Current.Request.Cookies.Get("cookiemt");
            if (tmpCookie != null)
            {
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
            if (HttpContext.Current.Request.Cookies.Get("cookiemt")["realname"] != null)
            {
                return HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.Cookies.Get("cookiemt")["realname"].ToString());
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
            HttpCookie tmpCookie = HttpContext.Current.Request.Cookies.Get("cookiemt");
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
            if (HttpContext.Current.Request.Cookies.Get("cookiemt")["ip"] != null)
            {
                return HttpContext.Current.Request.Cookies.Get("cookiemt")["ip"].ToString();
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
            if (HttpContext.Current.Request.Cookies.Get("cookiemt")["logtime"] != null)
            {
                return HttpContext.Current.Request.Cookies.Get("cookiemt")["logtime"].ToString();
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
            HttpCookie tmpCookie = HttpContext.Current.Request.Cookies.Get("cookiemt1");
            if (tmpCookie != null)
            {
                tmpUserName = HttpContext.Current.Server.UrlDecode(tmpCookie["username"].ToString());
            }
            return tmpUserName;
        }
    }
}
