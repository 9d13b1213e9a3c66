/*
 * Serves two kinds of request. When action is "add", it saves the posted contact fields as a new
 * feedback row, tries to mail them using the SMTP settings stored in webinfo, writes "ok" and ends
 * the response. Otherwise, on first load, it reads pageno and lists feedback rows with flag 1,
 * five per page, through the lazily created AdoPager. It renders pager links only when there is
 * more than one page.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class feedback : System.Web.UI.Page
{
	protected Repeater RepeaterN;
	protected HtmlGenericControl PageSpan;
	
	Lucky sqldata  = new Lucky();
	JScript js = new JScript();
	private int pageIndex = 1;
    /// <summary>
    /// Five rows per page. pageCount and recordCount start at -1 and are filled by the pager call
    /// in BindGrid.
    /// </summary>
    private int pageSize = 5;
    private int pageCount = -1;
    private int recordCount = -1;
    	private AdoPager mm_Pager;
	/// <summary>
	/// The pager is created on first access and reused for the rest of the request.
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
		if (Request["action"]=="add")
		{
			// All five form fields must be present, because Trim is called directly on each raw
			// request value.
			string tel =Request["tel"].Trim();
			string name =Request["lxr"].Trim();
			string email =Request["email"].Trim();
			string company =Request["company"].Trim();
			string content =Request["content"].Trim();
            // Every "<" in the message becomes "&lt" before it is stored and before it goes into
            // the mail body.
            content = content.Replace("<", "&lt");

			string strConn = sqldata.connstring();
			OleDbConnection conn = new OleDbConnection(strConn);
			// This select supplies the feedback table's columns so NewRow has the right schema.
			// OleDbCommandBuilder derives the insert that Update uses from it.
			OleDbDataAdapter adapter = new OleDbDataAdapter("select * from feedback where feedbackid=0", conn);

			DataSet ds = new DataSet();
			ds.Clear();
			OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
			adapter.Fill(ds, "feedback");
			DataRow dr = ds.Tables["feedback"].NewRow();
			dr["lxr"] = name;
			dr["email"] = email;
			dr["tel"] = tel;
			dr["company"] = company;
			dr["content"] = content;
            dr["addtime"] = DateTime.Now.ToString();

			ds.Tables["feedback"].Rows.Add(dr);
			// The added row is written as an insert. Any failure here is not caught and stops the
			// request before "ok" is written.
			adapter.Update(ds, "feedback");

			//邮箱联系信息
			try
			{
				// The empty catch below covers reading the settings and sending the mail. A mail
				// failure leaves the saved row in place and still returns "ok".
				string smtp = "";
				string username = "";
				string pwd = "";
				string email9 = "";

				string subject = "网站有新留言 " + name;
				string body="";



				// Without a webinfo row, the server, credentials and recipient all stay empty
				// strings.
				DataRow theDr = sqldata.GetDataRow("select * from webinfo");
				if (theDr != null)
				{
					smtp = theDr["smtp"].ToString();
					username = theDr["username"].ToString();
					pwd = theDr["pwd"].ToString();
					email9 = theDr["email9"].ToString();
				}
				body = "<strong>联系人：</strong>" + name;
				body = body + "<br><br><strong>邮箱：</strong>" + email;
				body = body + "<br><br><strong>电话：</strong>" + tel;
				body = body + "<br><br><strong>公司：</strong>" + company;
				body = body + "<br><br><strong>内容：</strong>" + content;

                sqldata.SendMail(body, email9, subject, smtp, username, pwd);

			}
			catch
			{

			}
            // Response.End stops the page here, so an add request never reaches the listing code
            // below.
            Response.Write("ok");
			Response.End();
			
			
		}
        if (!IsPostBack)
        {
            pageurl = "feedback";
            // Example: "7" gives page 7, "-3" parses and is then raised to 1, and "abc" throws, is
            // ignored and leaves the default 1.
            string pageno = Request["pageno"];
            if (!string.IsNullOrEmpty(pageno))
            {
                try
                {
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
        string strsql = "select * from feedback where flag=1";
        string sqllop = "";

        // Only the flag-1 rows are paged, newest feedbackid first. pageCount and recordCount come
        // back through out parameters and drive the pager below.
        DataTable dt = m_Pager.ExecutePager(pageIndex, pageSize, sqllop, strsql, "", "feedbackid desc", out pageCount, out recordCount, "feedbackid");

        RepeaterN.DataSource = dt;
        RepeaterN.DataBind();
        // With one page or none, the pager span is hidden instead of filled.
        if (pageCount > 1)
        {
            PageSpan.InnerHtml = sqldata.PageCute(pageCount, recordCount, pageIndex, pageurl, 5, pageSize);
        }
        else
        {
            PageSpan.Visible = false;
        }



    }

}
