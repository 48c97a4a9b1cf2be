namespace MINOLIA.PrideRa.WebUI.Admin.Sales.Quotations
{
    public partial class QuotationDetails
    {
        protected global::System.Web.UI.WebControls.HiddenField hdQuotationDetailsID;
        protected global::System.Web.UI.WebControls.HiddenField hdQuotationID;
        protected global::System.Web.UI.WebControls.GridView grdQuotationDetails;
        protected global::System.Web.UI.WebControls.Button btnDownLoadQuotation;
        protected global::System.Web.UI.WebControls.HyperLink lnkViewQuotation;
        protected global::System.Web.UI.WebControls.HyperLink lnkBackToSales;
        protected global::System.Web.UI.WebControls.Label lblEditError;
        protected global::System.Web.UI.WebControls.Label lblProductUnitPrice;
        protected global::System.Web.UI.WebControls.TextBox txtQuotationPrice;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
