/*
 * Shows the 20 active products with the lowest actual stock in gvLowStockReport, loaded once when
 * the page is built.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for DeliveryReport.xaml
    /// </summary>
    public partial class DeliveryReport : Page
    {
        public DeliveryReport()
        {
            InitializeComponent();
            LoadReport();
        }

        private void LoadReport()
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Collections.Generic.List<Entities.Products> ProductList = BAL.ProductsBL.GetList(Guid.Empty, string.Empty);
                // Ascending sort puts the lowest ActualStock first, so products with stock 0, 2
                // and 7 appear in that order before any higher ones.
                ProductList = ProductList.Where(pb => pb.IsActive == true).OrderBy(pb => pb.ActualStock).ToList();

                gvLowStockReport.Dispatcher.BeginInvoke(new Action(() =>
                {
                    gvLowStockReport.ItemsSource = ProductList.Take(20);

                }));
            });
        }
    }
}
