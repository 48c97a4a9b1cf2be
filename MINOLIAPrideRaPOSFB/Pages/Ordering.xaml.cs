// ***********************************************
//   This class is designed for the Ordering POS screen. Events pertaning to the ordering POS is maintained
//   in this class.  
// ***********************************************

#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Controls;
using MINOLIA.PrideRa.POSFB.Controls.Loading;
using MINOLIA.PrideRa.POSFB.Helper;
using MINOLIA.PrideRa.POSFB.Helpers;
using MINOLIA.PrideRa.Utilities;

#endregion

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for Ordering.xaml
    /// </summary>
    public partial class Ordering
    {
        #region Properties

        /// <summary>
        /// Gets or sets the master.
        /// </summary>
        /// <value>The master.</value>
        private MasterWindow Master { get; set; }

        /// <summary>
        /// Decides whether BindShoppingCart works out GST or sets it to zero. It starts from
        /// AppSession.ApplyGST and goes back to that value when the cart is cleared or a checkout
        /// is confirmed. Between those points the Apply GST and Remove GST buttons flip it.
        /// </summary>
        private bool GstApplied;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Ordering class.       
        /// </summary>
        public Ordering()
        {
            // Runs first because the named controls, such as btnChangePrice, exist only after the
            // XAML has loaded.
            InitializeComponent();

            // The role text is lowercased before the check, so "SuperAdmin" and "SUPERADMIN" both
            // keep price changes enabled. Any other role, for example "admin", turns the button
            // off.
            if (!MINOLIA.PrideRa.POSFB.Constants.AppSession.CurrentAdminUser.UserRoleType.ToLower().Equals("superadmin"))
            {
                btnChangePrice.IsEnabled = false;
            }

            // The "as" cast gives null if the main window is not a MasterWindow, and LoadMenu and
            // the calls to Master below need it to be set.
            Master = Application.Current.MainWindow as MasterWindow;

            // Must be set before BindShoppingCart below, which reads it to decide whether to add
            // GST and which GST button to show.
            GstApplied = MINOLIA.PrideRa.POSFB.Constants.AppSession.ApplyGST;

            // The menu loads first because LoadMenu goes through Master. An empty keyword lists
            // every product, and the cart bind comes last because it creates the order when none
            // exists and fills in every total label.
            LoadMenu();
            LoadProducts(string.Empty);
            LoadCategory();
            BindShoppingCart();

            Master.ShowHideCopyrightInfo(true);
            Master.UpdateCustomerName();

            // Starts the customer pole display blank for this screen.
            PoleDisplayHelper.ClearDisplay();
        }

        #endregion

        #region Page Methods

        /// <summary>
        /// Loads the products.
        /// </summary>
        /// <param name="searchKeyword">The search keyword.</param>
        private void LoadProducts(string searchKeyword)
        {
            // The filter runs inside the progress dialog, but the list is assigned through
            // BeginInvoke on the product list's dispatcher, so the assignment happens on the UI
            // thread. An empty keyword lets every product through. Otherwise a product matches if
            // the keyword appears, ignoring case, in its name, description, code, additional info,
            // category ID text or unit price text. For example, "12" matches a product priced
            // 12.50. Products that share a name are grouped and only the first is kept, so each
            // name gives one tile, and the tiles are ordered by SequenceNo.
            ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, (fun) => icProductList.Dispatcher.BeginInvoke(new Action(() =>
            {
                icProductList.ItemsSource = AppSession.ProductsList.Where(p => (searchKeyword == string.Empty) || p.ProductName.ToLower().Contains(searchKeyword.ToLower()) || p.ProductDescriptions.ToLower().Contains(searchKeyword.ToLower()) || p.ProductCode.ToLower().Contains(searchKeyword.ToLower()) || p.AdditionalInfo.ToLower().Contains(searchKeyword.ToLower()) || p.ProductCategoryID.ToString().ToLower().Contains(searchKeyword.ToLower()) || p.UnitPrice.ToString().ToLower().Contains(searchKeyword.ToLower())).GroupBy(p => p.ProductName).Select(g => g.First()).OrderBy(a => a.SequenceNo).ToList();
            })));
        }

        /// <summary>
        /// Loads the category.
        /// </summary>
        private void LoadCategory()
        {
            // Each category button carries its category ID in its Tag, which btnCategory_Click
            // reads.
            icCategoryList.ItemsSource = AppSession.CategoryList;
        }

        /// <summary>
        /// Binds the shopping cart.
        /// </summary>
        private void BindShoppingCart()
        {
            // Every cart action ends here to rebuild all the totals. On first use an order is
            // created in Add mode, so the rest of the method can rely on CurrentOrders being set.
            if (AppSession.CurrentOrders == null)
            {
                AppSession.CurrentOrders = new Orders();
                AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            }

            // Clearing ItemsSource first makes the ListBox read the items again. Assigning the
            // same list instance a second time would leave the displayed rows unchanged after
            // lines were edited in place.
            lstShoppingCart.ItemsSource = null;
            lstShoppingCart.ItemsSource = AppSession.CurrentOrders.OrdersDetailsList;

            

            // SubTotal is the sum of every line's Amount before any discount. For example, lines
            // with Amounts of 10.00 and 3.50 give 13.50.
            AppSession.CurrentOrders.SubTotal = AppSession.CurrentOrders.OrdersDetailsList.Select(co => co).Sum(r => r.Amount);

            // An empty cart resets both the happy-hour and the transaction discount, so a fresh
            // order starts with neither.
            if (!AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                AppSession.CurrentOrders.HappyHoursDiscount = AppSession.CurrentOrders.TotalDiscount = 0.00M;
            }

            // Per-line discounts and happy-hour reductions are added up separately, because they
            // go into different fields on the order.
            decimal flatDiscountValueTotal = 0M;
            decimal happyHourDiscount = 0;

            Products MatchingProduct;
            foreach (OrdersDetails od in AppSession.CurrentOrders.OrdersDetailsList)
            {
                if (AppSession.IsHappyHour)
                {
                    // Single needs exactly one product in ProductsList with the line's ProductID;
                    // finding none or several throws.
                    MatchingProduct = AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a).Single();
                    // A product with a HappyHourPrice of zero gets no reduction. Otherwise the
                    // reduction is quantity times the gap between the two prices. For example, 3
                    // units at 8.00 with a happy-hour price of 6.00 give 6.00.
                    happyHourDiscount += (MatchingProduct.HappyHourPrice == 0.00M) ? 0.00M : (od.Quantity * (MatchingProduct.UnitPrice - MatchingProduct.HappyHourPrice));
                }

                // The type is trimmed and lowercased, so the "Dollar" that btnDiscount stores
                // matches. A dollar discount is taken off each unit: quantity 2 with a value of
                // 1.50 gives 3.00.
                if (od.DiscountType.Trim().ToLower().Equals("dollar"))
                {
                    flatDiscountValueTotal += od.Quantity * od.DiscountValue;
                }
                else if (od.DiscountType.Trim().ToLower().Equals("percentage"))
                {
                    // A percentage discount is quantity × OrderPrice × value / 100, without
                    // rounding; for example 2 × 10.00 × 15 / 100 = 3.00. Any other type, such as
                    // an empty one, adds nothing.
                    flatDiscountValueTotal += od.Quantity * (od.OrderPrice * od.DiscountValue / 100);
                }
            }

            // Happy-hour prices set the discount only during happy hour. Outside it, the amount
            // entered with the happy-hour button stands.
            if (AppSession.IsHappyHour)
                AppSession.CurrentOrders.HappyHoursDiscount = happyHourDiscount;

            // Must be stored before ApplyTxnDiscount runs, because that method caps the
            // transaction discount at SubTotal minus this amount.
            AppSession.CurrentOrders.Discount = flatDiscountValueTotal;

            // Turns the order-level DiscountType and DiscountValue into TotalDiscount, or clears
            // them if the result is too large.
            ApplyTxnDiscount();

            // ServiceTax is added as it is already stored on the order. For example, 50.00 − 5.00
            // happy hour − 2.00 transaction − 3.00 line discounts + 0.00 gives 40.00.
            AppSession.CurrentOrders.TotalBeforeGST = AppSession.CurrentOrders.SubTotal - AppSession.CurrentOrders.HappyHoursDiscount - AppSession.CurrentOrders.TotalDiscount - AppSession.CurrentOrders.Discount + AppSession.CurrentOrders.ServiceTax;

            // Only the button for the opposite action is shown: while GST is on, only Remove GST
            // is visible.
            if (GstApplied)
            {
                // The argument is isRemove, so false here means GST is worked out from
                // TotalBeforeGST.
                ApplyGST(false);

                btnApplyGST.Visibility = Visibility.Hidden;
                btnRemoveGST.Visibility = Visibility.Visible;
            }
            else
            {
                // true sets GST to zero.
                ApplyGST(true);

                btnApplyGST.Visibility = Visibility.Visible;
                btnRemoveGST.Visibility = Visibility.Hidden;
            }

            // For example, 40.00 before GST plus 2.80 GST at 7% gives 42.80.
            decimal paymentSum = AppSession.CurrentOrders.TotalBeforeGST + AppSession.CurrentOrders.GST;

            // Rounding is used only when the session turns it on. The rule itself is
            // AppSession.RoundAmount's.
            AppSession.CurrentOrders.Total = AppSession.ApplyRoundTotal ? AppSession.RoundAmount(paymentSum) : paymentSum;

            // This is the signed gap between the rounded and unrounded totals. If RoundAmount
            // turned 42.83 into 42.85, it would be 0.02; rounding down gives a negative value.
            AppSession.CurrentOrders.RoundedAmount = AppSession.CurrentOrders.Total - paymentSum;

            // Runs after TotalBeforeGST is final, because promotion order-total ranges are checked
            // against it.
            ApplyPromotion();

            // The "$ 0.00" format always shows two decimals after a literal "$ ", whatever the
            // current culture.
            this.lblTableName.Text = "Table #: " + AppSession.CurrentOrders.TableNumber;
            this.lblSubTotal.Text = AppSession.CurrentOrders.SubTotal.ToString("$ 0.00");
            this.lblDiscount.Text = AppSession.CurrentOrders.Discount.ToString("$ 0.00");
            this.lblTotalDiscount.Text = AppSession.CurrentOrders.TotalDiscount.ToString("$ 0.00");
            this.lblHappyHoursDiscount.Text = AppSession.CurrentOrders.HappyHoursDiscount.ToString("$ 0.00");
            this.lblServiceTax.Text = AppSession.CurrentOrders.ServiceTax.ToString("$ 0.00");
            this.lblTotalBeforeGST.Text = AppSession.CurrentOrders.TotalBeforeGST.ToString("$ 0.00");
            this.lblGST.Text = AppSession.CurrentOrders.GST.ToString("$ 0.00");
            // The unrounded sum lives only in the local paymentSum and is not stored on the order,
            // so it is shown from there.
            this.lblBeforeRounding.Text = paymentSum.ToString("$ 0.00");
            this.lblRounding.Text = AppSession.CurrentOrders.RoundedAmount.ToString("$ 0.00");
            this.lblTotal.Text = AppSession.CurrentOrders.Total.ToString("$ 0.00");

            // Scrolls to the last line so a newly added item is visible. The check matters because
            // indexing Count − 1 on an empty list would throw.
            if (lstShoppingCart.Items.IsEmpty == false)
                lstShoppingCart.ScrollIntoView(lstShoppingCart.Items[lstShoppingCart.Items.Count - 1]);

            // Clearing the selection means the Delete, Discount and Price buttons fall back to the
            // last line until the user picks one. Focusing the search box raises its GotFocus
            // handler, which clears the box.
            this.lstShoppingCart.SelectedIndex = -1;
            this.txtSearchBox.Focus();
        }

        /// <summary>
        /// Adds the miscellaneous item.
        /// </summary>
        private void AddMiscellaneousItem()
        {
            // The dialog is modal, so the code below runs only after it closes.
            MiscItems objMiscItems = new MiscItems();
            objMiscItems.Owner = Application.Current.MainWindow;
            objMiscItems.ShowInTaskbar = false;
            objMiscItems.ShowDialog();

            // The dialog must leave its Tag as text that parses as True or False; otherwise
            // bool.Parse throws. The cart is rebound only on True.
            if (bool.Parse(objMiscItems.Tag.ToString()))
            {
                BindShoppingCart();
            }
        }

        /// <summary>
        /// Lists products whose own category matches, or that are linked to the category in
        /// ProductsXCategoryList. Products with the same name collapse to one tile, as in
        /// LoadProducts, but these are sorted by name rather than SequenceNo, and the list is set
        /// directly without the progress dialog. Guid.Empty, which comes from a button without a
        /// Tag, matches only products carrying Guid.Empty as a category.
        /// </summary>
        private void LoadCategory(Guid catID)
        {
            var productList = AppSession.ProductsList.Where(products => products.ProductCategoryID == catID || products.ProductsXCategoryList.Where(a => a.ProductCategoryID == catID).Any()).GroupBy(products => products.ProductName).Select(uniqueproducts => uniqueproducts.First()).OrderBy(a => a.ProductName).ToList();
            icProductList.ItemsSource = productList;
        }

        /// <summary>
        /// Loads the menu.
        /// </summary>
        private void LoadMenu()
        {
            // Gives the master window the name of this page's menu button.
            Master.LoadMenu("btnOrder");
        }

        #endregion

        #region Events

        #region Combo Box Related

        /// <summary>
        /// Handles the GotFocus event of the txtSearchBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void txtSearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Removes the "Search" placeholder as soon as the box receives focus, before typing
            // begins.
            txtSearchBox.Text = string.Empty;
        }

        /// <summary>
        /// Handles the LostFocus event of the txtSearchBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void txtSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Puts the "Search" placeholder back only when the box no longer reports focus. The
            // placeholder is not searched for, because searching runs only on KeyUp.
            txtSearchBox.Text = txtSearchBox.IsFocused ? string.Empty : "Search";
        }

        #endregion

        #region Add To Cart

        /// <summary>
        /// Handles the Click event of the btnAddToCart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnAddToCart_Click(object sender, RoutedEventArgs e)
        {
            // Each add sets the table number to "01", replacing any table chosen earlier in the
            // table layout dialog.
            PoleDisplayHelper.ClearDisplay();
            AppSession.CurrentOrders = (AppSession.CurrentOrders == null) ? new Orders() : AppSession.CurrentOrders;
            AppSession.CurrentOrders.TableNumber = "01";

            Button btn = sender as Button;
            // The tile's Tag holds the product's UniqueID as text; Guid.Parse throws if it is
            // anything else.
            Guid productID = Guid.Parse(btn.Tag.ToString());

            // Single throws unless exactly one product has this ID.
            string ProductName = AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductName).Single();
            // Because LoadProducts shows one tile per name, a name shared by several products
            // means there are variants to choose from. For example, a Small and a Large product
            // with the same name give a count of 2, which is more than 1.
            bool hasMoreProducts = AppSession.ProductsList.Where(a => a.ProductName == ProductName).Count() > 1;

            List<ProductsXMeasurements> lstMeasurement;

            // A product whose name is unique can still have variants through its measurements.
            // Only active measurement rows count toward showing the size prompt.
            if (!hasMoreProducts)
            {
                lstMeasurement = ProductsXMeasurementBL.GetList(Guid.Empty, productID);
                if (lstMeasurement != null && lstMeasurement.Count > 0)
                {
                    lstMeasurement = lstMeasurement.Where(a => a.IsActive).ToList();
                }
                // A null or empty list of active measurements means no prompt, and the tapped
                // product is added as it is.
                hasMoreProducts = lstMeasurement != null && lstMeasurement.Count > 0 ? true : false;
            }

            string strTarget = "";
            Guid TargetProductID = Guid.Empty;
            Guid TargetProductMeasureID = Guid.Empty;

            if (hasMoreProducts)
            {
                // A null or empty result from the prompt cancels the add. Otherwise the result is
                // either "productId" or "productId|measurementId".
                strTarget = SelectSize.Prompt(ProductName, productID);
                if (!string.IsNullOrEmpty(strTarget))
                {
                    if (strTarget.IndexOf('|') != -1)
                    {
                        // The text before the first '|' is the product ID and everything after it
                        // is the measurement ID. For "A|B", the index is 1, the product ID is "A"
                        // and the measurement ID is "B".
                        TargetProductID = Guid.Parse(strTarget.Substring(0, strTarget.IndexOf('|')));
                        TargetProductMeasureID = Guid.Parse(strTarget.Substring(strTarget.IndexOf("|") + 1, (strTarget.Length - strTarget.IndexOf("|") - 1)));
                    }
                    else
                    {
                        TargetProductID = Guid.Parse(strTarget);
                        TargetProductMeasureID = Guid.Empty;
                    }
                }
                else
                {
                    return;
                }             

                // An empty product ID means nothing was chosen, so the method returns without
                // adding anything.
                if (TargetProductID != Guid.Empty)
                {
                    productID = TargetProductID;//Changing the added product to target product
                }
                else
                {
                    return;
                }
            }

            // The product, possibly switched to the chosen size, is fetched again through the
            // business layer rather than taken from the session list.
            Products p = ProductsBL.GetItem(productID, string.Empty);

            if (AppSession.CurrentOrders == null)
            {
                AppSession.CurrentOrders = new Orders();
                AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            }

            // Miscellaneous products are not added straight away; they open the open-item dialog
            // instead.
            if (!p.IsMiscellaneous)
            {
                if (TargetProductMeasureID != Guid.Empty)
                {
                    // TargetConversion is passed both as the quantity and as the display quantity,
                    // with the size name as the display name. btnQty_Click later divides Quantity
                    // by DisplayQuantity to get the units in each displayed size.
                    ProductsXMeasurements targetMeasured = ProductsXMeasurementBL.GetItem(TargetProductMeasureID, productID);                    

                    AppSession.AddProductToCart(AppSession.CurrentOrders, p, p.UnitPrice, string.Empty, 0, targetMeasured.TargetConversion, 0, string.Empty, true, false, targetMeasured.TargetConversion, targetMeasured.TargetSizeName);
                }
                else
                {
                    // An ordinary product is added with quantity 1 and display quantity 0.
                    // btnQty_Click treats 0 as a line without a size conversion.
                    AppSession.AddProductToCart(AppSession.CurrentOrders, p, p.UnitPrice, string.Empty, 0, 1, 0, string.Empty, true, false, 0, "");
                }

                // The totals are rebuilt, then the full product list is reloaded, which drops any
                // search or category filter.
                BindShoppingCart();

                LoadProducts(string.Empty);
            }
            else
            {
                AddMiscellaneousItem();
            }

            // The line just added is the last with this ProductID: open items share one product.
            var itemToDisplay = AppSession.CurrentOrders.OrdersDetailsList.Where(a => a.ProductID == productID).LastOrDefault();

            // DisplayOrderDetails receives null when no cart line has this ProductID, for example
            // when the open-item dialog added nothing.
            PoleDisplayHelper.DisplayOrderDetails(itemToDisplay);
        }
        #endregion
        #region Clear Cart

        /// <summary>
        /// Handles the Click event of the btnClearCart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnClearCart_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the order with an empty one in Add mode and clears the current user. GST
            // goes back to the session default, so a toggle does not carry over to the next order.
            AppSession.CurrentOrders = new Orders();
            AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            AppSession.CurrentUser = null;

            GstApplied = MINOLIA.PrideRa.POSFB.Constants.AppSession.ApplyGST;
            // With the cart empty, the rebind sets the subtotal to zero and clears both the
            // happy-hour and the transaction discount.
            BindShoppingCart();

            PoleDisplayHelper.ClearDisplay();
        }

        #endregion

        #region Delete

        /// <summary>
        /// Handles the Click event of the btnDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected line or, when nothing is selected, the last line. An empty cart
            // leaves nothing to delete, and the method does nothing.
            OrdersDetails objOrdersDetails = lstShoppingCart.SelectedItem as OrdersDetails;

            if (objOrdersDetails == null)
            {
                objOrdersDetails = AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
            }

            if (objOrdersDetails != null)
            {
                // After the line is removed, the rebind works out every total again without it.
                AppSession.RemoveProductFromCart(AppSession.CurrentOrders, objOrdersDetails);
                BindShoppingCart();
            }
        }

        #endregion

        #region Search Box Related

        /// <summary>
        /// Handles the KeyUp event of the txtSearchBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void txtSearchBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Each key release searches again with the trimmed text, so "  tea " searches for
            // "tea". An empty box lists every product.
            LoadProducts(txtSearchBox.Text.Trim());
        }

        #endregion

        #region Additional Options Related

        /// <summary>
        /// Handles the Click event of the btnCheckout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnCheckout_Click(object sender, RoutedEventArgs e)
        {
            // Checkout needs at least one line. The pole display shows the total in the current
            // culture's currency format.
            if (AppSession.CurrentOrders != null && AppSession.CurrentOrders.OrdersDetailsList.Count > 0)
            {
                PoleDisplayHelper.DisplayItem("Payment due", " ", string.Format("{0:C}", AppSession.CurrentOrders.Total));

                MINOLIA.PrideRa.POSFB.Controls.OrderConfirmation objOrderConfirmation = new MINOLIA.PrideRa.POSFB.Controls.OrderConfirmation();
                objOrderConfirmation.Owner = Application.Current.MainWindow;
                objOrderConfirmation.ShowInTaskbar = false;
                objOrderConfirmation.ShowDialog();

                // The cart is rebound and GST reset to the session default only when the dialog
                // leaves Tag as "True".
                if (bool.Parse(objOrderConfirmation.Tag.ToString()))
                {
                    GstApplied = MINOLIA.PrideRa.POSFB.Constants.AppSession.ApplyGST;
                    BindShoppingCart();
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please add any Items to the cart", "PrideRa");
            }
        }

        /// <summary>
        /// Handles the Click event of the btnQty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnQty_Click(object sender, RoutedEventArgs e)
        {
            // A line must be selected; otherwise the error below is shown.
            if (lstShoppingCart.SelectedItem != null)
            {
                var selectedItem = lstShoppingCart.SelectedItem as OrdersDetails;

                string iQty = UserPrompt.Prompt("Please enter the new quantity for " + selectedItem.ProductName, "Quantity Change", "", InputType.Text);

                // A null result means the prompt was cancelled, and nothing changes.
                if (iQty != null)
                {
                    // Checking first keeps Int32.Parse below from running on text that is not a
                    // whole number.
                    if (!ValidationUtility.ValidateInt(iQty))
                    {
                        App.ShowErrorMessageBox("Please enter valid Quantity.", "PrideRa");
                        return;
                    }

                    if (selectedItem == null)
                    {
                        selectedItem = AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
                    }

                    if (selectedItem != null)
                    {
                        Products objProducts = null;

                        // For a stocked line, the product is found again in ProductsList by ID;
                        // Single needs exactly one match.
                        if (!selectedItem.IsMiscellaneous)
                        {

                            objProducts = AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();
                        }
                        else
                        {
                            // A copy of the first miscellaneous product in ProductsList takes this
                            // line's name, description and price; the listed product keeps its own.
                            objProducts = new Products { UniqueID = AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                            objProducts.IsMiscellaneous = selectedItem.IsMiscellaneous;
                            objProducts.ProductName = selectedItem.ProductName;
                            objProducts.ProductDescriptions = selectedItem.Remarks;
                            objProducts.UnitPrice = selectedItem.OrderPrice;
                        }

                        OrdersDetails lineDetail = selectedItem;

                        // A DisplayQuantity of 0 marks a line without a size conversion, so the
                        // entered number becomes the new quantity directly.
                        if (lineDetail.DisplayQuantity == 0)
                        {
                            AppSession.AddProductToCart(AppSession.CurrentOrders, objProducts, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, Int32.Parse(iQty), 0, string.Empty, false, objProducts.IsMiscellaneous, 0, "");
                        }
                        else
                        {
                            // Integer division gives the units in each displayed size, and the
                            // entered number is multiplied by it. For example, Quantity 12 with
                            // DisplayQuantity 6 gives 2, so entering 3 passes 6. The line's price
                            // and discount are passed again so that they carry over.
                            int AddQty = lineDetail.Quantity / lineDetail.DisplayQuantity;
                            AppSession.AddProductToCart(AppSession.CurrentOrders, objProducts, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, Int32.Parse(iQty) * AddQty, 0, string.Empty, false, objProducts.IsMiscellaneous, lineDetail.DisplayQuantity, lineDetail.DisplayName);
                        }

                        BindShoppingCart();
                    }
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please select an item in the product cart", "PrideRa");
            }
        }

        /// <summary>
        /// Applies a discount to one line. An entry containing "%" is a percentage and any other
        /// entry is dollars per unit: "10%" gives Percentage 10 and "10" gives Dollar 10.
        /// </summary>
        private void btnDiscount_Click(object sender, RoutedEventArgs e)
        {
            if (AppSession.CurrentOrders != null && AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                string bValue = string.Empty, dType = bValue, iDiscount = bValue;
                decimal discountValue = 0;

                iDiscount = UserPrompt.Prompt("Please enter discount value (ex: 10% for 10 percent discount or 10 for $10 dollar disc.)", "Discount Value", "", InputType.Text);

                if (iDiscount != null)
                {
                    // Every "%" is removed before parsing, so "%5" is also read as a 5 percent
                    // discount. Text that still will not parse as a decimal shows an error and
                    // stops.
                    bValue = iDiscount.Replace("%", string.Empty);
                    dType = iDiscount.Contains("%") ? "Percentage" : "Dollar";

                    try
                    {
                        discountValue = Decimal.Parse(bValue);
                    }
                    catch
                    {
                        App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                        return;
                    }

                    // Uses the selected line or, failing that, the last line in the cart.
                    OrdersDetails selectedItem = lstShoppingCart.SelectedItem as OrdersDetails;
                    if (selectedItem == null)
                    {
                        selectedItem = AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
                    }
                    if (selectedItem != null)
                    {
                        Products objProducts = null;

                        if (!selectedItem.IsMiscellaneous)
                        {
                            objProducts = AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();

                        }
                        else
                        {
                            objProducts = new Products { UniqueID = AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                            objProducts.IsMiscellaneous = selectedItem.IsMiscellaneous;
                            objProducts.ProductName = selectedItem.ProductName;
                            objProducts.ProductDescriptions = selectedItem.Remarks;
                            objProducts.UnitPrice = selectedItem.OrderPrice;
                        }

                        // Works out the discount for the whole line so it can be compared with the
                        // line's gross value.
                        decimal totalDiscountValue = 0;
                        if (dType.Trim().ToLower().Equals("dollar"))
                        {
                            totalDiscountValue += selectedItem.Quantity * discountValue;
                        }
                        else if (dType.Trim().ToLower().Equals("percentage"))
                        {
                            totalDiscountValue += selectedItem.Quantity * (selectedItem.OrderPrice * discountValue / 100);
                        }

                        // The discount may equal but not exceed quantity × price. For 2 units at
                        // 4.00, "5" gives 10.00 and is rejected, while "50%" gives 4.00 and is
                        // accepted.
                        if (totalDiscountValue <= (selectedItem.Quantity * selectedItem.OrderPrice))
                        {
                            // The line is given the new discount type and value while keeping its
                            // price and quantity.
                            AppSession.AddProductToCart(AppSession.CurrentOrders, objProducts, selectedItem.OrderPrice, dType, discountValue, selectedItem.Quantity, 0, string.Empty, false, objProducts.IsMiscellaneous, 0, "");
                            BindShoppingCart();
                        }
                        else
                        {
                            App.ShowErrorMessageBox("Discount amount exceeds the Item total", "PrideRa");
                        }
                    }
                    else
                    {
                        App.ShowErrorMessageBox("Please add any Item to the cart to apply the Discount.", "PrideRa");
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnShowAll_Click(object sender, RoutedEventArgs e)
        {
            // Lists every product again, clearing any search or category filter.
            LoadProducts(string.Empty);
        }



        /// <summary>
        /// Handles the Click event of the btnAddOpenItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnAddOpenItem_Click(object sender, RoutedEventArgs e)
        {
            // Adds an item that is not in the product list through the miscellaneous-item dialog.
            AddMiscellaneousItem();
        }

        /// <summary>
        /// Opens the customer dialog modally and does not read its result.
        /// </summary>
        private void btnAddCustomer_Click(object sender, RoutedEventArgs e)
        {
            MINOLIA.PrideRa.POSFB.Controls.AddCustomerInfo objAddCustomerInfo = new MINOLIA.PrideRa.POSFB.Controls.AddCustomerInfo();
            objAddCustomerInfo.ShowInTaskbar = false;
            objAddCustomerInfo.ShowDialog();
        }

        /// <summary>
        /// Sets or resets the transaction discount.
        /// </summary>
        /// <param name="SetDiscount">Whether to prompt for a discount or to reset it.</param>
        private void SetResetDiscount(bool SetDiscount = false)
        {
            // Applies or clears the order-wide discount. Needs a non-empty cart; otherwise the
            // error below is shown.
            if (AppSession.CurrentOrders != null && AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                string bValue = string.Empty, dType = bValue, iDiscount = bValue;
                decimal discountValue = 0;
                if (SetDiscount)
                {
                    iDiscount = UserPrompt.Prompt("Please enter Transaction Discount value.", "Discount Value", "", InputType.Text);
                }
                else
                {
                    // Resetting goes through the same path as setting, using "0.00". This parses
                    // as a Dollar discount of 0, which gives a TotalDiscount of 0.
                    iDiscount = "0.00";
                }

                if (iDiscount != null)
                {
                    bValue = iDiscount.Replace("%", string.Empty);
                    // As with line discounts, a "%" anywhere in the entry makes it a percentage.
                    dType = iDiscount.Contains("%") ? "Percentage" : "Dollar";

                    try
                    {
                        discountValue = Decimal.Parse(bValue);
                    }
                    catch
                    {
                        App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                        return;
                    }

                    // Only the type and value are stored here; BindShoppingCart, through
                    // ApplyTxnDiscount, turns them into TotalDiscount.
                    AppSession.CurrentOrders.DiscountType = dType;
                    AppSession.CurrentOrders.DiscountValue = discountValue;

                    BindShoppingCart();

                    // The button text also records the state, because btnApplyTrxDiscount_Click
                    // reads it to decide between setting and resetting.
                    if (SetDiscount)
                        btnApplyTrxDiscount.Content = "Remove Discount";
                    else
                        btnApplyTrxDiscount.Content = "Overall Discount";
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please add any Item to the cart to apply the Discount.", "PrideRa");
            }
        }

        /// <summary>
        /// The button text is compared in lowercase: "Overall Discount" prompts for a discount, and
        /// any other text resets it.
        /// </summary>
        private void btnApplyTrxDiscount_Click(object sender, RoutedEventArgs e)
        {
            if (btnApplyTrxDiscount.Content.ToString().ToLower().Equals("overall discount"))
            {
                SetResetDiscount(true);
            }
            else
            {
                SetResetDiscount(false);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnPrintToKitchen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnPrintToKitchen_Click(object sender, RoutedEventArgs e)
        {
            // Sends the order to the kitchen only when the cart has lines and the remarks prompt
            // was not cancelled, which returns null.
            if (AppSession.CurrentOrders != null && AppSession.CurrentOrders.OrdersDetailsList.Count > 0)
            {
                string chefRemarks = SendToKitchen.Prompt("Please enter the table number and any remarks to the chef about the order", "Remarks", "", InputType.Text);

                if (chefRemarks != null)
                {
                    ReceiptPrintHelper rh = new ReceiptPrintHelper();
                    rh.PrintToKitchen(AppSession.CurrentOrders, chefRemarks);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnHappyHourDiscount control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnHappyHourDiscount_Click(object sender, RoutedEventArgs e)
        {
            // Sets the happy-hour discount by hand. A dollar entry is used as it is, and a
            // percentage is taken of SubTotal.
            string bValue = string.Empty, dType = bValue, iDiscount = bValue;
            decimal discountValue = 0;

            iDiscount = UserPrompt.Prompt("Please enter Happy Hours Discount value.", "Discount Value", "", InputType.Text);

            if (iDiscount == null)
            {
                return;
            }

            bValue = iDiscount.Replace("%", string.Empty);
            dType = iDiscount.Contains("%") ? "Percentage" : "Dollar";

            try
            {
                discountValue = Decimal.Parse(bValue);
            }
            catch
            {
                App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                return;
            }

            decimal totalDiscountValue = 0;
            if (dType.Trim().ToLower().Equals("dollar"))
            {
                totalDiscountValue = discountValue;
            }
            else if (dType.Trim().ToLower().Equals("percentage"))
            {
                totalDiscountValue = AppSession.CurrentOrders.SubTotal * discountValue / 100;
            }

            // The discount must be strictly below SubTotal. With a SubTotal of 40.00, "25%" gives
            // 10.00 and is accepted, while "40" is rejected. On an empty cart SubTotal is 0, so
            // every entry, including 0, is rejected. During happy hour the rebind replaces this
            // value with the one worked out from happy-hour prices.
            if (totalDiscountValue < AppSession.CurrentOrders.SubTotal)
            {

                AppSession.CurrentOrders.HappyHoursDiscount = totalDiscountValue;

                BindShoppingCart();
            }
            else
            {
                App.ShowErrorMessageBox("Happy Hour Discount amount exceeds the Bill Amount", "PrideRa");
            }
        }

        #endregion

        #region Category

        /// <summary>
        /// A button without a Tag falls back to Guid.Empty. Guid.Parse throws if the Tag is not a
        /// GUID.
        /// </summary>
        private void btnCategory_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            string pCategoryID = btn.Tag != null ? btn.Tag.ToString() : Guid.Empty.ToString();
            Guid pCatID = Guid.Parse(pCategoryID);

            LoadCategory(pCatID);
        }

        #endregion


        #region Table Layout

        /// <summary>
        /// Opens the table layout dialog.
        /// </summary>
        private void btnSelectTable_Click(object sender, RoutedEventArgs e)
        {
            ShowTableSelection();
        }
        /// <summary>
        /// Shows the table selection.
        /// </summary>
        private void ShowTableSelection()
        {
            CustomizeTableLayout objCustomizeTableLayout = new CustomizeTableLayout();
            objCustomizeTableLayout.Owner = Application.Current.MainWindow;
            objCustomizeTableLayout.ShowInTaskbar = false;
            objCustomizeTableLayout.ShowDialog();

            // Rebinds after the dialog so that the table label shows the table now on the order.
            BindShoppingCart();
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the btnChangePrice control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnChangePrice_Click(object sender, RoutedEventArgs e)
        {
            // Uses the selected line or, failing that, the last line. The error below is shown
            // only when the cart is empty.
            var selectedItem = lstShoppingCart.SelectedItem as OrdersDetails;
            if (selectedItem == null)
            {
                selectedItem = AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
            }
            if (selectedItem != null)
            {
                string iUnitPrice = UserPrompt.Prompt("Please enter the new Price for " + selectedItem.ProductName, "Price Change", "", InputType.Text);

                if (iUnitPrice != null)
                {
                    // Checking first keeps decimal.Parse below from running on invalid text.
                    if (!ValidationUtility.ValidateDecimal(iUnitPrice))
                    {
                        App.ShowErrorMessageBox("Please enter valid Price.", "PrideRa");
                        return;
                    }

                    // The new price is written onto the line first, so the miscellaneous product
                    // copy below and the AddProductToCart call both use it.
                    selectedItem.OrderPrice = decimal.Parse(iUnitPrice);

                    Products objProducts = null;
                    if (!selectedItem.IsMiscellaneous)
                    {
                        objProducts = AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();
                    }
                    else
                    {
                        objProducts = new Products { UniqueID = AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                        objProducts.IsMiscellaneous = selectedItem.IsMiscellaneous;
                        objProducts.ProductName = selectedItem.ProductName;
                        objProducts.ProductDescriptions = selectedItem.Remarks;
                        objProducts.UnitPrice = selectedItem.OrderPrice;
                    }

                    // The line is applied again with the new price, keeping its discount and
                    // quantity.
                    AppSession.AddProductToCart(AppSession.CurrentOrders, objProducts, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, selectedItem.Quantity, 0, string.Empty, false, objProducts.IsMiscellaneous, 0, "");
                    BindShoppingCart();
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please select an item in the product cart", "PrideRa");
            }
        }

        /// <summary>
        /// Handles the Click event of the btnApplyGST control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnApplyGST_Click(object sender, RoutedEventArgs e)
        {
            // Only the flag changes; the rebind works out GST and swaps which button is visible.
            GstApplied = true;
            BindShoppingCart();
        }

        /// <summary>
        /// Handles the Click event of the btnRemoveGST control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void btnRemoveGST_Click(object sender, RoutedEventArgs e)
        {
            GstApplied = false;
            BindShoppingCart();
        }
        #endregion

        /// <summary>
        /// Works out the order-wide discount. An empty cart clears the type and value, so a stale
        /// transaction discount cannot apply to a new order.
        /// </summary>
        private void ApplyTxnDiscount()
        {
            if (!AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                AppSession.CurrentOrders.TotalDiscount = AppSession.CurrentOrders.DiscountValue = 0.00M;
                AppSession.CurrentOrders.DiscountType = string.Empty;
                return;
            }

            decimal discount = 0.00M;

            // With no type set, TotalDiscount keeps the value already stored.
            if (!string.IsNullOrEmpty(AppSession.CurrentOrders.DiscountType))
            {
                if (AppSession.CurrentOrders.DiscountType.Trim().ToLower().Equals("dollar"))
                {
                    discount = AppSession.CurrentOrders.DiscountValue;
                }
                else if (AppSession.CurrentOrders.DiscountType.Trim().ToLower().Equals("percentage"))
                {
                    // A percentage applies only to lines with CanApplyDiscount set. Math.Round
                    // uses banker's rounding by default. For example, eligible Amounts of 30.00 at
                    // 10% give 3.00, and a raw 0.125 would round to 0.12.
                    discount = Math.Round(AppSession.CurrentOrders.OrdersDetailsList.Where(x => x.CanApplyDiscount ).Sum(d => d.Amount) * AppSession.CurrentOrders.DiscountValue / 100, 2);
                }

                // The cap is SubTotal minus line discounts. With a SubTotal of 20.00 and 5.00 of
                // line discounts, a $16 discount is rejected and both the type and value are
                // cleared.
                if (discount <= (AppSession.CurrentOrders.SubTotal - AppSession.CurrentOrders.Discount))
                {
                    AppSession.CurrentOrders.TotalDiscount = discount;
                }
                else
                {
                    App.ShowErrorMessageBox("Total Discount amount exceeds the Bill Amount", "PrideRa");
                    AppSession.CurrentOrders.TotalDiscount = AppSession.CurrentOrders.DiscountValue = 0.00M;
                    AppSession.CurrentOrders.DiscountType = string.Empty;
                }

            }
        }

        /// <summary>
        /// Works out the service charge. An empty cart sets it to zero and restores the session's
        /// percentage as the value, with "percentage" as the type.
        /// </summary>
        private void ApplyServiceTax()
        {
            if (!AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                AppSession.CurrentOrders.ServiceTax = 0.00M;
                AppSession.CurrentOrders.ServiceTaxValue = AppSession.ServiceTaxPercent;
                AppSession.CurrentOrders.ServiceTaxType = "percentage";
                return;
            }

            decimal tax = 0.00M;

            if (!string.IsNullOrEmpty(AppSession.CurrentOrders.ServiceTaxType))
            {
                if (AppSession.CurrentOrders.ServiceTaxType.Trim().ToLower().Equals("dollar"))
                {
                    tax = AppSession.CurrentOrders.ServiceTaxValue;
                }
                else if (AppSession.CurrentOrders.ServiceTaxType.Trim().ToLower().Equals("percentage"))
                {
                    // A percentage is taken of SubTotal after all three discounts and rounded to 2
                    // places. For example, (50.00 − 10.00) × 10 / 100 = 4.00.
                    tax = Math.Round((AppSession.CurrentOrders.SubTotal - AppSession.CurrentOrders.HappyHoursDiscount - AppSession.CurrentOrders.TotalDiscount - AppSession.CurrentOrders.Discount) * AppSession.CurrentOrders.ServiceTaxValue / 100, 2);
                }

                if (tax <= (AppSession.CurrentOrders.SubTotal + AppSession.CurrentOrders.Discount))
                {
                    AppSession.CurrentOrders.ServiceTax = tax;

                }
                else
                {
                    // A charge that fails the comparison above shows an error and clears the
                    // charge, its value and its type.
                    App.ShowErrorMessageBox("Service Charge exceeds the Bill Amount", "PrideRa");
                    AppSession.CurrentOrders.ServiceTax = AppSession.CurrentOrders.ServiceTaxValue = 0.00M;
                    AppSession.CurrentOrders.ServiceTaxType = string.Empty;
                }
            }
        }

        /// <summary>
        /// Works out free units for each line from the first promotion that lists its product.
        /// </summary>
        private void ApplyPromotion()
        {
            foreach (OrdersDetails od in AppSession.CurrentOrders.OrdersDetailsList)
            {
                bool isPromotionApplied = false;
                // Free units are worked out again on every pass, so a line that no longer
                // qualifies keeps none.
                od.DiscountQuantity = 0;
                Promotion promotion = AppSession.PromotionList.Where(x => x.PromotionDetailsList.Any(y => y.ProductsID == od.ProductID)).FirstOrDefault();
                if (promotion != null)
                {
                    PromotionDetails promotionDetails = promotion.PromotionDetailsList.Where(y => y.ProductsID == od.ProductID).FirstOrDefault();
                    if (promotionDetails != null)
                    {
                        // PromoType is compared with case-sensitive Equals, unlike the lowercased
                        // discount type checks elsewhere.
                        if (promotionDetails.PromoType.Equals("Quantity"))
                        {
                            // When OrderTotalFrom is 0, the promotion applies at any order total.
                            // When From and To are both set, TotalBeforeGST must fall inside them,
                            // both ends included. When only From is set, UseFromPrice must be true
                            // and TotalBeforeGST must be at least From.
                            if (promotion.OrderTotalFrom != 0.00M)
                            {
                                if (promotion.OrderTotalTo != 0.00M)
                                {
                                    if (AppSession.CurrentOrders.TotalBeforeGST >= promotion.OrderTotalFrom && AppSession.CurrentOrders.TotalBeforeGST <= promotion.OrderTotalTo)
                                        isPromotionApplied = true;
                                }
                                else
                                {
                                    if (promotion.UseFromPrice)
                                    {
                                        if (AppSession.CurrentOrders.TotalBeforeGST >= promotion.OrderTotalFrom)
                                            isPromotionApplied = true;
                                    }
                                    else
                                    {
                                        isPromotionApplied = false;
                                    }
                                }
                            }
                            else
                            {
                                isPromotionApplied = true;
                            }

                            if (isPromotionApplied && od.Quantity >= promotionDetails.BuyingQty)
                            {
                                // Free units are whole multiples of BuyingQty times DiscountQty.
                                // With buy 3 get 1 and a quantity of 7, there are 2 multiples,
                                // giving 2 free units.
                                int multiples = od.Quantity / promotionDetails.BuyingQty;
                                int actualDiscountQty = multiples * promotionDetails.DiscountQty;
                                od.DiscountQuantity = actualDiscountQty;
                            }
                        }
                        else if (promotionDetails.PromoType.Equals("Dollar"))
                        {

                        }
                        else if (promotionDetails.PromoType.Equals("Percentage"))
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// isRemove false sets GST to TotalBeforeGST × GSTPercent / 100, rounded to 2 places; for
        /// example 40.00 at 7 gives 2.80. isRemove true sets it to zero.
        /// </summary>
        private void ApplyGST(bool isRemove)
        {
            if (!isRemove)
            {
                AppSession.CurrentOrders.GST = Math.Round(AppSession.CurrentOrders.TotalBeforeGST * AppSession.GSTPercent / 100, 2);
            }
            else
            {
                AppSession.CurrentOrders.GST = 0.00M;
            }
        }

        /// <summary>
        /// Clears the pole display when the product list loads and there is no order, or the order
        /// has no table number.
        /// </summary>
        private void icProductList_Loaded(object sender, RoutedEventArgs e)
        {
            if (AppSession.CurrentOrders == null)
            {
                PoleDisplayHelper.ClearDisplay();
            }
            else if (string.IsNullOrEmpty(AppSession.CurrentOrders.TableNumber))
            {
                PoleDisplayHelper.ClearDisplay();
            }
        }

        /// <summary>
        /// Moves to the Admin page through the master window, then asks that page to open the
        /// pending transactions.
        /// </summary>
        private void btnPendingOrders_Click_1(object sender, RoutedEventArgs e)
        {
            Admin objAdmin = new Admin();
            Master.LoadPages(objAdmin, "btnAdmin");
            objAdmin.OpenPendingTransaction();
        }
    }
}
