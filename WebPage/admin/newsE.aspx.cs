/*
 * Creates or edits one row of [news]. With newsid in the query string the form is filled from that
 * row and saved back to it; otherwise a new row is added. Page_Load runs on every request to set
 * classid (3 when absent), classname and newsid, so Btn_Click sees them on the postback. On first
 * load it also fills the Id1 drop-down with the classid category and its descendants. Saving goes
 * through an OleDbDataAdapter whose OleDbCommandBuilder writes the changed DataSet back, and the
 * page then returns to news.aspx for the same classid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

public class admin_newsE : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private Lucky OleDbdata = new Lucky();
    private JScript js = new JScript();
    public string classid;
    public string classname;
    public string newsid = "";

    protected global::System.Web.UI.HtmlControls.HtmlInputText title;
    protected global::System.Web.UI.WebControls.DropDownList Id1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected global::System.Web.UI.HtmlControls.HtmlInputText addtime;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox flag;
    protected global::System.Web.UI.HtmlControls.HtmlInputText img1;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content;
    protected global::System.Web.UI.WebControls.Button Btn;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        Btn.Attributes.Add("onclick", "javascript:return CheckForm();");

        classid = Request["classid"];

        if (string.IsNullOrEmpty(classid))
        {
            classid = "3";
        }

        classname = OleDbdata.GetValue("select classname from class where classid=" + SqlText.Number(classid) + "");

        newsid = Request["newsid"];

        if (!IsPostBack)
        {

            // Loads the classid row, its children and their children. ModelParent starts from rows
            // with id 0, so the tree has a root only when the classid row is itself top-level.
            DataTable dt = OleDbdata.GetDs("select * from [class] where id=" + SqlText.Number(classid) + " or classid=" + SqlText.Number(classid) + " or id in(select classid from class where id=" + SqlText.Number(classid) + ") order by ordernumber desc, classid asc", "temp").Tables[0];
            this.ModelParent(dt, 0, this.Id1, " ");
            // Preselects the second entry, which under a single root is the root's first child.
            Id1.SelectedIndex = 1;
           //新闻种类

            addtime.Value = DateTime.Now.ToShortDateString();
            if (!string.IsNullOrEmpty(newsid))
            {
                DataRow dr = OleDbdata.GetDataRow("select * from [news] where newsid=" + SqlText.Number(newsid));
                if (dr != null)
                {

                    title.Value = dr["title"].ToString();
                    ordernumber.Value = dr["ordernumber"].ToString();
                    addtime.Value = Convert.ToDateTime(dr["addtime"].ToString()).ToShortDateString();
                    img1.Value = dr["img1"].ToString();
                    content.Value = dr["content"].ToString();
                    String flag1 = dr["flag"].ToString();

                    String id2 = dr["id2"].ToString();

                    // Only a stored flag of 1 checks the box; any other value leaves it clear.
                    if (flag1=="1")
                    {
                        flag.Checked = true;
                    }


                    Id1.SelectedValue = id2;

                }


            }

        }
    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        // id1 and id2 both get the selected category, so a saved row holds the same value in both
        // columns.
        string id11 = Id1.SelectedValue;
        //级别
        string id21 = Id1.SelectedValue;

        string title1 = title.Value.Trim();
        string ordernumber1 = ordernumber.Value.Trim();
        string addtime1 = addtime.Value.Trim();
        string flag1 = "0";
        if (flag.Checked)
        {
            flag1="1";
        }

        string img11 = img1.Value.Trim();

        string content1 = content.Value;

        if (string.IsNullOrEmpty(newsid))
        {

            string connectionString = OleDbdata.connstring();
                OleDbConnection SQLConn = new OleDbConnection(connectionString);
                // newsid=0 fetches the table's columns so NewRow has the full schema;
                // OleDbCommandBuilder builds the INSERT from this SELECT when Update runs.
                String SQLQ = "select * from news where newsid=0";
                OleDbDataAdapter SQLDA = new OleDbDataAdapter(SQLQ, SQLConn);
                DataSet dts = new DataSet();
                dts.Clear();
                OleDbCommandBuilder SQLCB = new OleDbCommandBuilder(SQLDA);
                SQLDA.Fill(dts, "news");
                DataRow dr = dts.Tables["news"].NewRow();
                dr["title"] = title1;
                dr["img1"] = img11;
                dr["ordernumber"] = ordernumber1;
                dr["addtime"] = addtime1;
                dr["content"] = content1;
                dr["flag"] = flag1;

                dr["id1"] = id11;
                dr["id2"] = id21;
                // dj is set to 1 only when a row is created; edits leave it as stored.
                dr["dj"] = 1;

                dts.Tables["news"].Rows.Add(dr);
                SQLDA.Update(dts, "news");


        }
        else
        {
            string connectionString = OleDbdata.connstring();
                OleDbConnection SQLConn = new OleDbConnection(connectionString);
                String SQLQ = "select * from news where newsid=" + SqlText.Number(newsid);
                OleDbDataAdapter SQLDA = new OleDbDataAdapter(SQLQ, SQLConn);
                DataSet dts = new DataSet();
                dts.Clear();
                OleDbCommandBuilder SQLCB = new OleDbCommandBuilder(SQLDA);
                SQLDA.Fill(dts, "news");
                // Rows[0] requires that newsid names an existing row; if none matched, this throws
                // before anything is written.
                dts.Tables["news"].Rows[0]["title"] = title1;
                dts.Tables["news"].Rows[0]["img1"] = img11;
                dts.Tables["news"].Rows[0]["ordernumber"] = ordernumber1;
                dts.Tables["news"].Rows[0]["addtime"] = addtime1;
                dts.Tables["news"].Rows[0]["content"] = content1;
                dts.Tables["news"].Rows[0]["flag"] = flag1;

                dts.Tables["news"].Rows[0]["id1"] = id11;
                dts.Tables["news"].Rows[0]["id2"] = id21;

                SQLDA.Update(dts, "news");

        }
        js.Alert("保存成功");
        js.Redirect("news.aspx?classid=" + classid + "");

    }



    private void ModelParent(DataTable dt, int parentid, DropDownList ddl, string flagstr)
    {

        string strExp = string.Format("id={0}", parentid);
        string blank = "┣ ";

        if (parentid == 0)
            blank = "";

        if (parentid != 0)
            flagstr = flagstr + "　";

        DataRow[] drs = dt.Select(strExp, "ordernumber desc,classid asc");
        foreach (DataRow dr in drs)
        {
            ListItem li = new ListItem();
            li.Text = flagstr + blank + dr["classname"].ToString();
            li.Value = dr["classid"].ToString();
            int sid = Convert.ToInt32(li.Value);

            ddl.Items.Add(li);
            ModelParent(dt, sid, ddl, flagstr);
        }
    }
    /// <summary>
    /// Builds option tags for every category, starting at the rows with id 0 and nesting them with
    /// the same order and indent as ModelParent.
    /// </summary>
    public static string getAllSelectOptions()
    {

        Lucky sqldata = new Lucky();
        DataSet dt = sqldata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp");
        string strAllSelectOptions = getChildSelectOptions(dt, "0", "");
        return strAllSelectOptions;
    }
    public static string getChildSelectOptions(DataSet dataSource, string pId, string flagStr)
    {
        string strSelectOptions = "";

        string blank = "┣ ";
        if (pId == "0")
            blank = "";

        if (pId != "0")
            flagStr = flagStr + "　";

        // pId goes into the DataTable filter as it is, so it has to be a numeric string such as
        // "0" or a classid.
        string strWhere = "id=" + pId + "";
        string orderstring = "ordernumber desc,classid asc";
        DataRow[] dr = dataSource.Tables[0].Select(strWhere, orderstring);

        for (int i = 0; i < dr.Length; i++)
        {
            // Each option carries the classid as its value, and the options of its children follow
            // right after it.
            strSelectOptions = strSelectOptions + "<option value='" + dr[i]["classid"].ToString() + "'>" + flagStr + blank + dr[i]["classname"].ToString() + "</option>\r\n";
            strSelectOptions += getChildSelectOptions(dataSource, dr[i]["classid"].ToString(), flagStr);
        }

        return strSelectOptions;
    }
}
