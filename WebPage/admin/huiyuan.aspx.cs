/*
 * Member list page. It deletes one member on action=del; otherwise it binds a page of ten members
 * filtered by a keyword or by an lb category, with pager links that repeat the active filter. The
 * search button rebinds on postback using the typed keyword.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;

public class admin_huiyuan : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string title;
    public string classid;
    public string classid2;
    public string content;
    public string classname;
    private AdoPager mm_Pager;

    public static int pageMax;

    private string pageurl;
    protected System.Web.UI.HtmlControls.HtmlInputText Kw;
    protected System.Web.UI.WebControls.Button BtnS;
    protected System.Web.UI.WebControls.Repeater RepeaterN;
    protected System.Web.UI.HtmlControls.HtmlGenericControl PageSpan;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    private int pageIndex = 1;
    private int pageSize = 10;
    private int pageCount = -1;
    private int recordCount = -1;

    protected AdoPager m_Pager {
        get {
            if (this.mm_Pager == null) {
                this.mm_Pager = new AdoPager();
            }
            return this.mm_Pager;
        }
    }
    protected void Page_Load(object sender, EventArgs e) {
        if (loginuser.UserName1 == "") {
            Response.Redirect("login.aspx");
        }

        if (Request["action"] == "del")
        {
            this.sqldata.AddData("delete from [huiyuan] where huiyuanid=" + SafeId(Request["huiyuanid"]));
            Response.Redirect("huiyuan.aspx");
            Response.End();
        }
        
        if (!this.IsPostBack)
        {
            this.pageurl = "huiyuan.aspx?";
            // Copying kw from the query string into the box lets BindGrid, which reads Kw.Value,
            // apply the same search when a pager link is followed.
            this.Kw.Value = Request["kw"];

            string pageno = Request["pageno"];
            if (!string.IsNullOrEmpty(pageno))
            {
                try {
                    this.pageIndex = Convert.ToInt32(pageno);
                }
                catch {
                }
                if (this.pageIndex < 1) {
                    this.pageIndex = 1;
                }
            }

            this.BindGrid();

        }
    }

    private void BindGrid() {
        string sqltext = "select * from huiyuan ";
        string where = "";

        string kw1 = Kw.Value;
        if (!string.IsNullOrEmpty(kw1))
        {
            string kwsql = kw1.Replace("'", "''");
            // The keyword matches anywhere in tel, realname or lb. Quotes are doubled for the SQL
            // literal, but the link keeps the raw text.
            sqltext = "select * from huiyuan where tel like '%" + kwsql + "%' or realname like '%" + kwsql + "%' or lb like '%" + kwsql + "%'";
            this.pageurl = "huiyuan.aspx?kw=" + kw1 + "&";
        }

        // The lb filter is applied after the keyword one and replaces both the query and the link
        // base, so lb wins when both are given.
        string lb = Request["lb"];
        if (!string.IsNullOrEmpty(lb))
        {
            // The value vip selects members through the vip column instead of matching lb text.
            if (lb == "vip")
            {
                sqltext = "select * from huiyuan where vip=1";
            }
            else
            {
                sqltext = "select * from huiyuan where lb='" + lb.Replace("'", "''") + "'";
            }
            this.pageurl = "huiyuan.aspx?lb=" + lb + "&";
        }

        DataTable dt = this.m_Pager.ExecutePager(this.pageIndex, pageSize, where, sqltext, "", "huiyuanid desc", out pageCount, out recordCount, "huiyuanid");

        this.RepeaterN.DataSource = dt;
        this.RepeaterN.DataBind();
        this.PageSpan.InnerHtml = sqldata.PageCute2(pageCount, recordCount, pageIndex, pageurl, 6, pageSize);
    }
    protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e) {

        switch (e.Item.ItemType)
        {
            case System.Web.UI.WebControls.ListItemType.Item:
                break;
        }
    }

    /// <summary>
    /// Page_Load skips BindGrid on postback, so the search button rebinds here with the current
    /// keyword.
    /// </summary>
    protected void BtnS_Click(object sender, EventArgs e) {
        this.BindGrid();
     }

    /// <summary>
    /// Looks up a class name by id; a non-numeric id becomes "0" through SafeId.
    /// </summary>
    public string class_name(string id) {
        return this.sqldata.GetValue("select classname from class where classid=" + SafeId(id));
    }

    /// <summary>
    /// Returns null, empty or int-parsable text unchanged and "0" for anything else; "5" stays "5"
    /// and "5;" becomes "0".
    /// </summary>
    private static string SafeId(string value) {
        int id;
        if (string.IsNullOrEmpty(value) || int.TryParse(value, out id)) {
            return value;
        }
        return "0";
    }
}
