/*
 * Lets a logged-in admin view one feedback entry, chosen by the feedbackid query value, and save a
 * reply and a flag for it. On first load, Page_Load copies the row into public fields, the reply
 * box and the checkbox. On submit, Btn_Click re-reads the same row through a data adapter, writes
 * rcontent and flag, and saves them with Update before alerting and redirecting to the list page.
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

public partial class admin_feedbackE : System.Web.UI.Page
{
    Lucky OleDbdata = new Lucky();
    JScript js = new JScript();
    /// <summary>
    /// These fields are filled only on the first, non-postback load; on a postback they stay null
    /// because each request gets a new page instance.
    /// </summary>
    public string lxr;
    public string tel;
    public string email;
    public string content;
    public string recontent;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so nothing below runs for a user
        // who is not logged in.
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        Btn.Attributes.Add("onclick", "javascript:return CheckForm();");
        if (!IsPostBack)
        {
            int id;
            // A missing or non-numeric feedbackid leaves id at 0, and that value is used in the
            // query.
            int.TryParse(Request["feedbackid"], out id);
            DataRow row = OleDbdata.GetDataRow("select * from [feedback] where feedbackid=" + id);
            if (row!=null)
            {
                lxr=row["lxr"].ToString();
                tel=row["tel"].ToString();
                email=row["email"].ToString();
                content = row["content"].ToString();
                Rcontent.Value = row["rcontent"].ToString();
                string flagValue = row["flag"].ToString();
                if (flagValue == "1")
                {
                    flag.Checked = true;
                }
            }
        }
    } 
    protected void Btn_Click(object sender, EventArgs e)
    {
     string Rcontent1=Rcontent.Value.Trim();
     int flags = 0;
     if (flag.Checked)
     {
         flags = 1;
     }
     #region 保存
     int feedbackid;
     int.TryParse(Request["feedbackid"], out feedbackid);
     string connectstring=OleDbdata.connstring(); //连接字符
     OleDbConnection myconnect=new OleDbConnection(connectstring); //实例化连接对象
     OleDbDataAdapter OleDadapter = new OleDbDataAdapter("select * from feedback where feedbackid="+feedbackid, myconnect);
     DataSet DataSet=new DataSet();
     DataSet.Clear();
     // Builder is not read again, but creating it attaches it to the adapter so Update can
     // generate the UPDATE statement from the select.
     OleDbCommandBuilder Builder=new OleDbCommandBuilder(OleDadapter); //得到执行后信息
     OleDadapter.Fill(DataSet, "feedback");
     DataSet.Tables["feedback"].Rows[0]["rcontent"] = Rcontent1;
     DataSet.Tables["feedback"].Rows[0]["flag"] = flags;
     OleDadapter.Update(DataSet, "feedback");
     js.Alert("保存成功");
     js.Redirect("feedback.aspx");
     #endregion
    }

    /// <summary>
    /// 弹出窗口提示信息
    /// </summary>
    /// <param name="page">页面</param>
    /// <param name="values">提示值</param>
    public static void Alert(System.Web.UI.Page page, string values)
    {
        page.ClientScript.RegisterStartupScript(page.GetType(), "",
    "<script language=javascript>alert('" + values + "')</script>");
    }
}
