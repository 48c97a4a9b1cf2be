using System;

namespace MINOLIA.PrideRa.WebUI.Admin.Sales
{
    /// <summary>
    /// The order's tax invoice as a PDF shown in the browser.
    /// </summary>
    public class ViewInvoice : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
            if (WebSession.CurrentAdminUser != null)
                GeneratePDF.GenerateInvoicePDF(Guid.Parse(Request.QueryString["UniqueID"]), false, Response);
        }
    }
}
