public partial class admin_left
{
    protected global::System.Web.UI.WebControls.Repeater R1;
}
