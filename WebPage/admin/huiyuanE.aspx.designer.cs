public partial class admin_huiyuanE
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText username;
    protected global::System.Web.UI.HtmlControls.HtmlInputText pwd;
    protected global::System.Web.UI.HtmlControls.HtmlInputText mob;
    protected global::System.Web.UI.HtmlControls.HtmlInputText email;
    protected global::System.Web.UI.HtmlControls.HtmlInputText realname;
    protected global::System.Web.UI.HtmlControls.HtmlInputText etime;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea content;
    protected global::System.Web.UI.WebControls.DropDownList Lb;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Vip;
    protected global::System.Web.UI.WebControls.DropDownList Fenxishiid;
    protected global::System.Web.UI.WebControls.Button Btn;
}
