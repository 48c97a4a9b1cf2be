/*
 * Edits taxes through one form tied to the selected field. Picking a row copies the tax into the
 * form. New puts a fresh Tax in selected and clears the form. Save copies the form back into
 * selected and passes it to TaxBL.Save, and Delete removes selected by TaxID. After a save or a
 * delete the form is reset and the active taxes are reloaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// The taxes: add, change and remove.
    /// </summary>
    public partial class TaxSelection : Page
    {
        /// <summary>
        /// Holds the tax being edited. It is a fresh Tax until a row is picked, and Delete does
        /// nothing while its TaxID is empty.
        /// </summary>
        private Tax selected = new Tax();

        public TaxSelection()
        {
            InitializeComponent();
            LoadTaxes();
        }

        private void LoadTaxes()
        {
            gvTaxes.ItemsSource = TaxBL.GetList(Guid.Empty, string.Empty).Where(t => t.IsActive).ToList();
        }

        private void gvTaxes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection, as New does, fires this handler with no item, and the form
            // is left unchanged.
            if (gvTaxes.SelectedItem == null)
                return;
            selected = (Tax)gvTaxes.SelectedItem;
            txtTaxName.Text = selected.TaxName;
            txtTaxDescription.Text = selected.TaxDescription;
            ddlTaxType.Text = selected.TaxType;
            txtTaxValue.Text = selected.TaxValue.ToString();
            chkDefault.IsChecked = selected.ApplyTaxAsDefault;
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            selected = new Tax();
            gvTaxes.SelectedItem = null;
            // ddlTaxType is not reset here, so the last tax type stays chosen.
            txtTaxName.Text = txtTaxDescription.Text = txtTaxValue.Text = string.Empty;
            chkDefault.IsChecked = false;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The value must parse as a decimal in the current culture, for example "7.5" where
            // '.' is the decimal separator.
            if (txtTaxName.Text.Trim().Length == 0 || !ValidationUtility.ValidateDecimal(txtTaxValue.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please enter the tax name and a valid value", "PrideRa");
                return;
            }
            selected.TaxName = txtTaxName.Text.Trim();
            selected.TaxDescription = txtTaxDescription.Text.Trim();
            selected.TaxType = ddlTaxType.Text;
            selected.TaxValue = decimal.Parse(txtTaxValue.Text.Trim());
            selected.ApplyTaxAsDefault = chkDefault.IsChecked == true;
            selected.CreatedBy = AppSession.CurrentAdminUser.UniqueID;
            TaxBL.Save(selected);
            // Resets the form and selected through the New handler, so the next Save creates a tax
            // rather than changing this one.
            btnNew_Click(sender, e);
            LoadTaxes();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Returns when no stored tax is selected or the user declines the confirmation.
            if (selected.TaxID == Guid.Empty || !App.ConfirmationDialog("Remove " + selected.TaxName + "?", "Tax"))
                return;
            TaxBL.Delete(selected.TaxID);
            btnNew_Click(sender, e);
            LoadTaxes();
        }
    }
}
