/*
 * Lists low-stock products and lets the user export the grid. The constructor loads with an empty
 * keyword and Search reloads with the trimmed text. Each load fetches and filters inside
 * ProgressDialog.Execute, then binds gvLowStockReport through its Dispatcher.
 */
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    public partial class LowStockReport : Page
    {
        public LowStockReport()
        {
            InitializeComponent();
            LoadReport("");
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            LoadReport(txtSearch.Text.Trim());
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvLowStockReport, "LowStockReport");
        }

        private void LoadReport(string Keyword = "")
        {
            ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (bw, we) =>
            {
                var pcList = BAL.ProductsBL.GetList(Guid.Empty, Keyword);
                // A product is kept when its actual plus reserve stock is at or below
                // LowStockIndication and it is both for sale and active. For example, 3 + 2 = 5
                // against an indication of 5 qualifies, while 6 would not. The results are sorted
                // by name.
                pcList = pcList
                        .Where(pb =>
                                pb.ActualStock + pb.ReserveStock <= pb.LowStockIndication 
                                && pb.IsSales && pb.IsActive
                              ).OrderBy(pb => pb.ProductName).ToList();
                gvLowStockReport.Dispatcher.BeginInvoke(
                    new Action(
                        delegate
                        {
                            gvLowStockReport.ItemsSource = pcList;
                        }
                    )
                );
                // An empty result still binds an empty grid and then shows a notice.
                if (pcList.Count == 0)
                    MessageBox.Show("No Products Found!", "Search Result", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            );
        }
    }
}
