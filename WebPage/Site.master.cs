/*
 * Loads the site's contact and profile details from the webinfo table on the first request. It
 * stores them in public string fields that the master page markup can read. It also sets the
 * studio footer link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterPage : System.Web.UI.MasterPage
{

    /// <summary>
    /// These stay null on postback or when webinfo returns no row, because they are only filled in
    /// the first-load branch.
    /// </summary>
    public string company, address, tel, fax, email, qq, content, img1;
    Lucky sqldata = new Lucky();
    JScript js=new JScript();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        { 
          DataRow row = sqldata.GetDataRow("select * from webinfo");
          // A null row leaves every field unset.
          if (row != null)
            {
                company = row["company"].ToString();
                address = row["address"].ToString();
                tel = row["tel"].ToString();
                fax = row["fax"].ToString();
                email = row["email"].ToString();
                qq = row["qq"].ToString();
                content = row["content"].ToString();
                img1 = row["img1"].ToString();


            }

            // Set only on the first request, like the fields above.
            StudioLink.Text = "示例工作室";
            StudioLink.NavigateUrl = "http://www.studio.example/";
        }
    }
}
