/*
 * Loads every active product when the page is built, sorts them by ActualStock from lowest up and
 * binds the first 20 to gvLowStockReport. The export button saves that grid under the name
 * OnlineAnalytics.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for OnlineAnalyticsReport.xaml
    /// </summary>
    public partial class OnlineAnalyticsReport : Page
    {
        public OnlineAnalyticsReport()
        {
            InitializeComponent();
            LoadReport();
        }

        private void LoadReport()
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Collections.Generic.List<Entities.Products> ProductList = BAL.ProductsBL.GetList(Guid.Empty, string.Empty);
                ProductList = ProductList.Where(pb => pb.IsActive == true).OrderBy(pb => pb.ActualStock).ToList();

                // The assignment goes through the grid's Dispatcher so it runs on the thread that
                // owns the control, whichever thread runs the loading delegate.
                gvLowStockReport.Dispatcher.BeginInvoke(new Action(() =>
                {
                    gvLowStockReport.ItemsSource = ProductList.Take(20);

                }));
            });
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            Helpers.ExcelExportHelper.Export(gvLowStockReport, "OnlineAnalytics");
        }
    }
}
