/*
 * Lists wenzhang rows for a category, ten per page, with deletion and a title search. Page_Load
 * handles an action=del link first, then resolves classid (default 0) and the optional classid2
 * and sets classname. On first load it reads pageno and calls BindGrid, which builds the SQL and
 * pageurl, fetches one page through AdoPager and writes the pager links into PageSpan.
 * Btndel_Click deletes the checked ids, and Btns_Click reloads the page with the search box as kw.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class admin_wenzhang : System.Web.UI.Page
{
    Lucky sqldata = new Lucky();
    JScript js = new JScript();
    private int pageIndex = 1;
    private int pageSize = 10;
    private int pageCount = -1;
    private int recordCount = -1;
    private AdoPager mm_Pager;
    public string title;
    public string classid;
    public string classid2;
    public string content;
    public static int pageMax;
    public string classname;

    /// <summary>
    /// Created on first use, then reused for the rest of the request.
    /// </summary>
    protected AdoPager m_Pager
    {
        get
        {
            if (mm_Pager == null)
            {
                mm_Pager = new AdoPager();
            }
            return mm_Pager;
        }
    }
    #region 页面载入
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            // int.Parse keeps the id numeric and throws on any other text; the redirect ends the
            // request, so no listing is built.
            sqldata.AddData("delete from [wenzhang] where wenzhangid=" + int.Parse(Request["wenzhangid"]));
            Response.Redirect("wenzhang.aspx?classid=" + Request["classid"]);
            Response.End();
        }
        classid = Request["classid"];
        if (string.IsNullOrEmpty(classid))
        {
            classid = "0";
        }

        classid2 = Request["classid2"];


        Btndel.Attributes.Add("onclick", "javascript:return confirm('确定删除吗?');");

        if (!IsPostBack)
        {
            classname = sqldata.GetValue("select classname from class where classid=" + int.Parse(classid));
            if (!string.IsNullOrEmpty(classid2))
            {
                classname = sqldata.GetValue("select classname from class where classid=" + int.Parse(classid2));

            }

            pageurl = "wenzhang.aspx?classid=" + classid + "&classid2=" + classid2 + "&";

            string pageno = Request["pageno"];
            if (!string.IsNullOrEmpty(pageno))
            {
                try
                {
                    // Non-numeric text is ignored and keeps page 1, and zero or negative numbers
                    // are raised to 1, so pageno=-3 shows page 1.
                    pageIndex = Convert.ToInt32(pageno);
                }
                catch { }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
            }
            this.BindGrid();
        }
    }
    private string pageurl;

    private void BindGrid()
    {
        string strsql = "select * from wenzhang ";
        string sqlCountText = "";

        if (!string.IsNullOrEmpty(classid))
        {
            // Page_Load defaults classid to 0, so this filter always replaces the unfiltered
            // query; a non-empty classid2 then switches it to id2.
            strsql = "select * from wenzhang where id1=" + int.Parse(classid);

        }
        if (!string.IsNullOrEmpty(classid2))
        {
            strsql = "select * from wenzhang where id2=" + int.Parse(classid2);

        }

        string kw = Request["kw"];
        if (!string.IsNullOrEmpty(kw))
        {
            // pageurl ends in & so a further parameter such as pageno can follow, and adding kw
            // here keeps the search when paging.
            pageurl = "wenzhang.aspx?classid=" + classid + "&classid2=" + classid2 + "&kw=" + kw + "&";
            // The and clause relies on the where clause set above; doubling single quotes keeps
            // the keyword inside the SQL literal.
            strsql = strsql + " and title like '%" + kw.Replace("'", "''") + "%'";

        }
        // The order string and the key column wenzhangid go to AdoPager, which returns the rows
        // for pageIndex and sets pageCount and recordCount through the out parameters.
        DataTable dt = m_Pager.ExecutePager(pageIndex, pageSize, sqlCountText, strsql, "", "ordernumber desc,wenzhangid desc", out pageCount, out recordCount, "wenzhangid");
        RepeaterN.DataSource = dt;
        RepeaterN.DataBind();
        PageSpan.InnerHtml = sqldata.PageCute2(pageCount, recordCount, pageIndex, pageurl, 6, pageSize);
    }

    #endregion


    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

        switch (e.Item.ItemType)
        {
            case ListItemType.Item:
                break;
        }
    }

    public string class_name(string id)
    {
        return sqldata.GetValue("select classname from class where classid=" + id);
    }
    protected void Btndel_Click(object sender, EventArgs e)
    {
        string idList = Request["id"];
        if (!string.IsNullOrEmpty(idList))
        {
            string[] ids = idList.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                // Each entry is parsed back to an integer, so the IN list holds only numbers: "3,
                // 7" becomes "3,7". A non-numeric entry throws before any delete.
                ids[i] = int.Parse(ids[i].Trim()).ToString();
            }
            idList = string.Join(",", ids);
            sqldata.AddData("delete from wenzhang where wenzhangid in(" + idList + ")");

        }

        Response.Redirect("wenzhang.aspx?classid=" + Request["classid"]);
    }

    #region 搜索
    //搜索
    protected void Btns_Click(object sender, EventArgs e)
    {
        Response.Redirect("wenzhang.aspx?classid=" + classid + "&classid2=" + classid2 + "&kw=" + kw.Value);
    }
    #endregion
}
