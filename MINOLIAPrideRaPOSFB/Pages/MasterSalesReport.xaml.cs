/*
 * Shows a master sales report for a date range: the search button reads two date pickers and
 * passes them to BindReport, which fetches a DataTable and binds it to the grid; the generate
 * button exports the grid's contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.POSFB.Helpers;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for MasterSalesReport.xaml
    /// </summary>
    public partial class MasterSalesReport : Page
    {
        public MasterSalesReport()
        {
            InitializeComponent();
        }

        private void BindReport(DateTime StartDate, DateTime EndDate)
        {
            Controls.Loading.ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (bw, we) =>
            {
                // The query runs inside the delegate handed to ProgressDialog.Execute.
                DataTable dt = BAL.ReportsBL.GetMasterSalesReport(StartDate, EndDate);

                // BeginInvoke queues the ItemsSource assignment on the grid's dispatcher, the
                // thread that owns the control.
                gvMasterSales.Dispatcher.BeginInvoke((Action)(() => { gvMasterSales.ItemsSource = dt.DefaultView; }));
            });
        }
        private void btnSearch_Click_1(object sender, RoutedEventArgs e)
        {
            // An unselected picker yields DateTime.MinValue.
            DateTime StartDate = dtStartDate.SelectedDate != null ? dtStartDate.SelectedDate.Value : DateTime.MinValue;
            DateTime EndDate = dtEndDate.SelectedDate != null ? dtEndDate.SelectedDate.Value : DateTime.MinValue;
            BindReport(StartDate, EndDate);
        }

        private void btnGenerate_Click_1(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvMasterSales, "MasterSalesReport");
        }
    }
}
