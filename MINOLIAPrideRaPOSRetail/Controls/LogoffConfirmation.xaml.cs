/*
 * Offers two ways out of the till. Log off clears the session and blanks the customer display
 * before putting the Login page in the main window. Close day opens the daily sales report as a
 * modal window over the main window.
 */
using System.Windows;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Helpers;
using MINOLIA.PrideRa.POSRetail.Pages;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Logs off, or opens the daily sales report, whose closing of the day logs off.
    /// </summary>
    public partial class LogoffConfirmation : Window
    {
        public LogoffConfirmation()
        {
            InitializeComponent();
        }

        private void btnLogoff_Click(object sender, RoutedEventArgs e)
        {
            Close();
            AppSession.ClearCurrentSession();
            PoleDisplayHelper.ClearDisplay();
            ((MasterWindow)Application.Current.MainWindow).LoadPages(new Login(), string.Empty);
        }

        /// <summary>
        /// This window closes before the report opens, so the report is the only dialog left over
        /// the main window.
        /// </summary>
        private void btnCloseDay_Click(object sender, RoutedEventArgs e)
        {
            Close();
            new DailySalesReport { Owner = Application.Current.MainWindow }.ShowDialog();
        }
    }
}
