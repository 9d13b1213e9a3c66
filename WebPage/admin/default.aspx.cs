/// <summary>
/// Keeps the logged-in name in username and sends visitors whose name is empty to login.aspx.
/// </summary>
public class admin_default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    public string username = "";
    protected void Page_Load(object sender, System.EventArgs e)
    {
        username = loginuser.UserName1;
        if (username == "")
        {
            Response.Redirect("login.aspx");
        }
    }
}
