using System;
using System.Linq;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.BAL;

namespace MINOLIA.PrideRa.WebUI.Admin.Sales
{
    /// <summary>
    /// The active orders, with their invoices and delivery orders, and the active quotations.
    /// </summary>
    public class Sales : System.Web.UI.Page
    {
        protected GridView grdOrders;
        protected GridView grdQuotations;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
            if (!IsPostBack)
            {
                grdOrders.DataSource = OrdersBL.GetList(Guid.Empty, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue)
                    .Where(o => o.IsActive).OrderByDescending(o => o.CreatedDate).ToList();
                grdOrders.DataBind();
                grdQuotations.DataSource = QuotationsBL.GetList(Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue)
                    .Where(q => q.IsActive).OrderByDescending(q => q.CreatedDate).ToList();
                grdQuotations.DataBind();
            }
        }

        /// <summary>
        /// Undelivered lines get the next delivery-order number first; an order whose lines are
        /// all delivered gives its latest delivery order.
        /// </summary>
        protected void lnkDeliveryOrder_Click(object sender, EventArgs e)
        {
            Guid ordersID = new Guid(((LinkButton)sender).CommandArgument);
            string doNumber = OrdersDetailsBL.GetNewDONumber(ordersID, Guid.Empty, string.Empty);
            if (doNumber.Length == 0)
                doNumber = OrdersBL.GetItem(ordersID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue).OrdersDetailsList.Max(d => d.DONumber);
            GeneratePDF.GenerateDOPDF(ordersID, doNumber, true, Response);
        }
    }
}
