/*
 * Shows the 20 active products with the smallest ActualStock as soon as the page is built: the
 * list is fetched and sorted inside ProgressDialog.Execute, then bound to gvLowStockReport.
 */
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    public partial class DeliveryReport : Page
    {
        public DeliveryReport()
        {
            InitializeComponent();
            LoadReport();
        }

        private void LoadReport()
        {
            ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (bw, we) =>
            {
                var ProductList = BAL.ProductsBL.GetList(Guid.Empty, string.Empty);
                // The sort is ascending, so stocks 0, 4 and 9 list as 0, 4, 9, and ToList fixes
                // that result before the grid reads it.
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
