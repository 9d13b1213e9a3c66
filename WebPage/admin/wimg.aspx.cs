/*
 * Manages the images in [wimg] that belong to one [wenzhang] article, chosen by wenzhangid in the
 * query string. Page_Load checks the login, handles the delete of one image row together with its
 * file, and on first load lists the article's images and title. Btn_Click adds one row for each
 * path posted in img1. Repeater1_ItemCommand saves text edits of a listed image.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public class admin_wimg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    private Lucky sqldata = new Lucky();
    private JScript js = new JScript();
    public string title99;
    protected global::System.Web.UI.WebControls.Repeater RepeaterN;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title9;
    protected global::System.Web.UI.HtmlControls.HtmlInputText ordernumber;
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
            sqldata.AddData("delete from [wimg] where wimgid=" + SqlText.Number(Request["wimgid"]));
            // GetFileName keeps only the last segment of the img value, so the path handed to
            // FilePicDelete points directly into ../upload/.
            sqldata.FilePicDelete(Server.MapPath("../upload/" + System.IO.Path.GetFileName(Request["img"])));
            Response.Redirect("wimg.aspx?wenzhangid=" + Request["wenzhangid"] + "&wimgid=" + Request["id"]);
            Response.End();
        }

        if (!IsPostBack)
        {
            string wenzhangid = Request["wenzhangid"];
            // Higher ordernumber comes first, and ties show the higher wimgid first.
            string strQuery = "select * from [wimg] where wenzhangid=" + SqlText.Number(wenzhangid) + "  order by ordernumber desc,wimgid desc";
            title99 = sqldata.GetValue("select title from [wenzhang] where wenzhangid=" + SqlText.Number(wenzhangid) + "");
            DataSet ds = sqldata.GetDs(strQuery, "temp");
            RepeaterN.DataSource = ds;
            RepeaterN.DataBind();
        }
    }
    protected void Btn_Click(object sender, EventArgs e)
    {
        string Title1 = title.Value.Trim();
        string Title9 = title9.Value.Trim();
        string Ordernumber = ordernumber.Value.Trim();
        // wenzhangid is read from the query string of the posted-back page, which still carries
        // it.
        string classid = Request["wenzhangid"];

        if (string.IsNullOrEmpty(Title9))
        {
            // An empty second title falls back to the first.
            Title9 = Title1;
        }


        //添加多个图片
        string picpath = Request["img1"];
        string[] piclist;

        // img1 holds paths joined by '|'. For example, "a.jpg||b.jpg" splits into three parts; the
        // empty one is skipped, giving two rows with the same titles and ordernumber. A request
        // without img1 leaves picpath null, and Split throws.
        piclist = picpath.Split('|');
        for (int i = 0; i < piclist.Length; i++)

            if (!string.IsNullOrEmpty(piclist[i]))
            {
                sqldata.AddData("insert into [wimg](title,title9,ordernumber,wenzhangid,img1) values('" + SqlText.Quote(Title1) + "','" + SqlText.Quote(Title9) + "'," + SqlText.Number(Ordernumber) + "," + SqlText.Number(classid) + ",'" + SqlText.Quote(piclist[i]) + "')");
            }


        js.Alert("保存成功");
        js.Redirect("wimg.aspx?wenzhangid=" + classid + "");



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
            string Title1 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Title")).Text.Trim();
            string Title9 = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Title9")).Text.Trim();
            string Ordernumber = ((TextBox)RepeaterN.Items[e.Item.ItemIndex].FindControl("Ordernumber")).Text.Trim();
            string wimgid1 = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("wimgid")).Value.Trim();
            string wenzhangid1 = ((HiddenField)RepeaterN.Items[e.Item.ItemIndex].FindControl("wenzhangid")).Value.Trim();
            String Img01 = "";
            String query;

            // Img01 is empty, so the statement below, which does not touch img1, is the one sent.
            query = "update [wimg] set title='" + SqlText.Quote(Title1) + "',title9='" + SqlText.Quote(Title9) + "',img1='" + Img01 + "',ordernumber=" + SqlText.Number(Ordernumber) + " where wimgid=" + SqlText.Number(wimgid1) + "";
            if (string.IsNullOrEmpty(Img01))//判断是否存在图片
            {
                query = "update [wimg] set title='" + SqlText.Quote(Title1) + "',title9='" + SqlText.Quote(Title9) + "',ordernumber=" + SqlText.Number(Ordernumber) + " where wimgid=" + SqlText.Number(wimgid1) + "";
            }
            sqldata.AddData(query);
            // Returns to the image list of the same article, taken from the row's hidden
            // wenzhangid.
            Response.Redirect("wimg.aspx?wenzhangid=" + wenzhangid1 + "");
        }
    }
}
