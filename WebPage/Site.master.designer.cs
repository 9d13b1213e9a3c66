public partial class MasterPage
{
    protected global::System.Web.UI.WebControls.HyperLink StudioLink;
}
