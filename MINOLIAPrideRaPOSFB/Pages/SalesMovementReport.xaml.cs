/*
 * When the page is built, it fetches all products, keeps the active ones, sorts them by
 * ActualStock from lowest up and binds the first 20 to gvLowStockReport. Export saves that grid as
 * SalesMovementReport.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for SalesMovementReport.xaml
    /// </summary>
    public partial class SalesMovementReport : Page
    {
        public SalesMovementReport()
        {
            InitializeComponent();
            LoadReport();
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            Helpers.ExcelExportHelper.Export(gvLowStockReport, "SalesMovementReport");
        }

        private void LoadReport()
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Collections.Generic.List<Entities.Products> ProductList = BAL.ProductsBL.GetList(Guid.Empty, string.Empty);
                ProductList = ProductList.Where(pb => pb.IsActive == true).OrderBy(pb => pb.ActualStock).ToList();

                gvLowStockReport.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Take(20) yields fewer rows when there are under 20 active products, and the
                    // grid then shows all of them.
                    gvLowStockReport.ItemsSource = ProductList.Take(20);

                }));
            });
        }
    }
}
