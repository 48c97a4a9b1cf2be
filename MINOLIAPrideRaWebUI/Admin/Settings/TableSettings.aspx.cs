/*
 * Admin page for keeping a list of tables, each with a name and an optional capacity. It lets the
 * admin add tables and edit or delete rows in gvTables. Every change goes through LayoutBL and
 * ends with LoadTableDetails, which rereads the list, rebinds the grid and clears the add form.
 * Deleting takes two postbacks: RowDeleting stores the row's ID on btnDeleteTable and asks the
 * client to confirm, then btnDeleteTable_Click deletes the row. Add and update both call
 * ValidateTableSettings first, which reports errors by client script next to the box at fault.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.WebUI.Admin.Settings
{
    public partial class TableSettings : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadTableDetails();
        }

        protected void btnSaveTableSetting_Click(object sender, EventArgs e)
        {
            if (ValidateTableSettings(txtTableName, txtTableCapacity))
            {
                // No TableID is set, so this is saved as a new table; a blank capacity is stored
                // as 0.
                LayoutBL.Save(new Layouts
                {
                    IsActive = true,
                    CreatedBy = WebSession.CurrentAdminUser != null && WebSession.CurrentAdminUser.UniqueID != Guid.Empty ? WebSession.CurrentAdminUser.UniqueID : Guid.Empty,
                    TableName = txtTableName.Text.Trim(),
                    TableCapacity = string.IsNullOrEmpty(txtTableCapacity.Text) ? 0 : int.Parse(txtTableCapacity.Text.Trim())
                });
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "ShowAlert('Table saved successfully','PrideRa')", true);
                LoadTableDetails();
            }
        }

        protected void gvTables_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // An EditIndex of -1 leaves edit mode, and the grid must be rebound for the change to
            // show.
            gvTables.EditIndex = -1;
            LoadTableDetails();
        }

        private void LoadTableDetails()
        {
            var list = LayoutBL.GetList(Guid.Empty);
            if (list != null && list.Count > 0)
            {
                // Only active tables are listed; a null or empty list is bound unchanged.
                list = (from a in list
                        where a.IsActive
                        select a).ToList();
            }
            gvTables.DataSource = list;
            gvTables.DataBind();

            // Reset Text boxes
            txtTableName.Text = txtTableCapacity.Text = string.Empty;
        }

        protected void gvTables_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Rebinding after setting the index renders that row with its edit template.
            gvTables.EditIndex = e.NewEditIndex;
            LoadTableDetails();
        }

        protected void gvTables_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            Guid _id = Guid.Parse(gvTables.DataKeys[e.RowIndex].Value.ToString());
            // The ID stays on the delete button so the confirmed click can read it back; no data
            // is removed here.
            btnDeleteTable.Attributes["data-TableID"] = _id.ToString();
            LoadTableDetails();
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "ConfirmDelete();", true);
        }

        protected void gvTables_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            Guid _id = Guid.Parse(gvTables.DataKeys[e.RowIndex].Value.ToString());

            GridViewRow row = gvTables.Rows[e.RowIndex];
            // These locals hide the page's add-form boxes of the same names, so validation and
            // saving use the row's edit boxes.
            TextBox txtTableName = (TextBox)row.Cells[1].FindControl("txtNameEdit");
            TextBox txtTableCapacity = (TextBox)row.Cells[2].FindControl("txtTableCapacityEdit");

            if (ValidateTableSettings(txtTableName, txtTableCapacity))
            {
                // The stored record supplies TablePosition and TableType, which the grid does not
                // edit; without it they would be saved as null.
                Layouts stored = LayoutBL.GetList(_id).FirstOrDefault();
                LayoutBL.Save(new Layouts
                    {
                        TableID = _id,
                        TableName = txtTableName.Text.Trim(),
                        TableCapacity = string.IsNullOrEmpty(txtTableCapacity.Text.Trim()) ? 0 : int.Parse(txtTableCapacity.Text.Trim()),
                        IsActive = true,
                        CreatedBy = WebSession.CurrentAdminUser != null && WebSession.CurrentAdminUser.UniqueID != Guid.Empty ? WebSession.CurrentAdminUser.UniqueID : Guid.Empty
                        ,TablePosition = stored != null ? stored.TablePosition : null, TableType = stored != null ? stored.TableType : null
                    }
                    );

                gvTables.EditIndex = -1;
                LoadTableDetails();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "ShowAlert('Tax Updated successfully','PrideRa')", true);
            }
        }

        protected void btnDeleteTable_Click(object sender, EventArgs e)
        {
            // Reads the ID set by gvTables_RowDeleting; Guid.Parse throws if the attribute is
            // missing.
            Guid _id = Guid.Parse(btnDeleteTable.Attributes["data-TableID"]);

            // The grid is refreshed and the message shown only if the delete succeeds.
            if (LayoutBL.Delete(_id))
            {
                LoadTableDetails();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "ShowAlert('Table removed successfully','PrideRa')", true);
            }
        }

        private bool ValidateTableSettings(TextBox TableName, TextBox TableCapacity)
        {
            // Checks run in order and stop at the first failure, so only one message appears at a
            // time.
            if (string.IsNullOrEmpty(TableName.Text.Trim()))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "validationMsgTop('#" + TableName.ClientID + "', 'Please enter a Table Name.'); ", true);
                return false;
            }

            // A blank capacity passes and is later saved as 0; a value such as "abc" fails.
            if (!string.IsNullOrEmpty(TableCapacity.Text.Trim()) && !ValidationUtility.ValidateInt(TableCapacity.Text.Trim()))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "PrideRa", "validationMsgTop('#" + TableCapacity.ClientID + "', 'Please enter a valid number in Table capacity.'); ", true);
                return false;
            }

            return true;
        }
    }
}
