/*
 * Add-or-edit form for a product. Page_Load resolves the top class classid (default 2), an
 * optional sub-class classid2 and productid, fills the class-tree dropdown and, when editing,
 * loads the stored row. Btn_Click derives the id1/id2/id3 class path from the dropdown choice,
 * then inserts or updates the product row through an OleDb adapter whose command builder generates
 * the SQL. A static helper renders the same class tree as HTML option text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;

public class admin_productE : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string classid;
    public string classid2;
    public string classname;
    public string productid = "";

    protected System.Web.UI.HtmlControls.HtmlInputText title;
    protected System.Web.UI.WebControls.DropDownList Id1;
    protected System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected System.Web.UI.HtmlControls.HtmlInputText addtime;
    protected System.Web.UI.HtmlControls.HtmlInputCheckBox flag;
    protected System.Web.UI.HtmlControls.HtmlInputText img1;
    protected System.Web.UI.WebControls.FileUpload fileUp1;
    protected System.Web.UI.HtmlControls.HtmlInputText img2;
    protected System.Web.UI.WebControls.FileUpload fileUp2;
    protected System.Web.UI.HtmlControls.HtmlTextArea content1;
    protected System.Web.UI.HtmlControls.HtmlTextArea content;
    protected System.Web.UI.WebControls.Button Btn;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }

        this.Btn.Attributes.Add("onclick", "javascript:return CheckForm();");

        // classid is the top-level class. Without one in the query it defaults to 2, the same root
        // that ModelParent lists under.
        this.classid = SafeId(Request["classid"]);
        if (string.IsNullOrEmpty(this.classid))
        {
            this.classid = "2";
        }
        // classname shows the top class unless classid2 is given, in which case the sub-class name
        // replaces it.
        this.classname = this.sqldata.GetValue("select classname from class where classid=" + this.classid);

        this.classid2 = SafeId(Request["classid2"]);
        if (!string.IsNullOrEmpty(this.classid2))
        {
            this.classname = this.sqldata.GetValue("select classname from class where classid=" + this.classid2);
        }

        this.productid = SafeId(Request["productid"]);

        this.sqldata.GetQuatity("select id from [class] where classid=" + this.classid);

        if (!this.IsPostBack)
        {
            this.ModelParent(this.sqldata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp").Tables[0], 2, Id1, " ");


            // A new product starts with today's date in the server's short date format.
            this.addtime.Value = DateTime.Now.ToShortDateString();

            this.Id1.SelectedValue = this.classid2;

            if (!string.IsNullOrEmpty(this.productid))
            {
                DataRow dr = this.sqldata.GetDataRow("select * from [product] where productid=" + this.productid);
                if (dr != null)
                {
                    this.title.Value = dr["title"].ToString();
                    this.ordernumber.Value = dr["ordernumber"].ToString();
                    this.img1.Value = dr["img1"].ToString();
                    this.img2.Value = dr["img2"].ToString();
                    this.content.Value = dr["content"].ToString();
                    this.content1.Value = dr["content1"].ToString();
                    string flagstr = dr["flag"].ToString();
                    if (flagstr == "1")
                    {
                        this.flag.Checked = true;
                    }
                    string id2 = dr["id2"].ToString();
                    string id3 = dr["id3"].ToString();
                    // id3 is checked after id2, so when both are in the list the deeper class ends
                    // up selected.
                    if (this.Id1.Items.FindByValue(id2) != null)
                    {
                        this.Id1.SelectedValue = id2;
                    }
                    if (this.Id1.Items.FindByValue(id3) != null)
                    {
                        this.Id1.SelectedValue = id3;
                    }
                }
            }
        }

    }
    protected void Btn_Click(object sender, EventArgs e)
    {

        // id1 is always the page's classid; id2 and id3 are worked out from the selected class and
        // the parent stored in its id column.
        string id1_str = this.classid;
        string id2_str = SafeId(this.Id1.SelectedValue);
        string id3_str = "0";

        // Example with classid 2: choosing 7, whose parent is 2, gives id2=7 and id3=0. Choosing
        // 15, whose parent is 7, gives id3=15 and id2 from GetQuatity on 15's parent query.
        // Choosing 2 itself gives id2=0 and id3=0.
        if (id2_str != id1_str)
        {
            if (this.sqldata.GetValue("select id from [class] where classid=" + id2_str) == id1_str)
            {
                id3_str = "0";              
            }
            else
            {
                id3_str = SafeId(this.Id1.SelectedValue);
                id2_str = this.sqldata.GetQuatity("select id from [class] where classid=" + id3_str).ToString();
            }
        }
        else
        {
            id2_str = "0";
        }

        // These values go into DataRow fields rather than SQL text, so no quote doubling is done;
        // the command builder passes them as parameters.
        string title_str = this.title.Value.Trim();
        string ordernumber_str = this.ordernumber.Value.Trim();
        string addtime_str = this.addtime.Value.Trim();
        string img1_str = this.img1.Value.Trim();
        string img2_str = this.img2.Value.Trim();

        string content_str = this.content.Value;
        string content1_str = this.content1.Value;

        string flag_str = "0";        
        if (this.flag.Checked)
        {
            flag_str = "1";
        }

        // An empty productid means a new product is inserted.
        if (string.IsNullOrEmpty(this.productid))
        {

            string mystr = this.sqldata.connstring();
            OleDbConnection myConn = new OleDbConnection(mystr);
            // Fill copies the columns of product into the DataSet even when productid=0 matches no
            // row. The new row is then added to that table, and Update runs the builder's INSERT.
            OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from product where productid=0", myConn);
            DataSet myDataSet = new DataSet();
            myDataSet.Clear();
            // The builder must be attached to this adapter before Update, which takes its INSERT
            // or UPDATE command from it.
            OleDbCommandBuilder myCommandBuilder = new OleDbCommandBuilder(myCommand);

            myCommand.Fill(myDataSet, "product");
            DataRow dr1 = myDataSet.Tables["product"].NewRow();

            dr1["title"] = title_str;
            dr1["img1"] = img1_str;
            dr1["img2"] = img2_str;
            dr1["ordernumber"] = ordernumber_str;
            dr1["addtime"] = addtime_str;
            dr1["content"] = content_str;
            dr1["content1"] = content1_str;
            dr1["flag"] = flag_str;
            dr1["id1"] = id1_str;
            dr1["id2"] = id2_str;
            dr1["id3"] = id3_str;

            myDataSet.Tables["product"].Rows.Add(dr1);
            myCommand.Update(myDataSet, "product");
        }
        else 
        {
            string mystr = this.sqldata.connstring();
            OleDbConnection myConn = new OleDbConnection(mystr);
            // Expects the id to select exactly one row. Its fields are overwritten in place, and
            // Update writes that changed row back.
            OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from product where productid=" + productid, myConn);
            DataSet myDataSet = new DataSet();
            myDataSet.Clear();
            OleDbCommandBuilder myCommandBuilder = new OleDbCommandBuilder(myCommand);

            myCommand.Fill(myDataSet, "product");

            myDataSet.Tables["product"].Rows[0]["title"] = title_str;
            myDataSet.Tables["product"].Rows[0]["img1"] = img1_str;
            myDataSet.Tables["product"].Rows[0]["img2"] = img2_str;
            myDataSet.Tables["product"].Rows[0]["ordernumber"] = ordernumber_str;
            myDataSet.Tables["product"].Rows[0]["addtime"] = addtime_str;
            myDataSet.Tables["product"].Rows[0]["content"] = content_str;
            myDataSet.Tables["product"].Rows[0]["content1"] = content1_str;
            myDataSet.Tables["product"].Rows[0]["flag"] = flag_str;
            myDataSet.Tables["product"].Rows[0]["id1"] = id1_str;
            myDataSet.Tables["product"].Rows[0]["id2"] = id2_str;
            myDataSet.Tables["product"].Rows[0]["id3"] = id3_str;

            myCommand.Update(myDataSet, "product");
         
        }

        this.js.Alert("保存成功");

        // Returns to the product list with the top class in the query string.
        this.js.Redirect("product.aspx?classid=" + this.classid);
    }

    /// <summary>
    /// Recursively adds each class whose id equals parentid, followed by its own subtree. Below the
    /// root each level adds one full-width space, and non-root items get "┣ ".
    /// </summary>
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
    /// Builds option HTML for the whole class tree from root "0", using a new Lucky and one query
    /// that loads every class.
    /// </summary>
    public static string getAllSelectOptions()
    {
        Lucky sqldata = new Lucky();
        System.Data.DataSet classDataSet = sqldata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp");
        string allOpt = getChildSelectOptions(classDataSet, "0", "");
        return allOpt;
    }
    public static string getChildSelectOptions(System.Data.DataSet dataSource, string pId, string flagStr)
    {
        string retstr1 = "";
        string origionstr = "┣ ";
        if (pId == "0")
        {
            origionstr = "";
        }
        if (pId != "0")
        {
            flagStr = flagStr + "　";
        }
        string selstr = "id=" + pId + "";
        string orderby = "ordernumber desc,classid asc";

        DataRow[] rows = dataSource.Tables[0].Select(selstr, orderby);
        for (int ii = 0; ii < rows.Length; ii++)
        {
            retstr1 = retstr1 + "<option value='" + rows[ii]["classid"].ToString() + "'>" + flagStr + origionstr + rows[ii]["classname"].ToString() + "</option>\r\n";
            retstr1 = retstr1 + getChildSelectOptions(dataSource, rows[ii]["classid"].ToString(), flagStr);
        }
        return retstr1;
    }

    /// <summary>
    /// Returns null, empty or int-parsable text unchanged and "0" otherwise; an empty productid
    /// therefore still selects the insert branch.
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
