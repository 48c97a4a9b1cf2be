/*
 * Signs someone into the admin site. The button handler passes the trimmed user name and the
 * password, as typed, to UserAccountBL.SignIn. A null result shows the error label; any other
 * result is stored in WebSession.CurrentAdminUser before redirecting. A first visit while an
 * account is already stored redirects at once.
 */
using System;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.WebUI.Admin
{
    /// <summary>
    /// Sign-in page of the admin site. Staff accounts (any role but "user") that are active may
    /// sign in.
    /// </summary>
    public class Default : System.Web.UI.Page
    {
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected Label lblError;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && WebSession.CurrentAdminUser != null)
                WebSession.RedirectToAdminDashBoard(true);
        }

        protected void btnSignIn_Click(object sender, EventArgs e)
        {
            UserAccount user = UserAccountBL.SignIn(txtUserName.Text.Trim(), txtPassword.Text);
            if (user == null)
            {
                lblError.Text = "Invalid user name or password";
                lblError.Visible = true;
                return;
            }
            WebSession.CurrentAdminUser = user;
            WebSession.RedirectToAdminDashBoard(true);
        }
    }
}
