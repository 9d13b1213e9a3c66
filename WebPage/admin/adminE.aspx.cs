/*
 * Add-or-edit form for one admin account. With an id in the query string, the first load fills the
 * fields from that row and saving updates it; with no id, saving inserts a new account. Either way
 * it shows a save alert and returns to admin.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;


public class admin_adminE : System.Web.UI.Page , System.Web.SessionState.IRequiresSessionState {

    public string name1;
    public string url1;
    public string keywords1;
    public string description1;

    protected System.Web.UI.HtmlControls.HtmlInputText username;
    protected System.Web.UI.HtmlControls.HtmlInputPassword password;
    protected System.Web.UI.HtmlControls.HtmlInputPassword password1;
    protected System.Web.UI.WebControls.Button Btn;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    
    protected void Page_Load(object sender, EventArgs e) {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }

        // The button runs client-side CheckForm first and only posts back when that returns true.
        this.Btn.Attributes.Add("onclick", "javascript:return CheckForm();");

        if (!this.IsPostBack)
        {
            string id = SafeId(Request["id"]);
            if (!string.IsNullOrEmpty(id))
            {
                DataRow dr = this.sqldata.GetDataRow("select * from [admin] where id=" + id);
                if (dr != null)
                {
                    this.username.Value = dr["username"].ToString();
                    this.password.Value = dr["password"].ToString();
                    this.password1.Value = dr["password"].ToString();
                }
            }
        }

    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        // The id is read again from the query string on postback; an empty id selects the insert
        // branch below.
        string id = SafeId(Request["id"]);
        // Doubling single quotes keeps a quote inside the SQL string literal, so O'Neil becomes
        // O''Neil.
        string username1 = this.username.Value.Trim().Replace("'", "''");
        string pwd = this.password.Value.Trim().Replace("'", "''");
        if (!string.IsNullOrEmpty(id))
        {
            this.sqldata.AddData("update [admin] set username='" + username1 + "',[password]='" + pwd + "' where id=" + id);
        }
        else
        {
            this.sqldata.AddData("insert into admin(username,[password]) values('" + username1 + "','" + pwd + "')");
        }
        
        this.js.Alert("保存成功");

        this.js.Redirect("admin.aspx");
    }

    /// <summary>
    /// Passes null, empty and int-parsable text through unchanged and turns anything else into "0",
    /// so a malformed id loads or updates row 0.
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
