/*
 * Routes each admin button to its screen: most navigate the page's frmAdmin frame to a new page,
 * while the printer and happy-hour buttons open modal dialogs owned by the main window. The
 * app-settings button is shown only for two user names, decided once in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.Entities;

using MINOLIA.PrideRa.POSRetail.Controls;
using MINOLIA.PrideRa.POSRetail.Constants;
namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Interaction logic for Admin.xaml
    /// </summary>
    public partial class Admin : Page
    {
        public Admin()
        {
            InitializeComponent();
            // The user name is lower-cased first, so any casing of the two names matches; with no
            // signed-in admin user the button is collapsed.
            if (AppSession.CurrentAdminUser != null && (AppSession.CurrentAdminUser.UserName.ToLower().Equals("admin") || AppSession.CurrentAdminUser.UserName.ToLower().Equals("azvicadmin")))
            {
                btnAppSettings.Visibility = Visibility.Visible;
            }
            else
            {
                btnAppSettings.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Public and also used by the pending-transaction button; each call navigates to a new
        /// PendingTransactions page rather than reusing one.
        /// </summary>
        public void OpenPendingTransaction()
        {
            (this.FindName("frmAdmin") as Frame).Navigate(new PendingTransactions());
        }

        #region Button Events
        private void btnPendingTransaction_Click(object sender, RoutedEventArgs e)
        {
            OpenPendingTransaction();
        }

        private void btnCompletedTransaction_Click(object sender, RoutedEventArgs e)
        {
            (this.FindName("frmAdmin") as Frame).Navigate(new SuccessfulTransactions());
        }

        private void btnPrinters_Click(object sender, RoutedEventArgs e)
        {
            SelectPrinter objSelectPrinter = new SelectPrinter();
            // Owned by the main window, the dialog stays above it and ShowInTaskbar false keeps it
            // off the taskbar; ShowDialog blocks until it closes.
            objSelectPrinter.Owner = App.Current.MainWindow;
            objSelectPrinter.ShowInTaskbar = false;
            objSelectPrinter.ShowDialog();
        }

        private void btnSync_Click(object sender, RoutedEventArgs e)
        {
            (this.FindName("frmAdmin") as Frame).Navigate(new SyncToLiveDatabase());
        }

        private void btnHappyHoursDiscount_Click(object sender, RoutedEventArgs e)
        {
            SelectPrinter objSelectPrinter = new SelectPrinter();
            objSelectPrinter.Owner = App.Current.MainWindow;
            objSelectPrinter.ShowInTaskbar = false;
            objSelectPrinter.ShowDialog();
        }
        private void btnHappyHour_Click(object sender, RoutedEventArgs e)
        {
            // Same modal pattern as the printer dialog.
            var objHappyHourSelection = new HappyHourSelection();
            objHappyHourSelection.Owner = App.Current.MainWindow;
            objHappyHourSelection.ShowInTaskbar = false;
            objHappyHourSelection.ShowDialog();
        }

        private void btnTax_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new page instance, so the tax screen starts fresh on every
            // visit.
            Frame frmAdmin = (this.FindName("frmAdmin") as Frame);
            frmAdmin.Navigate(new TaxSelection());
        }

        private void btnTable_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnAppSettings_Click_1(object sender, RoutedEventArgs e)
        {
            // Reached only by the users allowed in the constructor, since the button is collapsed
            // for everyone else.
            Frame frmAdmin = (this.FindName("frmAdmin") as Frame);
            frmAdmin.Navigate(new AppSettings());
        }


        #endregion
    }
}
