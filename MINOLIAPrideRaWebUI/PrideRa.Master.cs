using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MINOLIA.PrideRa.WebUI
{
    /// <summary>
    /// The admin pages' master: menu, sign-out, script manager and the client alert dialog.
    /// </summary>
    public class PrideRa : MasterPage
    {
        /// <summary>
        /// Sends every row of the grid's list, unpaged, as an Excel download named fileName.xls.
        /// </summary>
        public void ExportToExcel<T>(GridView grid, string fileName)
        {
            grid.AllowPaging = false;
            grid.DataBind();
            using (StringWriter writer = new StringWriter())
            using (HtmlTextWriter html = new HtmlTextWriter(writer))
            {
                grid.RenderControl(html);
                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
                Response.Write(writer.ToString());
                Response.End();
            }
        }

        protected void lnkSignOut_Click(object sender, EventArgs e)
        {
            Session.Abandon();
            Response.Redirect("~/Admin/Default.aspx", false);
        }
    }
}
