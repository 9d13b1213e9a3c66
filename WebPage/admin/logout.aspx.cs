/*
 * Signs out by expiring every cookie the browser sent, then returns to the referring page, or to
 * default.aspx when no referrer was sent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Request.Cookies.Get("cookiemt");
        try
        {
            #region 清cookie
            HttpCookieCollection myCookieCollection = Request.Cookies;
            string strTemp;
            HttpCookie myCookie;
            int i, kCount = myCookieCollection.Count;
            for (i = 0; i < kCount; i++)
            {
                strTemp = myCookieCollection[i].Name;
                myCookie = new HttpCookie(strTemp);
                // Sending each name back with a past expiry makes the browser drop that cookie.
                myCookie.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(myCookie);
            }
            #endregion
            // With no referrer, UrlReferrer is null, so ToString throws and the catch below takes
            // over.
            string url = Request.UrlReferrer.ToString();
            Response.Redirect(url);
            Response.End();
        }
        catch (NullReferenceException)   //没有来源页
        {
            Response.Redirect("default.aspx");
        }
    }
}
