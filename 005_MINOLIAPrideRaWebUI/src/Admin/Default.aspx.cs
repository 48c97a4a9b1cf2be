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
        protected Button btnSignIn;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && WebSession.CurrentAdminUser != null)
                WebSession.RedirectToAdminDashBoard(true);
        }

        protected void btnSignIn_Click(object sender, EventArgs e)
        {
            UserAccount user = null;
            // An empty name or password would remove that filter from the look-up.
            if (txtUserName.Text.Trim().Length > 0 && txtPassword.Text.Length > 0)
                user = UserAccountBL.GetItem(Guid.Empty, txtUserName.Text.Trim(), txtPassword.Text, string.Empty, DateTime.MinValue, DateTime.MinValue);

            if (user == null || !user.IsActive || user.UserRoleType.Trim().ToLower() == "user")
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
