/*
 * Lets an admin send the newsletter named by the UniqueID query value to all eligible subscribers
 * or to rows ticked in a grid. The first load fills the grid; Proceed re-reads the id, loads the
 * newsletter and active accounts, emails each chosen account through WebSession, then shows a
 * success dialog linking back to the newsletter list.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MINOLIA.PrideRa.WebUI.Admin.Newsletter
{
  public partial class SendNewsletters : Page
  {
    /// <summary>
    /// Not kept across postbacks, so the Proceed handler parses the id again from the query string.
    /// </summary>
    private Guid newsLetterID = Guid.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
      WebSession.RedirectToAdminDashBoard(false);

      if (!IsPostBack)
      {
        try
        {
          // A missing UniqueID fails in ToString and a malformed one in Guid.Parse; either
          // exception lands in the catch and sends the admin back to the list.
          newsLetterID = Guid.Parse(Request.QueryString["UniqueID"].ToString());
          BindUserList(string.Empty, DateTime.MinValue, DateTime.MinValue);
        }
        catch 
        {
          Response.Redirect("~/Admin/Newsletter/Newsletters.aspx", false);
        }
      }
    }


    private void BindUserList(string searchWord, DateTime fromDate, DateTime toDate)
    {
      var lst = UserAccountBL.GetList(Guid.Empty, string.Empty, string.Empty, searchWord, fromDate, toDate);
      // Keeps only role "user" accounts (compared trimmed and lower-case) that are subscribed and
      // active, newest first.
      lst = lst.Where(pb => pb.UserRoleType.Trim().ToLower() == "user" && pb.IsSubscribed && pb.IsActive)
          .OrderByDescending(pb => pb.CreatedDate).ToList();

      grdCustomers.DataSource = lst;
      grdCustomers.DataBind();
    }

    protected void btnProceed_Click(object sender, EventArgs e)
    {
      // On a missing or malformed value TryParse sets the id to Guid.Empty.
      Guid.TryParse(Request.QueryString["UniqueID"], out newsLetterID);

      var newsletter = NewsLettersBL.GetItem(newsLetterID, string.Empty);
      var userList = UserAccountBL.GetList(Guid.Empty, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);

      if (userList != null && userList.Count > 0)
      {
        userList = userList.Where(a => a.IsActive).ToList();
      }

      UserAccount userAccount = null;
      Guid userAccountID = Guid.Empty;

      if (radioAll.Checked)
      {
        // The grid is ignored here; every active, subscribed "user" account is emailed.
        userList = userList.Where(pb => pb.UserRoleType.Trim().ToLower() == "user" && pb.IsSubscribed).ToList();
        foreach (UserAccount subscriber in userList)
          WebSession.SendNewsLetterEmail(newsletter, subscriber);
      }
      else if (radioSelected.Checked)
      {
        foreach (GridViewRow row in grdCustomers.Rows)
        {
          CheckBox chk = row.FindControl("chkSelect") as CheckBox;
          HiddenField hdUserAccountID = row.FindControl("hdUserAccountID") as HiddenField;

          if (chk != null && chk.Checked)
          {
            userAccountID = Guid.Parse(hdUserAccountID.Value);
            userAccount = userList.Where(pb => pb.UniqueID == userAccountID).FirstOrDefault();

            WebSession.SendNewsLetterEmail(newsletter, userAccount);
          }
        }
      }

      WebUtilities.OpenNewAddEditDialog(this, "Success", "News Letter has been sent successfully.",
                     this.ResolveClientUrl("~/Admin/Newsletter/Newsletters.aspx"));
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
      Response.Redirect("~/Admin/Newsletter/Newsletters.aspx", false);
    }
  }
}
