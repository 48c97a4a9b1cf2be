using System;

namespace MINOLIA.PrideRa.WebUI.Admin.Sales.Quotations
{
    /// <summary>
    /// The quotation as a PDF shown in the browser.
    /// </summary>
    public class ViewPDFQuotation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
            if (WebSession.CurrentAdminUser != null)
                GeneratePDF.GenerateQuotationsPDF(Guid.Parse(Request.QueryString["UniqueID"]), false, Response);
        }
    }
}
