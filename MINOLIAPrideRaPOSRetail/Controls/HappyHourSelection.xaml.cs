/*
 * Lists the stored happy-hour periods in a grid and edits them through a form that mirrors the
 * chosen row. The `selected` field is the record the form writes into. Picking a row points it at
 * that row's object, and New points it at a fresh one. Save and Delete act on it, then reset the
 * form through btnNew_Click and reload the grid. A record counts as new while its UniqueID is
 * Guid.Empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// The happy-hour periods: add, change, switch on or off and remove.
    /// </summary>
    public partial class HappyHourSelection : Window
    {
        /// <summary>
        /// Starts as a blank record, so Save works before any row is picked, while Delete refuses
        /// it because its UniqueID is empty.
        /// </summary>
        private HappyHours selected = new HappyHours();

        public HappyHourSelection()
        {
            InitializeComponent();
            LoadHappyHours();
        }

        private void LoadHappyHours()
        {
            gvHappyHours.ItemsSource = HappyHourPromoBL.GetList(Guid.Empty);
        }

        private void gvHappyHours_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection, as btnNew_Click does, raises this event with no item;
            // returning here keeps the blank form and record that New set up.
            if (gvHappyHours.SelectedItem == null)
                return;
            // The form edits the grid's own object, and typed values are copied onto it only when
            // Save runs.
            selected = (HappyHours)gvHappyHours.SelectedItem;
            txtPromoName.Text = selected.PromoName;
            txtStartTime.Text = selected.DisplayStartTime;
            txtEndTime.Text = selected.DisplayEndTime;
            chkEnabled.IsChecked = selected.IsEnabled;
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            selected = new HappyHours();
            gvHappyHours.SelectedItem = null;
            txtPromoName.Text = txtStartTime.Text = txtEndTime.Text = string.Empty;
            chkEnabled.IsChecked = true;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            TimeSpan start, end;
            if (txtPromoName.Text.Trim().Length == 0 || !TimeSpan.TryParse(txtStartTime.Text.Trim(), out start) || !TimeSpan.TryParse(txtEndTime.Text.Trim(), out end))
            {
                App.ShowErrorMessageBox("Please enter a name and the hours as HH:mm", "PrideRa");
                return;
            }
            selected.PromoName = txtPromoName.Text.Trim();
            // Both times are anchored to today's date, so "17:30" becomes today at 17:30; an end
            // earlier than the start, such as 22:00 to 02:00, is stored as given.
            selected.StartTime = DateTime.Today + start;
            selected.EndTime = DateTime.Today + end;
            selected.DisplayStartTime = txtStartTime.Text.Trim();
            selected.DisplayEndTime = txtEndTime.Text.Trim();
            // isNew is read before the first Save, and the follow-up save below depends on it.
            bool isNew = selected.UniqueID == Guid.Empty, enabled = chkEnabled.IsChecked == true;
            selected.IsEnabled = enabled;
            selected.CreatedBy = AppSession.CurrentAdminUser.UniqueID;
            HappyHourPromoBL.Save(selected);
            // A new period is stored switched on, so one meant to be off is saved again.
            if (isNew && !enabled)
            {
                selected.IsEnabled = false;
                HappyHourPromoBL.Save(selected);
            }
            // Resets the form to a blank record, so the next Save creates a new period instead of
            // overwriting this one.
            btnNew_Click(sender, e);
            LoadHappyHours();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // A blank or reset form has an empty UniqueID, so there is nothing stored to remove.
            if (selected.UniqueID == Guid.Empty || !App.ConfirmationDialog("Remove " + selected.PromoName + "?", "Happy Hour"))
                return;
            HappyHourPromoBL.Delete(selected.UniqueID);
            btnNew_Click(sender, e);
            LoadHappyHours();
        }
    }
}
