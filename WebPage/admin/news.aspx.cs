/*
 * News list page. It deletes one article on action=del; otherwise it binds one page of ten
 * articles, ordered by ordernumber and then newsid, both descending, with pager links from
 * PageCute2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;

public class admin_news : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string title;
    public string classid;
    public string content;
    public string classname;
    private AdoPager mm_Pager;

    public static int pageMax;

    private string pageurl;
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
            this.sqldata.AddData("delete from [news] where newsid=" + SafeId(Request["newsid"]));
            Response.Redirect("news.aspx");
            Response.End();
        }
        // Read on every request, including postbacks; an absent classid is stored as "0".
        this.classid = Request["classid"];
        if (string.IsNullOrEmpty(classid)) {
            classid = "0";
        }

        if (!this.IsPostBack)
        {
            this.pageurl = "news.aspx?";

            string pageno = Request["pageno"];
            if (!string.IsNullOrEmpty(pageno))
            {
                // A bad or overflowing pageno is swallowed and keeps page 1, and values below 1
                // become 1.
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
        string sqltext = "select * from news ";
        string where = "";

        // No filter is applied. Higher ordernumber values come first, and ties go to the newest
        // newsid.
        DataTable dt = this.m_Pager.ExecutePager(this.pageIndex, pageSize, where, sqltext, "", "ordernumber desc,newsid desc", out pageCount, out recordCount, "newsid");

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
    /// Looks up a class name by id, with a non-numeric id turned into "0" by SafeId.
    /// </summary>
    public string class_name(string id) {
        return this.sqldata.GetValue("select classname from class where classid=" + SafeId(id));
    }

    /// <summary>
    /// Returns null, empty or int-parsable text as is; any other text becomes "0", so "abc" yields
    /// "0" while "" stays "".
    /// </summary>
    private static string SafeId(string value) {
        int id;
        if (string.IsNullOrEmpty(value) || int.TryParse(value, out id)) {
            return value;
        }
        return "0";
    }
}
