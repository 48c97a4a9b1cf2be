using System;

namespace MINOLIA.PrideRa.WebUI.Admin
{
    /// <summary>
    /// Where the admin lands after signing in.
    /// </summary>
    public class Dashboard : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
        }
    }
}
