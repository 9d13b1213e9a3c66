/*
 * Product list page. It deletes one product on action=del; otherwise it fills a class dropdown as
 * an indented tree and binds a page of ten products filtered by title keyword or by class. Pager
 * links repeat the filter, and the search button resets the link base and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class admin_product : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string title;
    public string classid;
    public string classid2;
    public string content;
    public string classname;
    private AdoPager mm_Pager;

    public static int pageMax;

    private string pageurl;
    protected System.Web.UI.WebControls.DropDownList Id1;
    protected System.Web.UI.HtmlControls.HtmlInputText kw;
    protected System.Web.UI.WebControls.Button Btns;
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
            this.sqldata.AddData("delete from [product] where productid=" + SafeId(Request["productid"]));
            Response.Redirect("product.aspx");
            Response.End();
        }
        if (!this.IsPostBack)
        {
            // An empty first item lets the dropdown show no class, matching an absent id1.
            this.Id1.Items.Add(new System.Web.UI.WebControls.ListItem("", ""));
            // Starts the tree under class 2 with a one-space prefix, so only descendants of class
            // 2 are listed.
            this.ModelParent(this.sqldata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp").Tables[0], 2, Id1, " ");

            this.pageurl = "product.aspx?";
			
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

            // Set after binding so the inputs show the filter used for this page.
            this.kw.Value = Request["kw"];
            this.Id1.SelectedValue = Request["id1"];

        }
    }

    private void BindGrid() {
        string sqltext = "select * from product ";
        string where = "";

        // kw and id1 are read through Request, which looks in the query string and then in posted
        // form values.
        string kw1 = Request["kw"];
        if (!string.IsNullOrEmpty(kw1))
        {
            this.pageurl = "product.aspx?kw=" + kw1 + "&";
            sqltext = "select * from product where title like '%" + kw1.Replace("'", "''") + "%'";
        }

        string id1 = SafeId(Request["id1"]);
        // A class filter overrides a keyword filter. A product matches when the class is its id2
        // or its id3 value, so both direct and deeper sub-class products appear.
        if (!string.IsNullOrEmpty(id1))
        {
            this.pageurl = "product.aspx?id1=" + id1 + "&";
            sqltext = "select * from product where id2=" + id1 + " or id3=" + id1 + "";
        }

        DataTable dt = this.m_Pager.ExecutePager(this.pageIndex, pageSize, where, sqltext, "", "ordernumber desc,productid desc", out pageCount, out recordCount, "productid");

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

    protected void Btns_Click(object sender, EventArgs e) {
         this.pageurl = "product.aspx?";
         this.BindGrid();
     }

    public string class_name(string id) {
        return this.sqldata.GetValue("select classname from class where classid=" + SafeId(id));
    }

    private void ModelParent(DataTable dt, int parentid, DropDownList ddl, string flagstr)
    {
        string str;
        string origionstr = "┣ ";
        if (parentid == 0)
        {
            origionstr = "";
        }
        if (parentid != 0)
        {
            flagstr = flagstr + "　";
        }
        str = string.Format("id={0}", parentid);
        DataRow[] rows = dt.Select(str, "ordernumber desc,classid asc");
        foreach (DataRow row in rows)
        {
            ListItem item = new ListItem();
            item.Text = flagstr + origionstr + row["classname"].ToString();
            item.Value = row["classid"].ToString();
            int classid = Convert.ToInt32(item.Value);
            ddl.Items.Add(item);
            ModelParent(dt, classid, ddl, flagstr);
        }
    }

    /// <summary>
    /// Null, empty and int-parsable text pass through; anything else becomes "0", so a bad id1
    /// filters on class 0.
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
