/*
 * Loads the best-seller rows that ReportsBL.GetTop20Products returns for a date range into the
 * grid, first for today and then on each search. The grid's current contents can be exported
 * through ExcelExportHelper under the name "BestSellers".
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using MINOLIA.PrideRa.Utilities;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Interaction logic for BestSellerReport.xaml
    /// </summary>
    public partial class BestSellerReport : Page
    {
        public BestSellerReport()
        {
            InitializeComponent();
            // Both pickers start on the current date and time, the same range as the first load
            // below.
            txtStartDate.SelectedDate
                    = txtEndDate.SelectedDate
                    = System.DateTime.Now;

            this.LoadReport(System.DateTime.Now, System.DateTime.Now);
        }

        private void LoadReport(System.DateTime startDate, System.DateTime endDate)
        {
            // The query runs in the delegate given to ProgressDialog.Execute, and the result is
            // handed to the grid through its Dispatcher, which owns it.
            ProgressDialog.Execute(
                Application.Current.MainWindow, string.Empty, (bw, we) =>
                {
                    System.Data.DataTable BestSellers = ReportsBL.GetTop20Products(startDate, endDate);

                    gvBestSellers.Dispatcher.BeginInvoke((System.Action)delegate()
                    {
                        gvBestSellers.ItemsSource = BestSellers.DefaultView;
                    });
                }
            );
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Both dates are required; their order is not checked.
            if (txtStartDate.SelectedDate != null && txtEndDate.SelectedDate != null)
            {
                this.LoadReport(txtStartDate.SelectedDate.Value, txtEndDate.SelectedDate.Value);
            }
            else
            {
                MessageBox.Show("Please select both the start date and end date", "Error!", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            // Exports whatever the last finished load placed in the grid.
            ExcelExportHelper.Export(gvBestSellers, "BestSellers");
        }
    }
}
