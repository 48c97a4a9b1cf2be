using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.POSRetail.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// The reports: each button shows its report beside the list; daily sales opens its window.
    /// </summary>
    public partial class Reports : Page
    {
        public Reports()
        {
            InitializeComponent();
        }

        private void btnDailySales_Click(object sender, RoutedEventArgs e)
        {
            // Daily sales is a modal window owned by the main window, so this call blocks until it
            // closes. The other reports show inside frmReport.
            new DailySalesReport { Owner = Application.Current.MainWindow }.ShowDialog();
        }

        private void btnBestSellers_Click(object sender, RoutedEventArgs e)
        {
            // Every click builds a new page, so no filter chosen on an earlier visit is kept.
            frmReport.Navigate(new BestSellerReport());
        }

        private void btnLowStock_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new LowStockReport());
        }

        private void btnNeverPurchased_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new ProductsNeverPurchasedReport());
        }

        private void btnRegisteredCustomers_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new RegisteredCustomers());
        }

        private void btnDelivery_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new DeliveryReport());
        }

        private void btnOnlineAnalytics_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new OnlineAnalyticsReport());
        }

        private void btnSalesMovement_Click(object sender, RoutedEventArgs e)
        {
            frmReport.Navigate(new SalesMovementReport());
        }
    }
}
