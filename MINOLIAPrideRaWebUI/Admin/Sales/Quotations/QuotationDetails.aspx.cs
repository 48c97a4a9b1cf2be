/*
 * Shows the line items of one quotation to an admin and lets each item's order price and remarks
 * be revised. Page_Load copies the quotation ID from the UniqueID query string into hdQuotationID,
 * and every later handler reads it back from there. The two entity fields are reloaded by each
 * handler that needs them, since a new page instance serves each request. lnkEditOrder_Click
 * records the chosen line in hdQuotationDetailsID and opens the revise dialog. btnSave_Click saves
 * the line, recomputes the quotation totals, writes an audit entry and rebinds the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using System.Web.UI.HtmlControls;

namespace MINOLIA.PrideRa.WebUI.Admin.Sales.Quotations
{
    public partial class QuotationDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by whichever handler runs; not carried between postbacks.
        /// </summary>
        private Entities.Quotations currentQuotation;
        private Entities.QuotationsDetails currentQuotationsDetails;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebSession.RedirectToAdminDashBoard(false);
            if (!IsPostBack)
            {
                // Without a UniqueID there is nothing to show, so the user goes back to the sales
                // page; passing false lets the current response finish instead of ending it at
                // once.
                if (Request.QueryString["UniqueID"] != null)
                {
                    // The hidden field keeps the ID across postbacks, where the query string is
                    // not reread.
                    hdQuotationID.Value = Request.QueryString["UniqueID"];
                    BindQuotationsDetails();
                }
                else
                    Response.Redirect("~/Admin/Sales/Sales.aspx", false);
            }
        }

        private void BindQuotationsDetails()
        {
            // Guid.Parse throws if the query string value is not a well-formed GUID.
            this.currentQuotation = QuotationsBL.GetItem(Guid.Parse(hdQuotationID.Value.Trim()), string.Empty, DateTime.MinValue, DateTime.MinValue);
            if (this.currentQuotation != null)
            {
                grdQuotationDetails.DataSource = this.currentQuotation.QuotationsDetailsList;
                grdQuotationDetails.DataBind();
                // Both controls need a quotation number before they appear.
                btnDownLoadQuotation.Visible = lnkViewQuotation.Visible = !string.IsNullOrEmpty(this.currentQuotation.QuotationsNumber);
                lnkViewQuotation.NavigateUrl = "~/Admin/Sales/Quotations/ViewPDFQuotation.aspx?UniqueID=" + this.currentQuotation.UniqueID.ToString();
                // A line counts as revised when its OrderPrice differs from its UnitPrice.
                int modifiedItems = (from qd in this.currentQuotation.QuotationsDetailsList where qd.UnitPrice != qd.OrderPrice select qd).Count();
                // The view link also needs at least one revised line, but the download button does
                // not, so btnDownLoadQuotation_Click repeats this check.
                lnkViewQuotation.Visible = lnkViewQuotation.Visible && modifiedItems > 0;
            }
        }

        protected void btnDownLoadQuotation_Click(object sender, EventArgs e)
        {
            Guid quotationID = new Guid(hdQuotationID.Value);
            this.currentQuotation = QuotationsBL.GetItem(quotationID, string.Empty, DateTime.MinValue, DateTime.MinValue);
            if (this.currentQuotation != null)
            {
                // With no revised line, a message is shown instead of a PDF.
                int modifiedItems = (from qd in this.currentQuotation.QuotationsDetailsList where qd.UnitPrice != qd.OrderPrice select qd).Count();
                if (modifiedItems > 0)
                    GeneratePDF.GenerateQuotationsPDF(Guid.Parse(hdQuotationID.Value.Trim()), true, Response);
                else
                    WebUtilities.ShowMessage(this, "Item price has not been revised. Please make changes in item price and try again.", "PrideRa");
            }
        }

        protected void lnkEditOrder_Click(object sender, EventArgs e)
        {
            hdQuotationDetailsID.Value = string.Empty;
            LinkButton lnkbtn = (LinkButton)sender;
            if (lnkbtn != null)
            {
                // The clicked link's CommandArgument is taken as the line's GUID and kept so
                // btnSave_Click, on a later postback, knows which line to update.
                hdQuotationDetailsID.Value = lnkbtn.CommandArgument;
                Guid quotationDetailsID = new Guid(hdQuotationDetailsID.Value);
                this.currentQuotationsDetails = QuotationsDetailsBL.GetItem(quotationDetailsID, Guid.Empty, string.Empty);
                if (this.currentQuotationsDetails != null)
                {
                    this.currentQuotation = QuotationsBL.GetItem(currentQuotationsDetails.QuotationsID, string.Empty, DateTime.MinValue, DateTime.MinValue);
                    // Shows the current order price with a literal prefix, e.g. 12.5 becomes "SGD
                    // 12.50".
                    lblProductUnitPrice.Text = currentQuotationsDetails.OrderPrice.ToString("SGD 0.00");
                    txtRemarks.Text = currentQuotationsDetails.Remarks.Trim();
                    // The status is trimmed and lower-cased before comparing, so "Processed " also
                    // matches and disables the price box.
                    if (this.currentQuotation.QuotationsStatus.Trim().ToLower().Equals("processed"))
                        txtQuotationPrice.Enabled = false;
                    // Reopens the revise dialog on the client once the postback page has loaded.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ReviseItem", "$('#divReviseItem').modal();", true);
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is selected unless lnkEditOrder_Click ran first; btnCancel_Click clears this
            // field.
            if (hdQuotationDetailsID.Value.Trim().Length == 0)
                return;

            if (ValidationUtility.ValidateDecimal(txtQuotationPrice.Text.Trim()))
            {
                Guid quotationDetailsID = new Guid(hdQuotationDetailsID.Value);
                this.currentQuotationsDetails = QuotationsDetailsBL.GetItem(quotationDetailsID, Guid.Empty, string.Empty);
                if (this.currentQuotationsDetails != null)
                {
                    string _auditMsg = string.Empty;
                    // An audit line is built only when the price changes, e.g. "Chair price
                    // changed from 10.00 to 12.50."; remark-only edits are saved without one.
                    if (this.currentQuotationsDetails.OrderPrice != decimal.Parse(txtQuotationPrice.Text.Trim()))
                    {
                        _auditMsg += string.Format("{0} price changed from {1} to {2}.", this.currentQuotationsDetails.ProductName, this.currentQuotationsDetails.OrderPrice.ToString("0.00"), decimal.Parse(txtQuotationPrice.Text.Trim()).ToString("0.00"));
                    }
                    this.currentQuotationsDetails.Mode = GlobalConfigurations.Mode.Edit;
                    this.currentQuotationsDetails.OrderPrice = decimal.Parse(txtQuotationPrice.Text.Trim());
                    // Example: quantity 3 at 12.50 gives an amount of 37.50.
                    this.currentQuotationsDetails.Amount = this.currentQuotationsDetails.Quantity * this.currentQuotationsDetails.OrderPrice;
                    this.currentQuotationsDetails.Remarks = txtRemarks.Text.Trim();

                    if (QuotationsDetailsBL.Save(this.currentQuotationsDetails))
                    {
                        // Reloaded after the save so QuotationsDetailsList includes the line's new
                        // amount.
                        this.currentQuotation = QuotationsBL.GetItem(currentQuotationsDetails.QuotationsID, string.Empty, DateTime.MinValue, DateTime.MinValue);
                        // Example: subtotal 200, discount 20 gives 180 before GST; GST = 180 * 7 /
                        // 100 = 12.60; with shipping 5 the total is 197.60.
                        this.currentQuotation.SubTotal = this.currentQuotation.QuotationsDetailsList.Sum(qd => qd.Amount);
                        this.currentQuotation.TotalBeforeGST = this.currentQuotation.SubTotal - this.currentQuotation.Discount;
                        this.currentQuotation.GST = this.currentQuotation.TotalBeforeGST * 7 / 100;
                        this.currentQuotation.Total = this.currentQuotation.TotalBeforeGST + this.currentQuotation.GST + this.currentQuotation.Shipping;

                        this.currentQuotation.Mode = GlobalConfigurations.Mode.Edit;
                        // Falls back to Guid.Empty when no admin is in the session.
                        this.currentQuotation.AdminUserAccountID = WebSession.CurrentAdminUser != null ? WebSession.CurrentAdminUser.UniqueID : Guid.Empty;
                        QuotationsBL.Save(this.currentQuotation);

                        if (_auditMsg.Trim().Length > 0)
                            AuditTrailBL.Save(this.currentQuotation.UniqueID, WebSession.GetUserIP(), _auditMsg, Guid.Empty, this.currentQuotation.AdminUserAccountID);

                        WebUtilities.ShowMessage(this, "Quotations details has been modified successfully", "PrideRa");
                        // Rebinding refreshes the grid and the visibility of the view and download
                        // controls.
                        BindQuotationsDetails();
                    }
                }
            }
            else
            {
                // An invalid price keeps the dialog open with this error.
                lblEditError.Text = "Please enter valid Product Price";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ReviseItem", "$('#divReviseItem').modal();", true);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the selection makes any later save return early.
            hdQuotationDetailsID.Value = string.Empty;
        }
    }
}
