/*
 * Fills the home page on first load. It sets the title and meta tags from the webinfo row, binds
 * the banner rows from youqing to two repeaters, and takes img1 and content1 from the top wenzhang
 * row with id1 1. It then binds up to eight id1-4 rows to R4 and up to four id1-2 rows to R2.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class _Default : System.Web.UI.Page
{
    protected Repeater Rflash;
    protected Repeater Rflash0;
    protected Repeater R2;
    protected Repeater R4;

	Lucky sqldata  = new Lucky();
	JScript js = new JScript();


    /// <summary>
    /// content1 and img1 are set from the single top id1-1 article and stay null if there is none.
    /// </summary>
    public string content1;
    public string img1;
	protected void Page_Load(object sender, EventArgs e)
	{


        if (!IsPostBack)
        {
            DataRow thedr = sqldata.GetDataRow("select * from webinfo");
            if (thedr != null)
            {
                Page.Title = thedr["name"].ToString();
                HtmlMeta meta1 = new HtmlMeta();
                HtmlMeta meta2 = new HtmlMeta();
                meta1.Name = "keywords";
                meta2.Name = "description";
                meta1.Content = thedr["keywords"].ToString();
                meta2.Content = thedr["description"].ToString();
                this.Page.Header.Controls.Add(meta1);
                this.Page.Header.Controls.Add(meta2);
                
            }

            // One query feeds both banner repeaters. They receive the same DataSet, so they show
            // the same rows in the same order.
            DataSet theds = sqldata.GetDs("select  * from [youqing] where lb='首页banner' order by ordernumber desc,youqingid desc", "temp");
            this.Rflash.DataSource = theds; //将数据绑定到Repeater
            this.Rflash.DataBind();

            this.Rflash0.DataSource = theds; //将数据绑定到Repeater
            this.Rflash0.DataBind();

            // ordernumber descending, then wenzhangid descending, picks one row. Example: rows
            // with ordernumber 5 and 9 give the 9 row.
            thedr = sqldata.GetDataRow("select top 1 * from [wenzhang] where id1=1 order by ordernumber desc,wenzhangid desc");
            if (thedr != null)
            {
                img1 = thedr["img1"].ToString();
                content1 = thedr["content1"].ToString();
            }
            // Rflash and Rflash0 have already run DataBind, so emptying this DataSet happens after
            // their items were built. The variable is then pointed at a fresh result.
            theds.Clear();
            theds = sqldata.GetDs("select top 8 * from [wenzhang] where id1=4 order by ordernumber desc,wenzhangid desc", "temp");
            R4.DataSource = theds;
            R4.DataBind();

            theds.Clear();
            // Same ordering as above, limited to four rows of id1 2 for R2.
            theds = sqldata.GetDs("select top 4 * from [wenzhang] where id1=2 order by ordernumber desc,wenzhangid desc", "temp");
            R2.DataSource = theds;
            R2.DataBind();
        }

	}
}
