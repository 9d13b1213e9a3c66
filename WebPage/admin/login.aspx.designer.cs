public partial class admin_login
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText admin;
    protected global::System.Web.UI.HtmlControls.HtmlInputPassword password;
    protected global::System.Web.UI.WebControls.Button Button1;
}
