/*
 * Builds the admin menu: visitors whose loginuser.UserName1 is empty go to login.aspx, and the
 * rest see the class rows with id 0 and a non-empty classname bound to repeater R1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_left : System.Web.UI.Page
{
    public string flag;
    public string lanmu;
    public string adminflag;
    Lucky sqldata = new Lucky();
    JScript js = new JScript();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }

        // Higher ordernumber comes first, and classid descending breaks ties.
        DataSet ds = sqldata.GetDs("select * from [class] where id=0 and classname<>'' order by ordernumber desc,classid desc", "temp");

        R1.DataSource = ds;
        R1.DataBind();

    }
}
