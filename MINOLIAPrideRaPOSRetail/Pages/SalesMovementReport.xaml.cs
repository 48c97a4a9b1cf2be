/*
 * Shows the 20 active products with the smallest ActualStock once the page is built, and exports
 * that grid as SalesMovementReport. The list is fetched, filtered and sorted inside
 * ProgressDialog.Execute.
 */
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    public partial class SalesMovementReport : Page
    {
        public SalesMovementReport()
        {
            InitializeComponent();
            LoadReport();
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvLowStockReport, "SalesMovementReport");
        }

        private void LoadReport()
        {
            ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (bw, we) =>
            {
                var ProductList = BAL.ProductsBL.GetList(Guid.Empty, string.Empty);
                // Inactive products drop out first, then the rest are sorted from the lowest
                // ActualStock up. ToList fixes that order before the grid reads it.
                ProductList = ProductList.Where(pb => pb.IsActive).OrderBy(pb => pb.ActualStock).ToList();
                gvLowStockReport.Dispatcher.BeginInvoke(
                    new Action(
                        delegate
                        {
                            gvLowStockReport.ItemsSource = ProductList.Take(20);
                        }
                    )
                );
            }
            );
        }
    }
}
