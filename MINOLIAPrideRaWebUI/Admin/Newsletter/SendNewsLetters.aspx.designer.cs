namespace MINOLIA.PrideRa.WebUI.Admin.Newsletter
{
  public partial class SendNewsletters
  {
    protected global::System.Web.UI.WebControls.Label lblMessage;
    protected global::System.Web.UI.WebControls.RadioButton radioAll;
    protected global::System.Web.UI.WebControls.RadioButton radioSelected;
    protected global::System.Web.UI.WebControls.Button btnProceed;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.GridView grdCustomers;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
  }
}
