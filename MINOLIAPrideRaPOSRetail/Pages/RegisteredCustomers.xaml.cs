/*
 * Shows the table from ReportsBL.GetRegisteredCustomers for a date range and lets the user export
 * it. The page opens with both pickers set to now and loads that range, and Search reloads with
 * the chosen dates. The query runs inside ProgressDialog.Execute, and the table's DefaultView is
 * bound to gvCustomers through its Dispatcher.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    public partial class RegisteredCustomers : Page
    {
        public RegisteredCustomers()
        {
            InitializeComponent();
            txtStartDate.SelectedDate = txtEndDate.SelectedDate = DateTime.Now;
            LoadReport(DateTime.Now, DateTime.Now);
        }

        private void LoadReport(DateTime startDate, DateTime endDate)
        {
            ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (bw, we) =>
            {
                var dt = ReportsBL.GetRegisteredCustomers(startDate, endDate);
                // BeginInvoke queues the binding on the grid's own thread without waiting, since
                // WPF controls may only be changed there.
                gvCustomers.Dispatcher.BeginInvoke(
                    new Action(
                        delegate
                        {
                            gvCustomers.ItemsSource = dt.DefaultView;
                        }
                    )
                );
            }
            );
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvCustomers, "RegisteredCustomers");
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            //Validation
            if (txtStartDate.SelectedDate.HasValue && txtEndDate.SelectedDate.HasValue)
            {
                // This runs only when both pickers hold a date. If one is missing, the error box
                // appears instead and the grid stays as it is.
                LoadReport(txtStartDate.SelectedDate.Value, txtEndDate.SelectedDate.Value);
            }
            else
            {
                MessageBox.Show("Please select both the start date and end date", "Error!",
                                MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
