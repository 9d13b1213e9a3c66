public partial class admin_webinfo
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText name;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea keywords;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea description;
    protected global::System.Web.UI.HtmlControls.HtmlInputText company;
    protected global::System.Web.UI.HtmlControls.HtmlInputText address;
    protected global::System.Web.UI.HtmlControls.HtmlInputText tel;
    protected global::System.Web.UI.HtmlControls.HtmlInputText fax;
    protected global::System.Web.UI.HtmlControls.HtmlInputText email;
    protected global::System.Web.UI.HtmlControls.HtmlInputText qq;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content;
    protected global::System.Web.UI.HtmlControls.HtmlInputText img1;
    protected global::System.Web.UI.HtmlControls.HtmlImage pic;
    protected global::System.Web.UI.HtmlControls.HtmlInputText smtp;
    protected global::System.Web.UI.HtmlControls.HtmlInputText username;
    protected global::System.Web.UI.HtmlControls.HtmlInputText pwd;
    protected global::System.Web.UI.HtmlControls.HtmlInputText email9;
}
