/*
 * Loads the sales invoice viewer for the UniqueID query value into an embedded frame and registers
 * a call to the client-side PrintPage function on every load.
 */
using System;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.WebUI.Admin.POS
{
  public partial class PrintInvoice : System.Web.UI.Page
  {
    protected void Page_Load(object sender, EventArgs e)
    {
      WebSession.RedirectToAdminDashBoard(false);

      if (Request.QueryString["UniqueID"] != null)
      {
        // Guid.Parse throws on a malformed id before it reaches the frame URL.
        framePDF.Attributes.Add("src",
                                this.ResolveClientUrl("~/Admin/Sales/ViewInvoice.aspx?UniqueID=" +
                                                      Guid.Parse(Request.QueryString["UniqueID"])));
      }
      WebUtilities.RegisterScript(this, "PrintPage();");
    }
  }
}
