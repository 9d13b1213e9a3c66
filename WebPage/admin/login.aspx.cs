/*
 * Signs an admin in. Page_Load makes the button run the client CheckForm check first.
 * Button1_Click checks the posted yzm code against the one-use code in Session, then counts admin
 * rows that match the cleaned user name and password. On a match it sends the encrypted cookiemt1
 * cookie and moves on to default.aspx; any failure shows a browser alert through Alert and stops.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_login : System.Web.UI.Page
{
    Lucky sqldata = new Lucky();
    JScript js = new JScript();
    protected void Page_Load(object sender, EventArgs e)
    {
        Button1.Attributes.Add("onclick", "javascript:return CheckForm();");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string values = sqldata.Replace_Text(admin.Value.Trim());  //接收的 用户名
        string passwords = sqldata.Replace_Text(password.Value.Trim());   //接收的密码

        string txtyzm = Request["yzm"].Trim();

        object yzm_code = Session["yzm_code"];   //图片上的验证码,只用一次
        // Removing the code before the comparison means a failed try also spends it, so each
        // attempt needs a new image.
        Session.Remove("yzm_code");

        if (yzm_code == null || yzm_code.ToString() != txtyzm)
        {
            Alert(this.Page, "验证吗错误");
            return;
        }

        HttpCookie myCookie;
        int adminCount;
        using (OleDbConnection conn = new OleDbConnection(sqldata.connstring()))
        using (OleDbCommand cmd = new OleDbCommand("select count(*) from [admin] where username=? and password=?", conn))
        {
            // OleDb binds ? placeholders by position, so the user name must be added before the
            // password.
            cmd.Parameters.AddWithValue("@username", values);
            cmd.Parameters.AddWithValue("@password", passwords);
            conn.Open();
            adminCount = Convert.ToInt32(cmd.ExecuteScalar());
        }
        if (adminCount > 0)
        {
            myCookie = new HttpCookie("cookiemt1");           //new一个cookie对象,参数为一个cookie的变量名
            myCookie.Expires = DateTime.Now.AddDays(100);      //过期时间100天
            myCookie.Values.Add("username", Server.UrlEncode(values));   //cookie添加一个变量 对values进行编码
            // The ticket's user data is the username=... string that Values.Add just produced, and
            // the encrypted ticket then replaces it as the cookie value.
            myCookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, myCookie.Name, DateTime.Now, myCookie.Expires, true, myCookie.Value));   //加密签名,客户端不能读改
            Response.Cookies.Add(myCookie);     //把这个cookie对象发送给客户端
        }
        else
        {
            Alert(this.Page, "用户名或者密码错误");
            return;
        }
        js.Redirect("default.aspx");    //转向另外一个页面 ;
    }



    /// <summary>
    /// 弹出提示对话框
    /// </summary>
    public static void Alert(System.Web.UI.Page page, String values)
    {
        // ClientScript keys the script by page type and the empty key, so only the first Alert in
        // one request is emitted.
        page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script language=javascript>alert('" + values + "')</script>");
    }

}
