/*
 * Feedback list page. After the login check it deletes one message on action=del; otherwise the
 * first load reads an optional feedbackid and pageno, binds one page of ten messages through
 * AdoPager and renders pager links. The delete button posts the checked ids for a bulk delete. The
 * link base pageurl carries feedbackid, so paging keeps the same filter.
 */
using System;
using System.Data;
using System.Data.OleDb;

public class admin_feedback : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string feedbackid;
    private AdoPager mm_Pager;

    public static int pageMax;

    private string pageurl;
    protected System.Web.UI.WebControls.Repeater RepeaterN;
    protected System.Web.UI.WebControls.Button Btndel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl PageSpan;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    private int pageIndex = 1;
    private int pageSize = 10;
    private int pageCount = -1;
    private int recordCount = -1;

    /// <summary>
    /// Creates the AdoPager on first use and reuses it for the rest of the request.
    /// </summary>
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
            this.sqldata.AddData("delete from [feedback] where feedbackid=" + SafeId(Request["feedbackid"]));
            Response.Redirect("feedback.aspx");
            Response.End();
        }
        if (!this.IsPostBack)
        {
            
            // The browser confirm dialog must return true before the bulk delete posts back.
            this.Btndel.Attributes.Add("onclick", "javascript:return confirm('确定删除吗?');");

            this.feedbackid = SafeId(Request["feedbackid"]);

            this.pageurl = "feedback.aspx?";

            if (!string.IsNullOrEmpty(this.feedbackid)) {
                // PageCute2 builds its links on this base, hence the trailing "&" before the page
                // number.
                this.pageurl = "feedback.aspx?feedbackid=" + this.feedbackid + "&";
            }
            string pageno = Request["pageno"];
            if (!string.IsNullOrEmpty(pageno))
            {
                // A non-numeric or overflowing pageno throws here and is swallowed, leaving the
                // default page 1; zero or negative values are raised to 1 below.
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
        string sqltext = "select * from feedback ";
        string where = "";
        
        // By this point feedbackid is an int string or empty, because Page_Load passed it through
        // SafeId.
        if (!string.IsNullOrEmpty(this.feedbackid)) {
            sqltext = "select * from feedback where feedbackid=" + this.feedbackid;
        }
        
        // Fetches page pageIndex of pageSize rows ordered by feedbackid descending and fills
        // pageCount and recordCount for the link bar.
        DataTable dt = this.m_Pager.ExecutePager(this.pageIndex, pageSize, where, sqltext, "", "feedbackid desc", out pageCount, out recordCount, "feedbackid");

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

    protected void Btndel_Click(object sender, EventArgs e) {
        // Several checked boxes that share the name id arrive as one comma-joined value.
        string idList = Request["id"];
        if (!string.IsNullOrEmpty(idList))
        {
            this.sqldata.AddData("delete from feedback where feedbackid in(" + SafeIdList(idList) + ")");
        }
        Response.Redirect("feedback.aspx");
    }

    private static string SafeId(string value) {
        int id;
        if (string.IsNullOrEmpty(value) || int.TryParse(value, out id)) {
            return value;
        }
        return "0";
    }

    /// <summary>
    /// Keeps only the comma-separated parts that parse as ints, so "3,x, 7" gives "3,7"; if none
    /// parse it returns "0", so the IN list is never empty.
    /// </summary>
    private static string SafeIdList(string value) {
        System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
        foreach (string part in value.Split(',')) {
            int id;
            if (int.TryParse(part, out id)) {
                ids.Add(id.ToString());
            }
        }
        return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "0";
    }
}
