/*
 * Shows the table returned by ReportsBL.GetProductsNeverPurchased for a start and end date. When
 * the page opens, both pickers and the first load use the current date and time, and each search
 * reloads with the picked dates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for ProductsNeverPurchasedReport.xaml
    /// </summary>
    public partial class ProductsNeverPurchasedReport : Page
    {
        public ProductsNeverPurchasedReport()
        {
            InitializeComponent();
            txtStartDate.SelectedDate = txtEndDate.SelectedDate = DateTime.Now;
            LoadReport(DateTime.Now, DateTime.Now);
        }

        private void LoadReport(DateTime startDate, DateTime endDate)
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Data.DataTable dt = ReportsBL.GetProductsNeverPurchased(startDate, endDate);
                gvProducts.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Binding the table's DefaultView lets the grid show the DataTable rows
                    // directly.
                    gvProducts.ItemsSource = dt.DefaultView;
                }));
            });
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Exports the grid's current rows.
            Helpers.ExcelExportHelper.Export(gvProducts, "ProductsNeverPurchasedReport");
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Search only runs when both pickers hold a date, because the casts below rely on this
            // check; otherwise an error message is shown instead.
            if (txtStartDate.SelectedDate != null && txtEndDate.SelectedDate != null)
            {
                LoadReport((DateTime)(txtStartDate.SelectedDate), (DateTime)(txtEndDate.SelectedDate));
            }
            else
            {
                MessageBox.Show("Please select both the start date and end date", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
