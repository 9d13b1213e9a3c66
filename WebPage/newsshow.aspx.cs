/*
 * Shows a single article chosen by the query-string id. On first load it binds the section-4 class
 * rows to R1, reads the article's title, content, formatted date and view count, looks up its
 * class name through id2, and then increments the stored view count. It sets the title and meta
 * tags from webinfo. It also finds the nearest lower and higher wenzhangid in section 4 to fill
 * the two neighbour links.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class newsshow : System.Web.UI.Page
{
	protected Repeater R1;
	
	Lucky sqldata  = new Lucky();

	JScript js = new JScript();
	public string content;
	public string title;
	public string classname;
	/// <summary>
	/// This stays "0" unless an article is found, in which case it takes that article's id2.
	/// </summary>
	public string id = "0";
	public string url;
	public string dj;
	public string addtime;
	public string img1;
    /// <summary>
    /// This placeholder text stays when there is no neighbouring article on that side.
    /// </summary>
    public string t1 = "暂无";
    public string t2 = "暂无";
    public string href1;
    public string href2;
    public string img;	

	
	
	protected void Page_Load(object sender, EventArgs e)
	{
		// The article id is kept locally and reused in the update and both neighbour queries.
		string wenzhangid = sqldata.Zero(Request["id"] );
		if(!IsPostBack)
        {
               DataSet theds = sqldata .GetDs ("select * from [class] where id=4 order by ordernumber desc,classid desc","temp");
               R1.DataSource = theds;
               R1.DataBind();
               DataRow thedr = sqldata.GetDataRow("select * from [wenzhang] where wenzhangid=" + wenzhangid);
               if (thedr != null)
               {
                   title = thedr["title"].ToString();
                   content = thedr["content"].ToString();
                   // addtime must be a parseable date, otherwise Convert.ToDateTime throws.
                   // Example: 2020-3-5 14:00 becomes 2020-03-05.
                   addtime  = Convert.ToDateTime( thedr["addtime"].ToString()).ToString ("yyyy-MM-dd");
                   dj =thedr["dj"].ToString();
                   Page.Title = title ;
                   id = thedr["id2"].ToString();
                   classname = sqldata.GetValue("select classname from [class] where classid="+id);
                   // The increment runs after dj was read, so the page shows the count before this
                   // view. Example: a stored 10 displays 10 and becomes 11.
                   sqldata.AddData("update wenzhang set dj=dj+1 where wenzhangid=" + wenzhangid);
                   
               }
              thedr = sqldata.GetDataRow("select * from webinfo");
               if (thedr != null)
               {
                   // If the article was not found, title is null and the page title becomes "-"
                   // plus the site name.
                   Page.Title = title + "-" + thedr["name"].ToString();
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
                // This is the smallest higher wenzhangid in section 4. Example: current 15 with
                // rows 12, 17 and 20 gives 17 for t1 and href1.
                thedr = sqldata.GetDataRow("select top 1 * from [wenzhang] where wenzhangid>" + wenzhangid + " and id1=4 order by wenzhangid asc");
                if (thedr != null)
                {
                    t1 = thedr["title"].ToString();
                    href1 = "news-" + thedr["wenzhangid"].ToString() + ".aspx";
                }
                else
                {
                    // A "javascript:;" link is used when nothing is higher; t1 keeps its
                    // placeholder.
                    href1 = "javascript:;";
                }
                // This is the largest lower wenzhangid in section 4; in the example above it is
                // 12, which fills t2 and href2.
                thedr = sqldata.GetDataRow("select top 1 * from [wenzhang] where wenzhangid<" + wenzhangid + " and id1=4 order by wenzhangid desc");
                if (thedr != null)
                {
                    t2 = thedr["title"].ToString();
                    href2 = "news-" + thedr["wenzhangid"].ToString() + ".aspx";
                }
                else
                {
                    href2 = "javascript:;";
                }
        }

	}
}
