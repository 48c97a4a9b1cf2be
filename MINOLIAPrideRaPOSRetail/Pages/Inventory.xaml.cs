/*
 * Shows the active products that are not miscellaneous, sorted by name and narrowed by a search
 * keyword, and prints barcode labels for the selected rows. The number of labels comes from a text
 * box and is checked before it is parsed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Helper;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// The active products with their stock, colour and size; barcode labels for the chosen ones.
    /// </summary>
    public partial class Inventory : Page
    {
        public Inventory()
        {
            InitializeComponent();
            LoadProducts(string.Empty);
        }

        private void LoadProducts(string keyword)
        {
            gvProducts.ItemsSource = ProductsBL.GetList(Guid.Empty, keyword).Where(p => p.IsActive && !p.IsMiscellaneous).OrderBy(p => p.ProductName).ToList();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            LoadProducts(txtSearch.Text.Trim());
        }

        private void btnPrintBarcode_Click(object sender, RoutedEventArgs e)
        {
            // Both checks must pass before int.Parse runs. With no row selected, or text that is
            // not an integer such as "abc", an error is shown and nothing prints.
            if (gvProducts.SelectedItems.Count == 0 || !ValidationUtility.ValidateInt(txtCopies.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please choose the products and the number of labels", "PrideRa");
                return;
            }
            // The selected rows are cast to Products, the type the grid was filled with.
            BarcodePrintHelper.PrintBarcode(gvProducts.SelectedItems.Cast<Products>().ToList(), int.Parse(txtCopies.Text.Trim()));
        }
    }
}
