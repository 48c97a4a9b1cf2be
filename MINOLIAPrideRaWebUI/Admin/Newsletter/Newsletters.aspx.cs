using System;
using System.Linq;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.BAL;

namespace MINOLIA.PrideRa.WebUI.Admin.Newsletter
{
    /// <summary>
    /// The active newsletters, each leading to the page that sends it.
    /// </summary>
    public class Newsletters : System.Web.UI.Page
    {
        protected GridView grdNewsLetters;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
            grdNewsLetters.DataSource = NewsLettersBL.GetList(Guid.Empty, string.Empty).Where(n => n.IsActive).ToList();
            grdNewsLetters.DataBind();
        }
    }
}
