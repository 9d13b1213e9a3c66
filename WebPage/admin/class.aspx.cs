/*
 * Manages the category tree in [class], where each row's id holds its parent's classid and 0 marks
 * a top-level row. Page_Load checks the login, handles a delete request given by action=del, and
 * on first load lists the children of the parent given by id. The hidden fields Id and Classid
 * carry that parent and the selected category into postbacks. There Btn_Click inserts a child and
 * Repeater1_ItemCommand saves one listed row, and both return to the parent's listing.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class admin_class : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    /// <summary>
    /// Parent whose children are listed. It is set only on first load, so on postbacks it keeps "0"
    /// and the Id hidden field holds the parent instead.
    /// </summary>
    public string id99 = "0";
    public string classname99;

    protected global::System.Web.UI.WebControls.Repeater RepeaterN;
    protected global::System.Web.UI.HtmlControls.HtmlInputText classname5;
    protected global::System.Web.UI.HtmlControls.HtmlInputText classname8;
    protected global::System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected global::System.Web.UI.WebControls.FileUpload fileUp;
    protected global::System.Web.UI.WebControls.HiddenField Img;
    protected global::System.Web.UI.WebControls.Button Btn;
    protected global::System.Web.UI.WebControls.HiddenField Id;
    protected global::System.Web.UI.WebControls.HiddenField Classid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the response by default, so nothing below runs for a visitor
        // without a login name.
        if (loginuser.UserName1 == "")
        {
            Response.Redirect("login.aspx");
        }
        if (Request["action"] == "del")
        {
            // A category that is still the parent of another row is refused; the count finds rows
            // whose id equals the classid being removed.
            int quatity = sqldata.GetQuatity("select count(*) from [class] where id=" + SqlText.Number(Request["classid"])+"");
            if (quatity > 0)
            {
                js.AlertBack("请先删除此分类下的子栏目");
                return;
            }

            // Articles that reference the category in any of id1, id2 or id3 also block the
            // delete.
            int q1 = sqldata.GetQuatity("select count(*) from [wenzhang] where id1=" + SqlText.Number(Request["classid"]) + " or id2=" + SqlText.Number(Request["classid"]) + " or id3=" + SqlText.Number(Request["classid"]) + "");
            if (q1 >0)
            {
                js.AlertBack("请先删除此分类下的内容");
                return;
            }
            sqldata.AddData("delete from [class] where classid=" + SqlText.Number(Request["classid"]));
            // Returns to the listing of the parent passed as id.
            Response.Redirect("class.aspx?id=" + Request["id"] + "&classid=" + Request["id"]);
            Response.End();

        }
        Btn.Attributes.Add("onclick", "javascript:return CheckForm();");

        if (!IsPostBack)
        {
            id99 = Request["id"];
            string strQuery = "select * from [class] where id=0 order by ordernumber desc";
            if (!string.IsNullOrEmpty(id99))
            {
                strQuery = "select * from [class] where id=" + SqlText.Number(id99) + " order by ordernumber desc";
            }
            else
            {
                id99 = "0";
            }


            if (!string.IsNullOrEmpty(Request["classid"]))
            {
                classname99 = sqldata.GetValue("select classname from [class] where classid=" + SqlText.Number(Request["classid"]) + "");
                Classid.Value = Request["classid"];
            }
            // Kept in a hidden field because Btn_Click runs on a postback, where id99 is not
            // reloaded.
            Id.Value = id99;
            DataSet ds = sqldata.GetDs(strQuery, "temp");
            RepeaterN.DataSource = ds;
            RepeaterN.DataBind();
        }
    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        string classname51 = classname5.Value.Trim();
        string classname81 = classname8.Value.Trim();
        string ordernumber1 = ordernumber.Value.Trim();
        string id1 = Id.Value;
        string classid1 = Classid.Value;
        string img1 = sqldata.Upload_Img(Server.MapPath("../upload/"), fileUp);
        // The parent comes from the Id hidden field; for example, a row added while viewing
        // class.aspx?id=5 gets id 5.
        sqldata.AddData("insert into [class](classname,classname1,ordernumber,id,img) values('" + SqlText.Quote(classname51) + "','" + SqlText.Quote(classname81) + "'," + SqlText.Number(ordernumber1) + "," + SqlText.Number(id1) + ",'"+SqlText.Quote(img1)+"')");
        js.Alert("保存成功");
        js.Redirect("class.aspx?id=" + id1 + "&classid=" + id1);
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
        }
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "Update")
        {
            // Values come from the controls inside the clicked row, found by ID in RepeaterN.Items
            // at that row's index.
            string Classname = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Classname")).Text.Trim();
            string Classname8 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Classname8")).Text.Trim();
            string Ordernumber = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Ordernumber")).Text.Trim();
            string Id = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("Id")).Value.Trim();
            string Classid = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("Classid")).Value.Trim();
            string imgold = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("Imgold")).Value.Trim();

            FileUpload Img = (FileUpload)RepeaterN.Items[e.Item.ItemIndex].FindControl("fileUp");
            string img11 = sqldata.Upload_Img(Server.MapPath("../upload/"), Img);
            string query;

            query = "update [class] set classname='" + SqlText.Quote(Classname) + "',classname1='" + SqlText.Quote(Classname8) + "',ordernumber='" + SqlText.Quote(Ordernumber) + "',img='" + SqlText.Quote(img11) + "' where classid=" + SqlText.Number(Classid) + "";
            // When Upload_Img returns an empty string, img is left out of the statement, so the
            // row keeps its stored image.
            if (string.IsNullOrEmpty(img11))
            {
                query = "update [class] set classname='" + SqlText.Quote(Classname) + "',classname1='" + SqlText.Quote(Classname8) + "',ordernumber='" + SqlText.Quote(Ordernumber) + "' where classid=" + SqlText.Number(Classid) + "";
            }
            sqldata.AddData(query);
            js.Alert("修改成功");
            // Id is the row's parent, so the page returns to the listing that contains the edited
            // row.
            js.Redirect("class.aspx?id=" + Id + "&classid=" + Id + "");
        }
    }
}
