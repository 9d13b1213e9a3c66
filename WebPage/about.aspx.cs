/*
 * Builds a content page on first load from a class id in the query string, falling back to the
 * top-ordered class whose id column is 1. It then reads that class's name, binds every class row
 * with id 1 to R1, and takes title and content from the wenzhang row linked by id2. Finally the
 * webinfo row sets the browser title and adds keyword and description meta tags to the head.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class about : System.Web.UI.Page
{
	protected Repeater R1;
	
	Lucky sqldata  = new Lucky();
	JScript js = new JScript();
	public string content;
	public string title;
	public string classname;
	public string id;
	public string url;
	public string dj;
	public string addtime;
	public string img1;
	
	protected void Page_Load(object sender, EventArgs e)
	{
		id = sqldata.Zero(Request["id"] );
		if(!IsPostBack)
        {
            if (id == "0")
            {
                // When the request gives no usable id, the first classid under id 1 becomes the
                // page's class; ordering is ordernumber descending, then classid descending.
                id = sqldata.GetValue("select classid from [class] where id=1 order by ordernumber desc,classid desc");
            }
            classname = sqldata.GetValue("select classname from [class] where classid=" + id);
               DataSet theds = sqldata.GetDs("select * from [class] where id=1 order by ordernumber desc,classid desc", "temp");
               R1.DataSource = theds;
               R1.DataBind();

               // If no wenzhang row has this id2, title and content stay null.
               DataRow thedr = sqldata.GetDataRow("select * from [wenzhang] where id2=" + id);
               if (thedr != null)
               {
                   title = thedr["title"].ToString();
                   content = thedr["content"].ToString();
                   Page.Title = title;
               }
              // This replaces the title set above. With no article row, title is null and the
              // result is "-" followed by the site name.
              thedr = sqldata.GetDataRow("select * from webinfo");
               if (thedr != null)
               {
                   Page.Title = title + "-" + thedr["name"].ToString();
                  HtmlMeta meta1 = new HtmlMeta();
                  HtmlMeta meta2 = new HtmlMeta();
                  meta1.Name = "keywords";
                  meta2.Name = "description";
                  meta1.Content = thedr["keywords"].ToString();
                  meta2.Content = thedr["description"].ToString();
                  Literal l1 = new Literal();
                  // Each meta tag is preceded by a newline literal, so the two tags land on
                  // separate lines in the rendered head.
                  l1.Text = "\r\n";
            this.Page.Header.Controls.Add(l1);
            this.Page.Header.Controls.Add(meta1);
                  Literal l2 = new Literal();
                  l2.Text = "\r\n";
                this.Page.Header.Controls.Add(l2);
            this.Page.Header.Controls.Add(meta2);
               }
        }

	}
}
