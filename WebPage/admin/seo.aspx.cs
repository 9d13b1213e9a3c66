/*
 * Keeps the rows of [seo], each holding a page url with its title, keywords and description.
 * Page_Load checks the login and handles a delete given by seoid. It reads seoid on every request,
 * so that on the postback Btn_Click knows whether it edits that row or, when seoid is "0", adds
 * one. On first load all rows are listed, highest seoid first, and the form is prefilled from the
 * row matching seoid. Repeater1_ItemCommand saves inline edits of one listed row and reloads the
 * page.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

public class admin_seo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    public string seoid;

    protected global::System.Web.UI.WebControls.Repeater RepeaterN;
    protected global::System.Web.UI.HtmlControls.HtmlInputText url;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea keywords;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea description;
    protected global::System.Web.UI.WebControls.Button Btn;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            // The delete runs before any listing, and the redirect drops the action from the URL,
            // so reloading the page does not repeat it.
            sqldata.AddData("delete from [seo] where seoid=" + SqlText.Number(Request["seoid"]));
            Response.Redirect("seo.aspx");
            Response.End();

        }
        // Read on every request, not only on first load, because Btn_Click relies on it during the
        // postback.
        seoid = sqldata.Zero(Request["seoid"]);

        if (!IsPostBack)
        {

            string strQuery = "select * from [seo] order by seoid desc";
            DataSet ds = sqldata.GetDs(strQuery, "temp");
            RepeaterN.DataSource = ds;
            RepeaterN.DataBind();

            DataRow dr = sqldata.GetDataRow("select * from [seo] where seoid=" + SqlText.Number(seoid));
            // When no row matches, as for a new entry, the form stays empty.
            if (dr != null)
            {
                title.Value = dr["title"].ToString();
                url.Value = dr["url"].ToString();
                keywords.Value = dr["keywords"].ToString();
                description.Value = dr["description"].ToString();

            }

        }
    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        string title1 = title.Value.Trim();
        string url1 = url.Value.Trim();
        string keywords1 = keywords.Value.Trim();
        string description1 = description.Value.Trim();

        string classid1 = seoid;

        if (classid1 == "0")
        {

            string connectionString = sqldata.connstring();
                OleDbConnection SQLConn = new OleDbConnection(connectionString);
                // seoid=0 fetches the table's columns for NewRow; OleDbCommandBuilder derives the
                // INSERT from this SELECT when Update runs.
                String SQLQ = "select * from seo where seoid=0";
                OleDbDataAdapter SQLDA = new OleDbDataAdapter(SQLQ, SQLConn);
                DataSet dts = new DataSet();
                dts.Clear();
                OleDbCommandBuilder SQLCB = new OleDbCommandBuilder(SQLDA);
                SQLDA.Fill(dts, "seo");
                DataRow dr = dts.Tables["seo"].NewRow();
                dr["title"] = title1;
                dr["url"] = url1;
                dr["keywords"] = keywords1;
                dr["description"] = description1;

                dts.Tables["seo"].Rows.Add(dr);
                SQLDA.Update(dts, "seo");

        }
        else
        {

            string connectionString = sqldata.connstring();
            OleDbConnection SQLConn = new OleDbConnection(connectionString);
            String SQLQ = "select * from seo where seoid=" + SqlText.Number(classid1) + "";
            OleDbDataAdapter SQLDA = new OleDbDataAdapter(SQLQ, SQLConn);
            DataSet dts = new DataSet();
            dts.Clear();
            OleDbCommandBuilder SQLCB = new OleDbCommandBuilder(SQLDA);
            SQLDA.Fill(dts, "seo");
            // Rows[0] requires that seoid names an existing row; otherwise this throws before
            // anything is saved.
            dts.Tables["seo"].Rows[0]["title"] = title1;
            dts.Tables["seo"].Rows[0]["url"] = url1;
            dts.Tables["seo"].Rows[0]["keywords"] = keywords1;
            dts.Tables["seo"].Rows[0]["description"] = description1;

            SQLDA.Update(dts, "seo");

        }
        js.Alert("保存成功");
        js.Redirect("seo.aspx");

    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {   //绑定外链类型下拉列表
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView rowv = (DataRowView)e.Item.DataItem;
            string Title = rowv["lb"].ToString();
            DropDownList Lb = (DropDownList)e.Item.FindControl("Lb");
            // Setting Text on a DropDownList selects the item with that value, so each row's list
            // shows its stored lb.
            Lb.Text = Title;
        }
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "Update")
        {
            // Values are read from the controls of the clicked row, found by ID within
            // RepeaterN.Items at the row's index.
            string Title1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Title")).Text.Trim();
            string Url1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Url")).Text.Trim();
            string Ordernumber1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Ordernumber")).Text.Trim();
            string seoid1 = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("seoid")).Value.Trim();
            string Lb1 = ((DropDownList)RepeaterN.Items[e.Item.ItemIndex].FindControl("Lb")).SelectedValue;
            string Img01 = "";
            string query;
            // Img01 is always empty here, so the shorter statement below, which leaves img1
            // unchanged, is the one executed.
            query = "update [seo] set title='" + SqlText.Quote(Title1) + "',img1='" + Img01 + "',lb='" + SqlText.Quote(Lb1) + "',url='" + SqlText.Quote(Url1) + "',ordernumber=" + SqlText.Number(Ordernumber1) + " where seoid=" + SqlText.Number(seoid1) + "";
            if (string.IsNullOrEmpty(Img01))//判断是否存在图片
            {
                query = "update [seo] set title='" + SqlText.Quote(Title1) + "',lb='" + SqlText.Quote(Lb1) + "',url='" + SqlText.Quote(Url1) + "',ordernumber=" + SqlText.Number(Ordernumber1) + " where seoid=" + SqlText.Number(seoid1) + "";
            }
            sqldata.AddData(query);
            // Reloads the list with the saved values; unlike Btn_Click, no alert is shown.
            Response.Redirect("seo.aspx");
        }
    }
}
