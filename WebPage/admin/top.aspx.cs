/*
 * Exposes the signed-in name to the page markup through username, and sends visitors whose
 * loginuser.UserName1 is empty to login.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_top : System.Web.UI.Page
{
    public string username = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        username = loginuser.UserName1;
        if (username == "")
        {
            Response.Redirect("login.aspx");
        }
    }
}
