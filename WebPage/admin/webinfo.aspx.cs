/*
 * Edits the single webinfo row whose webinfoid is 1. On first load Page_Load copies its columns
 * into the form controls and previews img1. Btn_Click reads the controls back and overwrites that
 * row through a data adapter with a command builder, then shows a confirmation and returns to
 * webinfo.aspx. name1, keywords1 and description1 keep the trimmed values written by the last
 * save.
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

public partial class admin_webinfo : System.Web.UI.Page
{
    Lucky OleDbdata = new Lucky();
    JScript js = new JScript();
    public string name1;
    public string url1;
    public string keywords1;
    public string description1;
    public string name91;
    public string url91;
    public string keywords91;
    public string description91;
    #region page_load
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        // Filling only on the first request keeps posted edits: Page_Load runs before Btn_Click,
        // so refilling here would replace the typed values with the stored ones.
        if (!IsPostBack)
        {
            DataRow dr = OleDbdata.GetDataRow("select * from [webinfo] where webinfoid=1");
            if (dr != null)
            {
                name.Value = dr["name"].ToString();
                keywords.Value = dr["keywords"].ToString();
                description.Value = dr["description"].ToString();
                company.Value = dr["company"].ToString();
                address.Value = dr["address"].ToString();
                tel.Value = dr["tel"].ToString();
                fax.Value = dr["fax"].ToString();
                email.Value = dr["email"].ToString();
                qq.Value = dr["qq"].ToString();
                content.Value = dr["content"].ToString();
                smtp.Value = dr["smtp"].ToString();
                username.Value = dr["username"].ToString();
                pwd.Value = dr["pwd"].ToString();
                email9.Value = dr["email9"].ToString();
                img1.Value = dr["img1"].ToString();
                if (!string.IsNullOrEmpty(dr["img1"].ToString()))
                {
                    // The stored path gets ../ so it resolves from the folder above this admin
                    // page; an empty img1 leaves the preview source as the markup set it.
                    pic.Src = "../" + dr["img1"].ToString();
                }
            }
        }

    }
    #endregion
    #region btn Click
    protected void Btn_Click(object sender, EventArgs e)
    {
        name1 = name.Value.Trim();
        keywords1 = keywords.Value.Trim();
        description1 = description.Value.Trim();


        string strOleDBConn = OleDbdata.connstring();
        OleDbConnection myAccessConn1 = new OleDbConnection(strOleDBConn);
        OleDbDataAdapter ocmd = new OleDbDataAdapter("select * from webinfo where webinfoid=1", myAccessConn1);
        DataSet ds = new DataSet();
        ds.Clear();
        // The builder derives the UPDATE from this SELECT, which needs the table to have a primary
        // key or unique column to match the row.
        OleDbCommandBuilder ocb = new OleDbCommandBuilder(ocmd);
        // Fill opens the closed connection and closes it again, so no explicit Open is needed.
        ocmd.Fill(ds, "webinfo");

        // These writes assume Fill returned a row; with no webinfoid 1, Rows[0] throws before
        // anything is saved.
        ds.Tables["webinfo"].Rows[0]["name"] = name1;
        ds.Tables["webinfo"].Rows[0]["keywords"] = keywords1;
        ds.Tables["webinfo"].Rows[0]["description"] = description1;

        ds.Tables["webinfo"].Rows[0]["company"] = company.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["address"] = address.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["tel"] = tel.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["fax"] = fax.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["email"] = email.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["qq"] = qq.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["content"] = content.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["img1"] = img1.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["smtp"] = smtp.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["username"] = username.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["pwd"] = pwd.Value.Trim();
        ds.Tables["webinfo"].Rows[0]["email9"] = email9.Value.Trim();
        // Update sends the row modified above as one UPDATE, using the connection that the adapter
        // opens and closes.
        ocmd.Update(ds, "webinfo");
        js.Alert("修改成功");
        js.Redirect("webinfo.aspx");
    }
    #endregion
}
