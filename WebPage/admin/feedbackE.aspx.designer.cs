public partial class admin_feedbackE
{
    protected global::System.Web.UI.HtmlControls.HtmlTextArea Rcontent;
    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox flag;
    protected global::System.Web.UI.WebControls.Button Btn;
}
