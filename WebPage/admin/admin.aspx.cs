/*
 * Admin-account list page. After a login check, a request with action=del removes one admin row by
 * id and reloads the page. A first load binds admin rows with id above 9, newest first, to the
 * repeater.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;


public class admin_admin : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState {
    public string name1;
    public string url1;
    public string keywords1;
    public string description1;

    protected System.Web.UI.WebControls.Repeater RepeaterN;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    
    protected void Page_Load(object sender, EventArgs e) {
        // An empty UserName1 means no one is signed in, so the page redirects to login.aspx before
        // any delete or query runs.
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            this.sqldata.AddData("delete from [admin] where id=" + SafeId(Request["id"]));
            Response.Redirect("admin.aspx");
            Response.End();
        }

        if (!IsPostBack)
        {
            DataSet ds = this.sqldata.GetDs("select * from admin where id>9 order by id desc", "temp");
            this.RepeaterN.DataSource = ds;
            this.RepeaterN.DataBind();
        }
    }

    /// <summary>
    /// Returns the value unchanged when it is null, empty or parses as an int, and "0" otherwise;
    /// for example "12" stays "12" and "12a" becomes "0".
    /// </summary>
    private static string SafeId(string value)
    {
        int id;
        if (string.IsNullOrEmpty(value) || int.TryParse(value, out id))
        {
            return value;
        }
        return "0";
    }
}
