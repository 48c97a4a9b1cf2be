/*
 * Admin page whose buttons either navigate its inner frame "frmAdmin" to other admin pages or open
 * modal dialogs owned by the main window. The settings button is shown only when the logged-in
 * user's name matches one of two fixed names.
 */
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for Admin.xaml
    /// </summary>
    public partial class Admin : Page
    {
        public Admin()
        {
            InitializeComponent();
            if (AppSession.CurrentAdminUser != null)
            {
                // Lower-casing the stored name makes the match case-insensitive. Any other name,
                // or no logged-in user, collapses the button.
                if(AppSession.CurrentAdminUser.UserName.ToLower().Equals("admin") || AppSession.CurrentAdminUser.UserName.ToLower().Equals("azvicadmin"))
                {
                    btnAppSettings.Visibility = Visibility.Visible;
                }
                else
                {
                    btnAppSettings.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                btnAppSettings.Visibility = Visibility.Collapsed;
            }
        }

        public void OpenPendingTransaction()
        {
            // FindName resolves the frame by its XAML name. Each call creates a new page instance,
            // so navigating again starts that page fresh.
            Frame frmAdmin = this.FindName("frmAdmin") as Frame;
            frmAdmin.Navigate(new PendingTransactions());
        }

        private void btnPendingTransaction_Click(object sender, RoutedEventArgs e)
        {
            OpenPendingTransaction();
        }

        private void btnCompletedTransaction_Click(object sender, RoutedEventArgs e)
        {
            Frame frmAdmin = this.FindName("frmAdmin") as Frame;
            frmAdmin.Navigate(new SuccessfulTransactions());
        }

        private void btnPrinters_Click(object sender, RoutedEventArgs e)
        {
            SelectPrinter sp = new SelectPrinter();
            // Owning the dialog by the main window keeps it above that window. ShowDialog blocks
            // here until the dialog closes.
            sp.Owner = Application.Current.MainWindow;
            sp.ShowInTaskbar = false;
            sp.ShowDialog();
        }

        private void btnSync_Click(object sender, RoutedEventArgs e)
        {
            Frame frmAdmin = this.FindName("frmAdmin") as Frame;
            frmAdmin.Navigate(new SyncToLiveDatabase());
        }

        /// <summary>
        /// Opens the same SelectPrinter dialog as btnPrinters_Click.
        /// </summary>
        private void btnHappyHoursDiscount_Click(object sender, RoutedEventArgs e)
        {
            SelectPrinter sp = new SelectPrinter();
            sp.Owner = Application.Current.MainWindow;
            sp.ShowInTaskbar = false;
            sp.ShowDialog();
        }

        private void btnHappyHour_Click(object sender, RoutedEventArgs e)
        {
            HappyHourSelection sp = new HappyHourSelection();
            sp.Owner = Application.Current.MainWindow;
            sp.ShowInTaskbar = false;
            sp.ShowDialog();
        }

        private void btnTax_Click(object sender, RoutedEventArgs e)
        {
            Frame frmAdmin = this.FindName("frmAdmin") as Frame;
            frmAdmin.Navigate(new TaxSelection());
        }

        private void btnTable_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnAppSettings_Click_1(object sender, RoutedEventArgs e)
        {
            Frame frmAdmin = this.FindName("frmAdmin") as Frame;
            frmAdmin.Navigate(new AppSettings());
        }
    }
}
