/*
 * Image list for one product. The first load shows the product title and its images by ordernumber
 * descending. The form adds a new image from an uploaded file, each repeater row can update its
 * title, order and optionally its file, and action=del removes one image and returns to the same
 * product.
 */
using System;
using System.Data;


public class admin_pimg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string title9;

    protected System.Web.UI.WebControls.Repeater RepeaterN;
    protected System.Web.UI.HtmlControls.HtmlInputText title;
    protected System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected System.Web.UI.WebControls.FileUpload fileUp;
    protected System.Web.UI.WebControls.HiddenField Img;
    protected System.Web.UI.WebControls.Button Btn;
    protected System.Web.UI.WebControls.HiddenField Productid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();

    protected void Page_Load(object sender, EventArgs e) {
        if (loginuser.UserName1 == "") {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            this.sqldata.AddData("delete from [pimg] where pimgid=" + SafeId(Request["pimgid"]));
            // The redirect keeps the productid from the request, so the list reopens for the same
            // product.
            Response.Redirect("pimg.aspx?productid=" + Request["productid"]);
            Response.End();
        }
        if (!this.IsPostBack)
        {
            string productid = SafeId(Request["productid"]);
            if (!string.IsNullOrEmpty(productid))
            {
                this.title9 = this.sqldata.GetValue("select title from [product] where productid=" + productid);
                this.Productid.Value = productid;
            }
            // The hidden field carries productid across the postback to Btn_Click.
            this.Productid.Value = productid;

            // Zero is applied to productid before it is placed in the query.
            string strQuery = "select * from [pimg] where productid=" + this.sqldata.Zero(productid) + " order by ordernumber desc";
            DataSet ds = sqldata.GetDs(strQuery, "temp");
            this.RepeaterN.DataSource = ds;
            this.RepeaterN.DataBind();
        }
    }
    protected void Btn_Click(object sender, EventArgs e) {
        string title1 = this.title.Value.Trim().Replace("'", "''");
        // The order number goes through Zero because the insert places it in the SQL unquoted.
        string ordernumber1 = this.sqldata.Zero(this.ordernumber.Value.Trim());
        string productid = SafeId(this.Productid.Value);
        // Upload_Img saves the posted file under the upload folder next to the admin folder; the
        // string it returns is stored in img1.
        string img1 = this.sqldata.Upload_Img(Server.MapPath("../upload/"), this.fileUp);

        this.sqldata.AddData("insert into [pimg](title,ordernumber,productid,img1) values('" + title1 + "'," + ordernumber1 + "," + productid + ",'" + img1 + "')");

        this.js.Alert("保存成功");
        this.js.Redirect("pimg.aspx?productid=" + productid);
    }
    protected void Repeater1_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e) {


        switch (e.Item.ItemType)
        {
            case System.Web.UI.WebControls.ListItemType.Item:
                break;
        }
    }

    protected void Repeater1_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e) {
        if (e.CommandName == "Update")
        {
            // Each control is looked up inside the row that raised the command, using that row's
            // item index.
            string newtitle = ((System.Web.UI.WebControls.TextBox)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("Title")).Text.Trim().Replace("'", "''");
            string newordernumber = ((System.Web.UI.WebControls.TextBox)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("Ordernumber")).Text.Trim().Replace("'", "''");
            string productidnew = ((System.Web.UI.WebControls.HiddenField)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("productid")).Value.Trim();
            string pimgid = SafeId(((System.Web.UI.WebControls.HiddenField)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("pimgid")).Value.Trim());

            string imgold9 = ((System.Web.UI.WebControls.HiddenField)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("Imgold")).Value.Trim();

            System.Web.UI.WebControls.FileUpload fileupnew = (System.Web.UI.WebControls.FileUpload)this.RepeaterN.Items[e.Item.ItemIndex].FindControl("fileUp");

            string newimgurl = this.sqldata.Upload_Img(Server.MapPath("../upload/"), fileupnew);
            
            string query = "update [pimg] set title='" + newtitle + "', ordernumber='" + newordernumber + "',img1='" + newimgurl + "' where pimgid=" + pimgid;
            // When Upload_Img returns an empty string, this shorter query is used, so the stored
            // img1 stays as it was.
            if (string.IsNullOrEmpty(newimgurl))
            {
                query = "update [pimg] set title='" + newtitle + "',ordernumber='" + newordernumber + "' where pimgid=" + pimgid;
            }

            this.sqldata.AddData(query);
            
            // Reloads the list for the product id held in that row's hidden field.
            Response.Redirect("pimg.aspx?productid=" + productidnew);

            return;
        }
    }

    private static string SafeId(string value) {
        int id;
        if (string.IsNullOrEmpty(value) || int.TryParse(value, out id)) {
            return value;
        }
        return "0";
    }
}
