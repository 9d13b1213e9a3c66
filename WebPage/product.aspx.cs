/*
 * Lists products five per page on first load. The default is every wenzhang row with id1 2,
 * narrowed by class id (id2 column) or subclass id2 (id3 column), or replaced by a title search on
 * kw. Page_Load resolves the class name, binds the section-2 class rows to R1, and sets the title
 * and meta tags from webinfo before BindGrid runs. BindGrid chooses the query and the pager URL
 * prefix. R1_ItemDataBound fills each R1 item's nested repeater with its child classes, and trim
 * is a text helper.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class product : System.Web.UI.Page
{
	protected Repeater R1;
	protected Repeater RepeaterN;
	protected HtmlGenericControl PageSpan;
	
	Lucky sqldata  = new Lucky();
	JScript js = new JScript();
	public string content;
	public string title;
	/// <summary>
	/// This is the default heading. A class id, a subclass id or a search replaces it.
	/// </summary>
	public string classname="全部产品";
	public string id;
    public string id2;
	public string ing1;
	public string url;
	public string dj;
	public string addtime;
	public string img1;
    private int pageIndex = 1;
    /// <summary>
    /// Five rows per page; the -1 counts are filled by ExecutePager.
    /// </summary>
    private int pageSize = 5;
    private int pageCount = -1;
    private int recordCount = -1;
    	private AdoPager mm_Pager;
	/// <summary>
	/// The pager is built lazily on first use and kept for the request.
	/// </summary>
	protected AdoPager m_Pager
	{
		get
		{
			if( mm_Pager == null)
			{
				mm_Pager = new AdoPager();
			}
			return mm_Pager;
		}
		
	}
	public static int pageMax;
	private string pageurl;
    
    
    
    protected void Page_Load(object sender, EventArgs e)
	{
		id = sqldata.Zero(Request["id"] );
        id2 = sqldata.Zero(Request["id2"]);
				if(!IsPostBack)
                {  
                    if (id != "0")
                    {
                        classname = sqldata.GetValue("select classname from [class] where classid="+id);
                    }
                    // id2 is checked after id, so when both are present the subclass name wins.
                    if (id2 != "0")
                    {
                        classname = sqldata.GetValue("select classname from [class] where classid=" + id2);
                    }

                    DataSet theds = sqldata.GetDs("select * from [class] where id=2 order by ordernumber desc,classid desc", "temp");
                    R1.DataSource = theds;
                    R1.DataBind();
                    // Page.Title is fixed here, before BindGrid runs, so a search heading set
                    // later does not reach it.
                    Page.Title = classname;
                    DataRow thedr = sqldata.GetDataRow("select * from webinfo");
                    if (thedr != null)
                    {
                        Page.Title = classname  + "-" + thedr["name"].ToString();
                        HtmlMeta meta1 = new HtmlMeta();
                        HtmlMeta meta2 = new HtmlMeta();
                        meta1.Name = "keywords";
                        meta2.Name = "description";
                        meta1.Content = thedr["keywords"].ToString();
                        meta2.Content = thedr["description"].ToString();

                        Literal l1 = new Literal();
                        l1.Text = "\r\n";
                            this.Page.Header.Controls.Add(l1);
                            this.Page.Header.Controls.Add(meta1);
                            Literal l2 = new Literal();
                            l2.Text = "\r\n";
                            this.Page.Header.Controls.Add(l2);
                            this.Page.Header.Controls.Add(meta2);
                        
                    }

                                        
                    pageurl = "product";
	                 string pageno = Request["pageno"];
	                 if (!string.IsNullOrEmpty(pageno))
	                 {
		                  try
		                  {
			               // Non-numeric pageno throws and is ignored, leaving 1. Results below 1
			               // are clamped to 1.
			               pageIndex = Convert.ToInt32(pageno);
		                  }
		                  catch
		                  {
		                  }

		                  if (pageIndex < 1)
		                  {
			                 pageIndex = 1;
		                  }
	                 }

	                 BindGrid();
                         
                }

	}




    private void BindGrid()
	{
		
		string strsql = "select * from wenzhang where id1=2";
       
		string sqllop = "";
           if (id != "0")
           {
               // The query-string form is overwritten on the next line, so pageurl ends up as
               // "product" + id + "-". Example: id 3 gives "product3-".
               pageurl = "product.aspx?id=" + id + "&";
               strsql = "select * from wenzhang where id2=" + id;
               pageurl = "product" + id + "-";
           }
           if (id2 != "0")
           {
               // Likewise only the last assignment stands. Example: id 3 and id2 7 give
               // "product3-7-" and list rows with id3 7.
               pageurl = "product.aspx?id=" + id + "&id2="+id2+"&";
               strsql = "select * from wenzhang where id3=" + id2;
               pageurl = "product" + id + "-" + id2 + "-";                     
           }
           string keyword = Request["kw"];
           // A keyword overrides both class filters. Single quotes are stripped, and the title
           // match stays inside id1 2. id is reset to "0" and the heading becomes the search
           // caption.
           if (!string.IsNullOrEmpty(keyword))
           {
               keyword = keyword.Replace("'", "").Trim();
               pageurl = "product.aspx?kw=" +keyword+ "&";
               strsql = "select * from wenzhang where id1=2 and title like '%" +keyword+ "%'";
               id = "0";
               classname = "搜索“" + keyword + "”结果";
           }

		// Rows are ordered by ordernumber, then wenzhangid, both descending, with wenzhangid as
		// the key column.
		DataTable dt = m_Pager.ExecutePager( pageIndex, pageSize, sqllop, strsql, "", "ordernumber desc,wenzhangid desc", out pageCount, out recordCount, "wenzhangid");
	  	
		RepeaterN.DataSource = dt;
		RepeaterN.DataBind();
		PageSpan.InnerHtml = sqldata.PageCute(pageCount, recordCount, pageIndex, pageurl,5 ,pageSize);

 	}



    /// <summary>
    /// The string goes through sqldata.HTMLfilter, "&amp;nbsp;" is removed, and the result is cut
    /// to len characters. Example: "abcdefg" with len 5 gives "abcde"; shorter strings are returned
    /// whole.
    /// </summary>
    public string trim(string str, int len)
    {
        str= sqldata.HTMLfilter(str);
        str=str.Replace("&nbsp;", "");
        if (str.Length > len)
        {

            str = str.Substring(0, len);
           
        }
        return str;
    }

    /// <summary>
    /// Only item and alternating-item rows carry data, so headers and footers are skipped. Each
    /// item's inner Repeater2 is bound to the class rows whose id equals that item's classid, with
    /// one query per item.
    /// </summary>
    protected void R1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Repeater r = (Repeater)e.Item.FindControl("Repeater2");
            DataRowView view = (DataRowView)e.Item.DataItem;
            string id = view["classid"].ToString();
            string sql = "select * from [class] where id="+id+" order by ordernumber desc,classid desc";
            DataSet ds = sqldata.GetDs(sql, "temp");
            r.DataSource=ds;
            r.DataBind();
        }
    }
}
