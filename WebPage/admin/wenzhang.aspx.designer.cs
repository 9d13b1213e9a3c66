public partial class admin_wenzhang
{
    protected global::System.Web.UI.WebControls.Repeater RepeaterN;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageSpan;
    protected global::System.Web.UI.WebControls.Button Btndel;
    protected global::System.Web.UI.HtmlControls.HtmlInputText kw;
}
