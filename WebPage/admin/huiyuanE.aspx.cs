/*
 * Edits one member record, chosen by the huiyuanid query value, for logged-in admins only. On
 * first load, Page_Load fills the Fenxishiid list from the fenxishi table and then copies the
 * member row into the form. On submit, Btn_Click rejects a username held by any other member. It
 * then loads the row through a data adapter, overwrites its columns from the form and saves it
 * with Update.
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

public partial class admin_huiyuanE : System.Web.UI.Page
{
    Lucky OleDbdata = new Lucky();
    JScript js = new JScript();
    public string name1;
    public string url1;
    public string keywords1;
    public string description1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        Btn.Attributes.Add("onclick", "javascript:return CheckForm();");
        if (!IsPostBack)
        {
            // A blank entry with value 0 goes first, so a member whose fenxishiid is 0 gets it
            // selected, and it is there for submitting no choice.
            this.Fenxishiid.Items.Add(new ListItem("", "0"));
            DataSet dataset = OleDbdata.GetDs("select * from [fenxishi] order by title asc", "temp");
            for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
            {
                this.Fenxishiid.Items.Add(new ListItem(dataset.Tables[0].Rows[i]["title"].ToString(), dataset.Tables[0].Rows[i]["fenxishiid"].ToString()));
            }
            int id;
            int.TryParse(Request["huiyuanid"], out id);
            DataRow row = OleDbdata.GetDataRow("select * from [huiyuan] where huiyuanid=" + id);
            if (row!=null)
            {
                username.Value = row["username"].ToString();
                pwd.Value = row["pwd"].ToString();
                mob.Value = row["tel"].ToString();
                email.Value = row["email"].ToString();
                content.Value = row["content"].ToString();
                realname.Value = row["realname"].ToString();
                if (row["etime"].ToString() != "")
                {
                    // Only non-empty dates are parsed, and the value is shown as a short date in
                    // the server's culture, dropping the time part.
                    etime.Value = Convert.ToDateTime(row["etime"].ToString()).ToShortDateString();
                }
                string lb= row["lb"].ToString();
                // The stored lb must equal the value of an Lb item for this assignment to select
                // it.
                Lb.SelectedValue = lb;
                string Vip1 = row["vip"].ToString();
                if (Vip1=="1")
                {
                    Vip.Checked = true;
                }
                // Setting Text on a list control selects the item whose value matches, so this
                // must run after the list is filled above.
                Fenxishiid.Text = row["fenxishiid"].ToString();
            }
        }
    } 
    protected void Btn_Click(object sender, EventArgs e)
    {
     string username1=username.Value.Trim();
     string pwd1=pwd.Value.Trim();
     string mob1=mob.Value.Trim();
     string email1=email.Value.Trim();
     string Lb1 = Lb.SelectedValue;
     string content1=content.Value.Trim();
     string Fenxishiid1 = Fenxishiid.SelectedValue;
     string realname1 = realname.Value.Trim();
     string etime1 = etime.Value.Trim();
     int Vip1 = 0;
     if (Vip.Checked)
     {
         Vip1 = 1;
     }
     // Counts rows with the same username but a different huiyuanid, so keeping one's own name
     // passes. Single quotes are doubled so the name stays inside the SQL literal.
     if (OleDbdata.DataCounts("select * from huiyuan where username='"+username1.Replace("'", "''")+"' and huiyuanid<>" + OleDbdata.Zero(Request["huiyuanid"])) > 0)
     {
         js.AlertBack("用户名已存在");
         return;
     }
     #region 保存
     int huiyuanid;
     int.TryParse(Request["huiyuanid"], out huiyuanid);
     string connectstring=OleDbdata.connstring(); //连接字符
     OleDbConnection myconnect=new OleDbConnection(connectstring); //实例化连接对象
     OleDbDataAdapter OleDadapter = new OleDbDataAdapter("select * from huiyuan where huiyuanid=" + huiyuanid, myconnect);
     DataSet DataSet=new DataSet();
     DataSet.Clear();
     OleDbCommandBuilder Builder=new OleDbCommandBuilder(OleDadapter); //得到执行后信息
     OleDadapter.Fill(DataSet, "huiyuan");
     DataSet.Tables["huiyuan"].Rows[0]["username"] = username1;
     DataSet.Tables["huiyuan"].Rows[0]["pwd"] = pwd1;
     DataSet.Tables["huiyuan"].Rows[0]["tel"] = mob1;
     DataSet.Tables["huiyuan"].Rows[0]["email"] = email1;
     DataSet.Tables["huiyuan"].Rows[0]["lb"] = Lb1;
     DataSet.Tables["huiyuan"].Rows[0]["content"] = content1;
     DataSet.Tables["huiyuan"].Rows[0]["realname"] = realname1;
     DataSet.Tables["huiyuan"].Rows[0]["fenxishiid"] = Fenxishiid1;
     // An empty date box stores DBNull rather than an empty string. The cast to object lets both
     // branches of the conditional share one type.
     DataSet.Tables["huiyuan"].Rows[0]["etime"] = etime1 == "" ? (object)DBNull.Value : etime1;
     DataSet.Tables["huiyuan"].Rows[0]["vip"] = Vip1;
     OleDadapter.Update(DataSet, "huiyuan");
     js.Alert("保存成功");
     js.Redirect("huiyuan.aspx");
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
