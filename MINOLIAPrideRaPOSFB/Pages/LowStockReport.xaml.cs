/*
 * Lists active, sellable products whose actual plus reserve stock is at or below their low-stock
 * level, sorted by name. The list loads with an empty keyword when the page opens and again with
 * the trimmed search text on each search, and the grid can be exported.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for LowStockReport.xaml
    /// </summary>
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
            // Exports whatever rows the grid currently shows.
            Helpers.ExcelExportHelper.Export(gvLowStockReport, "LowStockReport");
        }

        private void LoadReport(string Keyword = "")
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Collections.Generic.List<Entities.Products> pcList = BAL.ProductsBL.GetList(Guid.Empty, Keyword);
                // Equality counts as low: actual 3 plus reserve 2 against an indication of 5 is
                // kept, but against an indication of 4 it is dropped.
                pcList = pcList.Where(pb => (pb.ActualStock + pb.ReserveStock) <= pb.LowStockIndication && pb.IsSales == true && pb.IsActive == true).OrderBy(pb => pb.ProductName).ToList();

                // The assignment goes through the grid's Dispatcher, so it runs on the thread that
                // owns the control.
                gvLowStockReport.Dispatcher.BeginInvoke(new Action(() =>
                {
                    gvLowStockReport.ItemsSource = pcList;
                }));
                if (pcList.Count == 0)
                {
                    MessageBox.Show("No Products Found!", "Search Result", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            });
        }
    }
}
