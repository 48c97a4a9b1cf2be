using System.Linq;
using System.Windows;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Adds an item that is not on the menu, through the miscellaneous product. Tag is "True"
    /// when an item was added.
    /// </summary>
    public partial class MiscItems : Window
    {
        public MiscItems()
        {
            InitializeComponent();
            Tag = "False";
            Loaded += (sender, e) => txtItemName.Focus();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (txtItemName.Text.Trim().Length == 0 || !ValidationUtility.ValidateDecimal(txtPrice.Text.Trim()) || !ValidationUtility.ValidateInt(txtQuantity.Text.Trim()) || int.Parse(txtQuantity.Text.Trim()) <= 0)
            {
                App.ShowErrorMessageBox("Please enter the item, a valid price and a quantity.", "PrideRa");
                return;
            }
            Products template = AppSession.ProductsList.FirstOrDefault(p => p.IsMiscellaneous);
            if (template == null)
            {
                App.ShowErrorMessageBox("No miscellaneous product is set up.", "PrideRa");
                return;
            }
            if (AppSession.CurrentOrders == null)
                AppSession.CurrentOrders = new Orders { Mode = GlobalConfigurations.Mode.Add };
            // The line's values go on a copy, so the listed product keeps its own name and price.
            template = new Products { UniqueID = template.UniqueID, EarliestAvailableDays = template.EarliestAvailableDays };

            template.ProductName = txtItemName.Text.Trim();
            template.ProductDescriptions = txtRemarks.Text.Trim();
            template.UnitPrice = decimal.Parse(txtPrice.Text.Trim());
            AppSession.AddProductToCart(AppSession.CurrentOrders, template, template.UnitPrice, string.Empty, 0, int.Parse(txtQuantity.Text.Trim()), 0, template.ProductDescriptions, true, true, 0, "");
            Tag = "True";
            Close();
        }
    }
}
