namespace MINOLIA.PrideRa.WebUI.Admin.POS
{
  public partial class PrintInvoice
  {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl framePDF;
  }
}
