public partial class admin_wenzhangE
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText title;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title1;
    protected global::System.Web.UI.WebControls.DropDownList Id1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText ordernumber;
    protected global::System.Web.UI.HtmlControls.HtmlInputText addtime;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox flag;
    protected global::System.Web.UI.HtmlControls.HtmlInputText img1;
    protected global::System.Web.UI.HtmlControls.HtmlImage pic;
    protected global::System.Web.UI.HtmlControls.HtmlInputText img2;
    protected global::System.Web.UI.HtmlControls.HtmlImage pic2;
    protected global::System.Web.UI.HtmlControls.HtmlInputText dj;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText title9;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea keywords;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea description;
    protected global::System.Web.UI.WebControls.Button Btn;
}
