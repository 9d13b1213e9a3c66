/*
 * Maintains the link entries in [youqing], each with a title, url, image, sort number and a type
 * lb. Page_Load checks the login, handles the deletion of one entry with its image file, and on
 * first load lists all entries grouped by lb. Btn_Click adds an entry from the form. The repeater
 * handlers show each row's stored lb in its drop-down and save inline edits.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class admin_youqing : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    public string classname9;

    protected global::System.Web.UI.WebControls.Repeater RepeaterN;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title;
    protected global::System.Web.UI.HtmlControls.HtmlInputText url;
    protected global::System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected global::System.Web.UI.WebControls.DropDownList Lb;
    protected global::System.Web.UI.WebControls.Button Btn;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            sqldata.AddData("delete from [youqing] where youqingid=" + SqlText.Number(Request["youqingid"]));
            // Only the file-name part of img is kept, so the path given to FilePicDelete lies in
            // ../upload/.
            sqldata.FilePicDelete(Server.MapPath("../upload/" + System.IO.Path.GetFileName(Request["img"])));
            Response.Redirect("youqing.aspx?id=" + Request["id"] + "&youqingid=" + Request["id"]);
            Response.End();
        }



        if (!IsPostBack)
        {
            // Sorted by lb, then higher ordernumber first, then higher youqingid first, so entries
            // of one type stay together.
            string strQuery = "select * from [youqing] order by lb asc, ordernumber desc,youqingid desc";
            DataSet ds = sqldata.GetDs(strQuery, "temp");
            RepeaterN.DataSource = ds;
            RepeaterN.DataBind();
        }
    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        string title1 = title.Value.Trim();
        string url1 = url.Value.Trim();
        string ordernumber1 = ordernumber.Value.Trim();

        // The image path comes from the raw posted img1 field, not from a server control on this
        // page.
        string img111 = Request["img1"];
        string Lb1 = Lb.SelectedValue;
        sqldata.AddData("insert into [youqing](title,ordernumber,img1,lb,url) values('" + SqlText.Quote(title1) + "'," + SqlText.Number(ordernumber1) + ",'" + SqlText.Quote(img111) + "','" + SqlText.Quote(Lb1) + "','" + SqlText.Quote(url1) + "')");


                js.Alert("保存成功");
                js.Redirect("youqing.aspx");

    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {   //绑定外链类型下拉列表
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView rowv = (DataRowView)e.Item.DataItem;
            string Title = rowv["lb"].ToString();
            DropDownList Lb = (DropDownList)e.Item.FindControl("Lb");
            // Assigning Text to the DropDownList selects the item whose value equals the stored
            // lb.
            Lb.Text = Title;
        }
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "Update")
        {
            // Each value is read from the controls of the clicked row at e.Item.ItemIndex.
            string Title1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Title")).Text.Trim();
            string Url1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Url")).Text.Trim();
            string Ordernumber1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Ordernumber")).Text.Trim();
            string youqingid1 = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("youqingid")).Value.Trim();
            string Lb1 = ((DropDownList)RepeaterN.Items[e.Item.ItemIndex].FindControl("Lb")).SelectedValue;
            string Img01 = "";
            string query;
            // Img01 stays empty, so the shorter statement, which keeps the stored img1, is what
            // gets saved.
            query = "update [youqing] set title='" + SqlText.Quote(Title1) + "',img1='" + Img01 + "',lb='" + SqlText.Quote(Lb1) + "',url='" + SqlText.Quote(Url1) + "',ordernumber=" + SqlText.Number(Ordernumber1) + " where youqingid=" + SqlText.Number(youqingid1) + "";
            if (string.IsNullOrEmpty(Img01))//判断是否存在图片
            {
                query = "update [youqing] set title='" + SqlText.Quote(Title1) + "',lb='" + SqlText.Quote(Lb1) + "',url='" + SqlText.Quote(Url1) + "',ordernumber=" + SqlText.Number(Ordernumber1) + " where youqingid=" + SqlText.Number(youqingid1) + "";
            }
            sqldata.AddData(query);
            Response.Redirect("youqing.aspx");
        }
    }
}
