/*
 * Adds or edits one wenzhang row. Page_Load turns classid (default 0) and the optional classid2
 * into a heading name, and fills the Id1 drop-down with classid and the category tree beneath it
 * through ModelParent. On first load with a wenzhangid it copies that row into the form. Btn_Click
 * derives the id1, id2 and id3 category columns from classid and the chosen Id1 entry, then
 * inserts a new row or updates the existing one through a data adapter and command builder.
 * getAllSelectOptions and getChildSelectOptions walk the same tree but return HTML option markup.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_wenzhangE : System.Web.UI.Page
{
    Lucky OleDbdata = new Lucky();//定义数据库服务类
    JScript js = new JScript();//定义JS服务类

    public string wenzhangid = "";
    public string classid;
    public string classid2;
    public string classname;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }

        // The client CheckForm result decides whether the postback happens at all.
        Btn.Attributes.Add("onclick", "javascript:return CheckForm();");
        classid = Request["classid"];
        if (string.IsNullOrEmpty(classid))
        {
            classid = "0";
        }
        classname = OleDbdata.GetValue("select classname from class where classid=" + int.Parse(classid));


        classid2 = Request["classid2"];
        if (!string.IsNullOrEmpty(classid2))
        {
            classname = OleDbdata.GetValue("select classname from class where classid=" + int.Parse(classid2));
        }

        wenzhangid = Request["wenzhangid"];

        OleDbdata.GetQuatity("select id from [class] where classid=" + int.Parse(classid));

        if (!IsPostBack)
        {
            // The first entry carries classid as its value, while its text is the heading name,
            // which comes from classid2 when one is given.
            this.Id1.Items.Add(new ListItem(classname, classid));
            ModelParent(OleDbdata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp").Tables[0], int.Parse(classid), Id1, " ");


            addtime.Value = DateTime.Now.ToShortDateString();

            // Preselects the classid2 entry; when editing, the stored id2 or id3 below may replace
            // it.
            Id1.SelectedValue = classid2;

            if (!string.IsNullOrEmpty(wenzhangid))
            {
                DataRow dr = OleDbdata.GetDataRow("select * from [wenzhang] where wenzhangid=" + int.Parse(wenzhangid));
                if (dr != null)
                {
                    title.Value = dr["title"].ToString();
                    title1.Value = dr["title1"].ToString();
                    ordernumber.Value = dr["ordernumber"].ToString();
                    // Reformatting through DateTime drops the time part, matching the
                    // ToShortDateString default set above.
                    addtime.Value = Convert.ToDateTime(dr["addtime"].ToString()).ToShortDateString();
                    img1.Value = dr["img1"].ToString();
                    img2.Value = dr["img2"].ToString();

                    if (!string.IsNullOrEmpty(dr["img1"].ToString()))
                    {
                        pic.Src = "../" + dr["img1"].ToString();
                    }
                    if (!string.IsNullOrEmpty(dr["img2"].ToString()))
                    {
                        pic2.Src = "../" + dr["img2"].ToString();
                    }

                    content.Value = dr["content"].ToString();
                    content1.Value = dr["content1"].ToString();
                    dj.Value = dr["dj"].ToString();
                    string flagstr = dr["flag"].ToString();

                    string id2 = dr["id2"].ToString();
                    string id3 = dr["id3"].ToString();
                    if (flagstr == "1")
                    {
                        flag.Checked = true;

                    }
                    // id3 is tried after id2, so a stored third level wins over the second; a
                    // value not in the list leaves the selection as it was.
                    if (Id1.Items.FindByValue(id2) != null)
                    {
                        Id1.SelectedValue = id2;
                    }
                    if (Id1.Items.FindByValue(id3) != null)
                    {
                        Id1.SelectedValue = id3;

                    }
                    title9.Value = dr["title9"].ToString();
                    keywords.Value = dr["keywords"].ToString();
                    description.Value = dr["description"].ToString();
                }
            }
        }
    }


    protected void Btn_Click(object sender, EventArgs e)
    {
        string id1 = classid;

        string id2 = Id1.SelectedValue;
        string id3 = "0";
        string dj = this.dj.Value.Trim();
        // Example with classid 5, child 8 (id 5) and grandchild 12 (id 8). Choosing 5 stores id2 0
        // and id3 0. Choosing 8 finds parent 5 equal to id1 and stores id2 8 and id3 0. Choosing
        // 12 finds parent 8, so id3 becomes 12 and id2 is taken from GetQuatity on 12's parent
        // query.
        if (id2 != id1)
        {
            if (OleDbdata.GetValue("select id from [class] where classid=" + id2) == id1)
            {
                id3 = "0";
            }
            else
            {
                id3 = Id1.SelectedValue;
                id2 = OleDbdata.GetQuatity("select id from [class] where classid=" + id3).ToString();
            }

        }
        else
        {
            id2 = "0";
        }

        string title11 = title.Value.Trim();
        string title12 = title1.Value.Trim();
        string ordernumber11 = ordernumber.Value.Trim();
        string addtime11 = addtime.Value.Trim();

        string img111 = img1.Value.Trim();
        string img211 = img2.Value.Trim();

        string flag11 = "0";
        if (flag.Checked)
        {
            flag11 = "1";
        }

        // The two content fields are not trimmed, so their leading and trailing whitespace is
        // saved as typed.
        string content11 = content.Value;
        string content12 = content1.Value;

        string title91 = title9.Value.Trim();
        string keywords1 = keywords.Value.Trim();
        string description1 = description.Value.Trim();

        if (string.IsNullOrEmpty(title91))
        {
            title91 = title11;
        }
        if (string.IsNullOrEmpty(wenzhangid))
        {
            #region add
            string strOleDBConn = OleDbdata.connstring();
            OleDbConnection myAccessConn1 = new OleDbConnection(strOleDBConn);
            // Filling with wenzhangid=0 gives the table its columns so that NewRow matches the
            // schema. Update then sends only the added row as an INSERT, because filled rows stay
            // unchanged.
            OleDbDataAdapter ocmd = new OleDbDataAdapter("select * from wenzhang where wenzhangid=0", myAccessConn1);
            DataSet ds = new DataSet();
            ds.Clear();
            OleDbCommandBuilder ocb = new OleDbCommandBuilder(ocmd);
            ocmd.Fill(ds, "wenzhang");
            DataRow dr;
            dr = ds.Tables["wenzhang"].NewRow();
            dr["title"] = title11;
            dr["title1"] = title12;
            dr["img1"] = img111;
            dr["img2"] = img211;
            // Text is assigned to each column as it is; for a non-text column the value is
            // converted, and text that cannot be converted throws here.
            dr["ordernumber"] = ordernumber11;
            dr["addtime"] = addtime11;
            dr["content"] = content11;
            dr["content1"] = content12;
            dr["flag"] = flag11;
            dr["id1"] = id1;
            dr["id2"] = id2;
            dr["id3"] = id3;
            dr["dj"] = dj;
            dr["title9"] = title91;
            dr["keywords"] = keywords1;
            dr["description"] = description1;

            ds.Tables["wenzhang"].Rows.Add(dr);
            ocmd.Update(ds, "wenzhang");
            #endregion
        }
        else
        {
            #region edit
            string strOleDBConn = OleDbdata.connstring();
            OleDbConnection myAccessConn1 = new OleDbConnection(strOleDBConn);
            // Update needs Fill to have returned the row; a wenzhangid with no match makes Rows[0]
            // throw.
            OleDbDataAdapter ocmd = new OleDbDataAdapter("select * from wenzhang where wenzhangid=" + int.Parse(wenzhangid), myAccessConn1);
            DataSet ds = new DataSet();
            ds.Clear();
            OleDbCommandBuilder ocb = new OleDbCommandBuilder(ocmd);
            ocmd.Fill(ds, "wenzhang");

            ds.Tables["wenzhang"].Rows[0]["title"] = title11;
            ds.Tables["wenzhang"].Rows[0]["title1"] = title12;
            ds.Tables["wenzhang"].Rows[0]["img1"] = img111;
            ds.Tables["wenzhang"].Rows[0]["img2"] = img211;
            ds.Tables["wenzhang"].Rows[0]["ordernumber"] = ordernumber11;
            ds.Tables["wenzhang"].Rows[0]["addtime"] = addtime11;
            ds.Tables["wenzhang"].Rows[0]["content"] = content11;
            ds.Tables["wenzhang"].Rows[0]["content1"] = content12;
            ds.Tables["wenzhang"].Rows[0]["flag"] = flag11;
            ds.Tables["wenzhang"].Rows[0]["id1"] = id1;
            ds.Tables["wenzhang"].Rows[0]["id2"] = id2;
            ds.Tables["wenzhang"].Rows[0]["id3"] = id3;
            ds.Tables["wenzhang"].Rows[0]["dj"] = dj;
            ds.Tables["wenzhang"].Rows[0]["title9"] = title91;
            ds.Tables["wenzhang"].Rows[0]["keywords"] = keywords1;
            ds.Tables["wenzhang"].Rows[0]["description"] = description1;

            ocmd.Update(ds, "wenzhang");
            #endregion
        }
        js.Alert("保存成功");
        js.Redirect("wenzhang.aspx?classid=" + classid);

    }

    //目录循环
    private void ModelParent(DataTable dt, int parentid, DropDownList ddl, string flagstr)
    {
        string sqlWhere;
        string objStr = "┣ ";
        if (parentid == 0)
            objStr = "";
        if (parentid != 0)
            flagstr = flagstr + "　";

        sqlWhere = string.Format("id={0}", parentid);
        DataRow[] RowParent = dt.Select(sqlWhere, "ordernumber desc,classid asc");

        foreach (DataRow dr in RowParent)
        {
            ListItem rootNode = new ListItem();
            rootNode.Text = flagstr + objStr + dr["classname"].ToString();

            rootNode.Value = dr["classid"].ToString();
            // The child's classid becomes the parentid of the recursive call, which adds its
            // descendants right after it.
            int pid = Convert.ToInt32(rootNode.Value);
            ddl.Items.Add(rootNode);
            ModelParent(dt, pid, ddl, flagstr);
        }
    }


    /// <summary>
    /// 栏目联动
    /// </summary>
    /// <returns>返回以路径表示的选项集</returns>
    public static string getAllSelectOptions()
    {
        // Builds the whole tree from the root, reading the class table with its own Lucky instance
        // because the method is static.
        Lucky OleDbdata = new Lucky();//定义数据库服务类
        DataSet classDataSet = OleDbdata.GetDs("select * from [class] order by ordernumber desc, classid asc", "temp");
        string strCategoryOptions = getChildSelectOptions(classDataSet, "0", "");
        return strCategoryOptions;
    }
    public static string getChildSelectOptions(DataSet dataSource, string pId, string flagStr)
    {
        string strCategoryOptions = "";
        string objStr = "┣ ";
        if (pId == "0")
        {
            objStr = "";
        }
        if (pId != "0")
        {
            flagStr = flagStr + "　";
        }
        // DataTable.Select filters the rows in memory, so the recursion reads the database only
        // once, in getAllSelectOptions.
        string strWhere = "id=" + pId + "";
        string orderstring = "ordernumber desc,classid asc";
        DataRow[] rows = dataSource.Tables[0].Select(strWhere, orderstring);

        for (int i = 0; i < rows.Length; i++)
        {
            strCategoryOptions = strCategoryOptions + "<option value='" + rows[i]["classid"].ToString() + "'>" + flagStr + objStr + rows[i]["classname"].ToString() + "</option>\r\n";
            strCategoryOptions += getChildSelectOptions(dataSource, rows[i]["classid"].ToString(), flagStr);
        }
        return strCategoryOptions;
    }

}
