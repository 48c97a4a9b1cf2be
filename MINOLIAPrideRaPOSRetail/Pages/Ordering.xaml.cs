/*
 * Runs the point-of-sale ordering screen. It lists products for search or category browsing,
 * builds the current order in the shared session object, and reprices the order after each change.
 * Cart actions such as add, quantity, price, line or overall discount, happy-hour amount, delete
 * and GST toggle edit Constants.AppSession.CurrentOrders or one of its lines, then call
 * BindShoppingCart. That method recomputes subtotal, discounts, GST, rounding and promotion free
 * units, and writes them to the labels. State carried between these calls lives in the page-level
 * GstApplied flag and in the overall-discount button's label text. Dialogs for miscellaneous
 * items, checkout, sizes and tables report back through their Tag or return value, and a pole
 * display is cleared or updated along the way.
 */
namespace MINOLIA.PrideRa.POSRetail.Pages
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Linq;

    // Utility Assemblies
    using Utilities;
    using BAL;
    using Entities;
    using System.ComponentModel;
    using System;

    public partial class Ordering : Page
    {
        #region Properties

        private MasterWindow Master { get; set; }
        /// <summary>
        /// Whether GST is charged on this page's order. It is set from the session setting at
        /// construction, after clearing the cart and after a confirmed checkout, and the two GST
        /// buttons switch it. BindShoppingCart reads it to decide between computing GST and zeroing
        /// it.
        /// </summary>
        private bool GstApplied = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the Ordering class
        /// </summary>

        public Ordering()
        {
            this.InitializeComponent();
            this.Master = Application.Current.MainWindow as MasterWindow;
            // Must be read before BindShoppingCart below, which uses it to choose GST on or off.
            this.GstApplied = Constants.AppSession.ApplyGST;

            // LoadMenu goes through Master, so Master has to be assigned first.
            this.LoadMenu();
            // An empty keyword lists every product. The list is filled later on the dispatcher, so
            // it may still be empty when this constructor returns.
            this.LoadProducts(string.Empty);
            this.LoadCategory();
            // Creates an empty order if the session has none, then computes and shows its totals.
            this.BindShoppingCart();

            this.Master.ShowHideCopyrightInfo(true);
            this.Master.UpdateCustomerName();
            POSRetail.Helpers.PoleDisplayHelper.ClearDisplay();
        }
        #endregion


        /// <summary>
        /// Fills the product grid with products matching the keyword. Products sharing a name
        /// collapse to the first one found, and the rest are sorted by SequenceNo. The filter runs
        /// inside the progress dialog's callback, and the result is posted to the list's dispatcher
        /// because ItemsSource belongs to the UI thread.
        /// </summary>
        private void LoadProducts(string searchKeyword)
        {
            POSRetail.Controls.Loading.ProgressDialog.Execute(Application.Current.MainWindow, string.Empty, fun => icProductList.Dispatcher.BeginInvoke(new System.Action(() => icProductList.ItemsSource =
            Constants.AppSession.ProductsList
                .Where(p =>
                    {
                        // An empty keyword keeps every product. Otherwise a product stays if the
                        // lower-cased keyword occurs anywhere in its name, description, code,
                        // additional info, category ID text or unit price text; for example,
                        // keyword "Tea" matches a name "Green tea" or a code containing "TEA".
                        if (searchKeyword != string.Empty)
                        {
                            if (p.ProductName.ToLower().Contains(searchKeyword.ToLower()) ||
                                p.ProductDescriptions.ToLower().Contains(searchKeyword.ToLower()) ||
                                p.ProductCode.ToLower().Contains(searchKeyword.ToLower()) ||
                                p.AdditionalInfo.ToLower().Contains(searchKeyword.ToLower()) ||
                                p.ProductCategoryID.ToString().ToLower().Contains(searchKeyword.ToLower()) ||
                                p.UnitPrice.ToString().ToLower().Contains(searchKeyword.ToLower()))
                                   return true; else return false;
                        }
                        else
                            return true;                                        
                    }
                )
                .GroupBy(p=> p.ProductName)
                .Select(g => g.First())
                .OrderBy(a => a.SequenceNo)
                .ToList()
        )));
        }  
        
        /// <summary>
        /// Shows the category buttons from the session's category list; btnCategory_Click reads
        /// each clicked button's Tag as the category ID.
        /// </summary>
        private void LoadCategory()
        {
            this.icCategoryList.ItemsSource = Constants.AppSession.CategoryList;
        }

        /// <summary>
        /// Recalculates every total of the current order and redraws the cart, and each action that
        /// changes the order ends here. The steps run in a fixed order because each uses earlier
        /// results: subtotal, line discounts and happy-hour amount, overall discount, total before
        /// GST, GST, rounding, then promotions.
        /// </summary>
        private void BindShoppingCart()
        {
            // Starts a new order in Add mode when the session has none, so the rest of this method
            // can assume one exists.
            if (Constants.AppSession.CurrentOrders == null)
            {
                Constants.AppSession.CurrentOrders = new Orders();
                Constants.AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            }

            // Clearing ItemsSource first makes the list rebuild, even though the same list
            // instance is assigned again.
            this.lstShoppingCart.ItemsSource = null;
            this.lstShoppingCart.ItemsSource = Constants.AppSession.CurrentOrders.OrdersDetailsList;
            // SubTotal is the sum of the line Amounts, which is zero with no lines.
            Constants.AppSession.CurrentOrders.SubTotal = Constants.AppSession.CurrentOrders.OrdersDetailsList.Select(co => co).Sum(r => r.Amount);
            
            // An empty cart drops any happy-hour and overall discount amounts left from before, so
            // a new order starts from zero.
            if (!Constants.AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                Constants.AppSession.CurrentOrders.HappyHoursDiscount = Constants.AppSession.CurrentOrders.TotalDiscount = new decimal(0.00);
            }

            decimal trxDiscount = new decimal(0);
            decimal happyHourDisc = new decimal(0);

            // Line discounts are recomputed from each line's type and value. A Dollar line with
            // Quantity 2 and DiscountValue 1.50 adds 3.00. A Percentage line with Quantity 2,
            // OrderPrice 15 and DiscountValue 10 adds 2 × 1.50 = 3.00. Other types add nothing.
            foreach (var od in Constants.AppSession.CurrentOrders.OrdersDetailsList)
            {
                if (Constants.AppSession.IsHappyHour)
                {                    
                    // Single throws unless exactly one product in ProductsList has the line's
                    // ProductID. A zero HappyHourPrice adds nothing for that line. Otherwise
                    // Quantity 2, UnitPrice 5 and HappyHourPrice 4 add 2.00.
                    Products disProduct = Constants.AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a).Single();
                    happyHourDisc += disProduct.HappyHourPrice != 0.00M ? od.Quantity * (disProduct.UnitPrice - disProduct.HappyHourPrice) : 0.00M;
                }
                if (od.DiscountType.Trim().ToLower().Equals("dollar"))
                {
                    trxDiscount += od.Quantity * od.DiscountValue;
                }
                else if (od.DiscountType.Trim().ToLower().Equals("percentage"))
                {
                    trxDiscount += od.Quantity * ((od.OrderPrice * od.DiscountValue) / 100);
                }
            }

            // Happy-hour prices set the discount only during happy hour. Outside it, the amount
            // entered with the happy-hour button stands.
            if (Constants.AppSession.IsHappyHour)
                Constants.AppSession.CurrentOrders.HappyHoursDiscount = happyHourDisc;
            // Discount must be set before ApplyTxnDiscount runs, because that method checks the
            // overall discount against SubTotal less this amount.
            Constants.AppSession.CurrentOrders.Discount = trxDiscount;
            this.ApplyTxnDiscount();

            // ServiceTax here is whatever the order already holds, since this method does not
            // recompute it. For example, SubTotal 100, happy-hour 0, overall discount 10, line
            // discounts 5 and service tax 0 give 85.
            Constants.AppSession.CurrentOrders.TotalBeforeGST = Constants.AppSession.CurrentOrders.SubTotal - Constants.AppSession.CurrentOrders.HappyHoursDiscount
                                                             - Constants.AppSession.CurrentOrders.TotalDiscount
                                                             - Constants.AppSession.CurrentOrders.Discount + Constants.AppSession.CurrentOrders.ServiceTax;

            // ApplyGST's argument means remove. GST is therefore computed when GstApplied is true
            // and zeroed when it is false, and only the opposite button is shown.
            if (GstApplied == true)
            {
                this.ApplyGST(false);
                btnApplyGST.Visibility = System.Windows.Visibility.Hidden;
                btnRemoveGST.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.ApplyGST(true);
                btnApplyGST.Visibility = System.Windows.Visibility.Visible;
                btnRemoveGST.Visibility = System.Windows.Visibility.Hidden;
            }

            // Continuing the example with a GSTPercent of 7, GST is 5.95 and tempTotal is 90.95.
            var tempTotal = Constants.AppSession.CurrentOrders.TotalBeforeGST + Constants.AppSession.CurrentOrders.GST;

            Constants.AppSession.CurrentOrders.Total = Constants.AppSession.ApplyRoundTotal ? Constants.AppSession.RoundAmount(tempTotal) : tempTotal;

            // RoundedAmount is the signed difference the rounding made. It is zero when round
            // totals are off, and negative when RoundAmount returns less than tempTotal.
            Constants.AppSession.CurrentOrders.RoundedAmount = Constants.AppSession.CurrentOrders.Total - tempTotal;

            // Apply the Promotion if available
            this.ApplyPromotion();

            // The labels show the values just stored on the order, formatted with a dollar sign
            // and two decimals. lblBeforeRounding shows tempTotal, which is not stored on the
            // order.
            this.lblTableName.Text = "Table #: " + Constants.AppSession.CurrentOrders.TableNumber;
            this.lblSubTotal.Text = Constants.AppSession.CurrentOrders.SubTotal.ToString("$ 0.00");
            this.lblDiscount.Text = Constants.AppSession.CurrentOrders.Discount.ToString("$ 0.00");
            this.lblTotalDiscount.Text = Constants.AppSession.CurrentOrders.TotalDiscount.ToString("$ 0.00");
            this.lblHappyHoursDiscount.Text = Constants.AppSession.CurrentOrders.HappyHoursDiscount.ToString("$ 0.00");
            this.lblServiceTax.Text = Constants.AppSession.CurrentOrders.ServiceTax.ToString("$ 0.00");
            this.lblTotalBeforeGST.Text = Constants.AppSession.CurrentOrders.TotalBeforeGST.ToString("$ 0.00");
            this.lblGST.Text = Constants.AppSession.CurrentOrders.GST.ToString("$ 0.00");
            this.lblBeforeRounding.Text = tempTotal.ToString("$ 0.00");
            this.lblRounding.Text = Constants.AppSession.CurrentOrders.RoundedAmount.ToString("$ 0.00");
            this.lblTotal.Text = Constants.AppSession.CurrentOrders.Total.ToString("$ 0.00");

            if (!this.lstShoppingCart.Items.IsEmpty)
            {
                // Scrolls to the newest line so an item just added is visible.
                this.lstShoppingCart.ScrollIntoView(this.lstShoppingCart.Items[this.lstShoppingCart.Items.Count - 1]);
            }

            // Clearing the selection means the next discount, price change or delete falls back to
            // the last line, while a quantity change asks for a selection.
            this.lstShoppingCart.SelectedIndex = -1;
            // Returns focus to the search box, whose GotFocus handler empties it.
            this.txtSearchBox.Focus();            
        }

        /// <summary>
        /// Opens the miscellaneous-item dialog modally over the main window, and rebinds only when
        /// the dialog reports success through its Tag. bool.Parse throws unless that Tag reads as
        /// true or false.
        /// </summary>
        private void AddMiscellaneousItem()
        {
            POSRetail.Controls.MiscItems miscItem = new POSRetail.Controls.MiscItems();
            miscItem.Owner = Application.Current.MainWindow;
            miscItem.ShowInTaskbar = false;
            miscItem.ShowDialog();

            if (bool.Parse(miscItem.Tag.ToString()))
                this.BindShoppingCart();
        }

        /// <summary>
        /// Shows the products in one category: those whose own category matches, or that list it
        /// among their cross-category entries. As in LoadProducts, products sharing a name collapse
        /// to the first one. Here they are sorted by name and assigned directly rather than through
        /// the progress dialog.
        /// </summary>
        private void LoadCategory(Guid catID)
        {
            List<Products> items = Constants.AppSession.ProductsList
                .Where(products => products.ProductCategoryID == catID || products.ProductsXCategoryList.Any(a => a.ProductCategoryID == catID))
                .GroupBy(products => products.ProductName)
                .Select(uniqueproducts => uniqueproducts.First())
                .OrderBy(a => a.ProductName).ToList();
            
            
            this.icProductList.ItemsSource = items;
            
        }
        private void LoadMenu()
        {
            // Passes the name of the button that stands for this page in the master window's menu.
            this.Master.LoadMenu("btnOrder");
        }
        #region Events

        #region Control Event

        /// <summary>
        /// Together with the LostFocus handler, the box works as a placeholder: focus empties it,
        /// and losing focus puts back "Search".
        /// </summary>
        private void txtSearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txtSearchBox.Text = string.Empty;
        }

        private void txtSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Typed text is not kept. Leaving the box replaces it with "Search" unless the box
            // still reports focus.
            this.txtSearchBox.Text = this.txtSearchBox.IsFocused ? string.Empty : "Search";

        }
        #endregion

        #region Button Events
        /// <summary>
        /// Adds the clicked product, or a size chosen for it, to the current order; the button's
        /// Tag holds the product ID. A size prompt appears when other products share this name (the
        /// grid shows only one of them) or when the product has active measurement links.
        /// Cancelling the prompt adds nothing.
        /// </summary>
        private void btnAddToCart_Click(object sender, RoutedEventArgs e)
        {
            POSRetail.Helpers.PoleDisplayHelper.ClearDisplay();

            // Each add also sets the order's table number to "01".
            Constants.AppSession.CurrentOrders = Constants.AppSession.CurrentOrders == null ? new Orders() : Constants.AppSession.CurrentOrders;
            Constants.AppSession.CurrentOrders.TableNumber = "01";

            Button button = sender as Button;
            Guid productID = Guid.Parse(button.Tag.ToString());
            // Single throws unless exactly one product has this ID.
            string productName = Constants.AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductName).Single();
            bool sameProdExist = Constants.AppSession.ProductsList.Where(a=> a.ProductName == productName).Count() > 1;

            List<ProductsXMeasurements> pxmList = null;
            if (!sameProdExist)
            {
                // Measurement links are checked only when the name is unique. Inactive links are
                // dropped before deciding whether to prompt.
                pxmList = ProductsXMeasurementBL.GetList(Guid.Empty, productID);

                if (pxmList != null && pxmList.Count > 0)
                    pxmList = pxmList.Where(a => a.IsActive).ToList();

                sameProdExist = (pxmList != null && pxmList.Count > 0) ? true : false;
            }

            var selectedSize = string.Empty;
            Guid measurementID = Guid.Empty, pxmID = Guid.Empty;

            if (sameProdExist)
            {
                // The prompt returns either a measurement ID alone, or a measurement ID and a link
                // ID joined by "|". Text before the first "|" becomes measurementID and the rest
                // becomes pxmID.
                selectedSize = POSRetail.Controls.SelectSize.Prompt(productName, productID);
                // A null or empty result means the prompt was dismissed, and the method returns
                // without adding.
                if (selectedSize != null && !string.IsNullOrEmpty(selectedSize))
                {
                    if (selectedSize.IndexOf('|') == -1)
                    {
                        measurementID = Guid.Parse(selectedSize);
                        pxmID = Guid.Empty;
                    }
                    else
                    {
                        measurementID = Guid.Parse(selectedSize.Substring(0, selectedSize.IndexOf('|')));
                        pxmID = Guid.Parse(selectedSize.Substring(selectedSize.IndexOf("|") + 1, selectedSize.Length - selectedSize.IndexOf("|") - 1));
                    }
                }
                else { return; }

                // The chosen measurement ID replaces the product ID, so the product loaded and
                // added below is that size. An empty ID returns without adding.
                if (measurementID != Guid.Empty)
                    productID = measurementID;
                else { return; }
            }

            Products product = ProductsBL.GetItem(productID, string.Empty);

            if (Constants.AppSession.CurrentOrders == null)
            {
                Constants.AppSession.CurrentOrders = new Orders();
                Constants.AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            }

            if (!product.IsMiscellaneous)
            {
                // With a measurement link, the link's TargetConversion is passed as both the
                // quantity and the display quantity, with TargetSizeName as the display name.
                // Without a link, one unit is added at the product's UnitPrice.
                if (pxmID != Guid.Empty)
                {
                    var xpm = ProductsXMeasurementBL.GetItem(pxmID, productID);
                    
                    Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, product.UnitPrice, string.Empty, 0.00M,
                                                          xpm.TargetConversion, 0, string.Empty, true, false, xpm.TargetConversion, xpm.TargetSizeName);
                }
                else
                    Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, product.UnitPrice, string.Empty, 0.00M, 1, 0, string.Empty, true, false);

                this.BindShoppingCart();
                // Reloading with an empty keyword resets the grid to all products after the add.
                this.LoadProducts(string.Empty);
            }
            else
            {
                // A miscellaneous product opens the open-item dialog instead of being added
                // directly.
                this.AddMiscellaneousItem();
            }

            // The line just added is the last with this ProductID: open items share one product.
            var order = Constants.AppSession.CurrentOrders.OrdersDetailsList.Where(a => a.ProductID == productID).LastOrDefault();
            // LastOrDefault gives null when no line has this ProductID, and that null is what the
            // pole display receives.
            POSRetail.Helpers.PoleDisplayHelper.DisplayOrderDetails(order);
        }

        /// <summary>
        /// Replaces the order with an empty one in Add mode, clears the session's current user, and
        /// resets GST to the session default before redrawing.
        /// </summary>
        private void btnClearCart_Click(object sender, RoutedEventArgs e)
        {
            Constants.AppSession.CurrentOrders = new Entities.Orders(); ;
            Constants.AppSession.CurrentOrders.Mode = GlobalConfigurations.Mode.Add;
            Constants.AppSession.CurrentUser = null;

            this.GstApplied = Constants.AppSession.ApplyGST;
            this.BindShoppingCart();
            POSRetail.Helpers.PoleDisplayHelper.ClearDisplay();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            //deletes the selected item in the list, or the last item if none is selected
            OrdersDetails ordersDetails = this.lstShoppingCart.SelectedItem as OrdersDetails;
            if (ordersDetails == null)
            {
                ordersDetails = Constants.AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
            }
            
            if (ordersDetails != null)
            {
                // RemoveProductFromCart edits the order, and the rebind recomputes every total
                // from the remaining lines.
                Constants.AppSession.RemoveProductFromCart(Constants.AppSession.CurrentOrders, ordersDetails);
                this.BindShoppingCart();
            }
        }

        private void txtSearchBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Each key release refilters the grid from ProductsList using the trimmed text.
            this.LoadProducts(txtSearchBox.Text.Trim());
        }

        /// <summary>
        /// Requires at least one line. It shows the amount due on the pole display, then opens the
        /// confirmation dialog. When the dialog's Tag reads true, GST returns to the session
        /// default and the cart is redrawn from whatever order the session then holds.
        /// </summary>
        private void btnCheckout_Click(object sender, RoutedEventArgs e)
        {
            if (Constants.AppSession.CurrentOrders != null && Constants.AppSession.CurrentOrders.OrdersDetailsList.Count > 0)
            {
                POSRetail.Helpers.PoleDisplayHelper.DisplayItem("Payment due", " ", string.Format("{0:C}", Constants.AppSession.CurrentOrders.Total));

                POSRetail.Controls.OrderConfirmation orderConfirmation = new POSRetail.Controls.OrderConfirmation();
                orderConfirmation.Owner = Application.Current.MainWindow;
                orderConfirmation.ShowInTaskbar = false;
                orderConfirmation.ShowDialog();

                if (bool.Parse(orderConfirmation.Tag.ToString()))
                {
                    this.GstApplied = Constants.AppSession.ApplyGST;
                    this.BindShoppingCart();
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please add any Items to the cart", "PrideRa");
            }
        }

        /// <summary>
        /// Changes the quantity of the selected line by adding its product again with the new
        /// quantity, plus the line's current price and discount. A selection is required.
        /// </summary>
        private void btnQty_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstShoppingCart.SelectedItem != null)
            {
                var selectedItem = this.lstShoppingCart.SelectedItem as OrdersDetails;
                var qty = POSRetail.Controls.UserPrompt.Prompt("Please enter the new quantity for " + selectedItem.ProductName, "Quantity Change");

                if (qty != null)
                {
                    // ValidateInt must pass before int.Parse below runs on the same text.
                    if (!Utilities.ValidationUtility.ValidateInt(qty))
                    {
                        App.ShowErrorMessageBox("Please enter valid Quantity.", "PrideRa");
                        return;
                    }
                    
                    if (selectedItem == null)
                    {
                        selectedItem = Constants.AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
                    }
                    if (selectedItem != null)
                    {

                        Products product = null;

                        // For a normal line the catalogue product is used. Single throws unless
                        // exactly one product has the line's ProductID.
                        if (!selectedItem.IsMiscellaneous)
                            product = Constants.AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();
                        else
                        {
                            // For a miscellaneous line, a copy of the first miscellaneous product
                            // in ProductsList takes this line's name, remarks and price, then is
                            // re-added.
                            product = new Products { UniqueID = Constants.AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                            product.IsMiscellaneous = selectedItem.IsMiscellaneous;
                            product.ProductName = selectedItem.ProductName;
                            product.ProductDescriptions = selectedItem.Remarks;
                            product.UnitPrice = selectedItem.OrderPrice;
                        }

                        // With a DisplayQuantity of zero, the entered number is passed as the
                        // quantity unchanged.
                        if (selectedItem.DisplayQuantity == 0)
                            Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, int.Parse(qty), 0, string.Empty, false, product.IsMiscellaneous);
                        else
                        {
                            // Otherwise the entry counts display units. Quantity 12 with
                            // DisplayQuantity 6 gives currDQty 2, and entering 3 then passes 6
                            // along with the same display quantity and name. Integer division
                            // drops any remainder.
                            int currDQty = selectedItem.Quantity / selectedItem.DisplayQuantity;
                            Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, int.Parse(qty) * currDQty, 0, string.Empty, false, product.IsMiscellaneous, selectedItem.DisplayQuantity, selectedItem.DisplayName);

                        }

                        
                        this.BindShoppingCart();
                    }
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please select an item in the product cart", "PrideRa");
            }
        }

        /// <summary>
        /// Sets a discount on the selected line, or on the last line when none is selected. Text
        /// containing "%" becomes a Percentage discount of the number with every "%" removed;
        /// anything else becomes a Dollar discount per unit. So "10%" gives Percentage 10, and "10"
        /// gives Dollar 10.
        /// </summary>
        private void btnDiscount_Click(object sender, RoutedEventArgs e)
        {
            if (Constants.AppSession.CurrentOrders != null && Constants.AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                string discountType = string.Empty;
                string discount;
                string discountVal = discountType;
                decimal discoVal = 0.00M;

                discount = POSRetail.Controls.UserPrompt.Prompt("Please enter discount value (ex: 10% for 10 percent discount or 10 for $10 dollar disc.)", "Discount Value");

                if (discount != null)
                {
                    discountVal = discount.Replace("%", string.Empty);
                    if (discount.Contains("%"))
                    {
                        discountType = "Percentage";
                    }
                    else
                    {
                        discountType = "Dollar";
                    }

                    try
                    {
                        // decimal.Parse uses the current culture. Any failure shows the error and
                        // leaves the order unchanged.
                        discoVal = decimal.Parse(discountVal);
                    }
                    catch
                    {
                        App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                        return;
                    }

                    var selectedItem = this.lstShoppingCart.SelectedItem as OrdersDetails;
                    if (selectedItem == null)
                    {
                        selectedItem = Constants.AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
                    }
                    if (selectedItem != null)
                    {

                        Products product = null;

                        if (!selectedItem.IsMiscellaneous)
                            product = Constants.AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();
                        else
                        {
                            product = new Products { UniqueID = Constants.AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                            product.IsMiscellaneous = selectedItem.IsMiscellaneous;
                            product.ProductName = selectedItem.ProductName;
                            product.ProductDescriptions = selectedItem.Remarks;
                            product.UnitPrice = selectedItem.OrderPrice;
                        }

                        // Valid the Discount Value vs Item Total
                        decimal discValidate = 0.00M;
                        // The discount for the whole line may not exceed Quantity × OrderPrice.
                        // With Quantity 2 and OrderPrice 15, "10%" gives 3.00 and is accepted,
                        // while "20" gives 40.00 and is refused.
                        if (discountType.Trim().ToLower().Equals("dollar"))
                        {
                            discValidate += selectedItem.Quantity * discoVal;
                        }
                        else if (discountType.Trim().ToLower().Equals("percentage"))
                        {
                            discValidate += selectedItem.Quantity * ((selectedItem.OrderPrice * discoVal) / 100);
                        }

                        if (discValidate <= (selectedItem.Quantity * selectedItem.OrderPrice))
                        {
                            // The line's product, price and quantity are passed back with the new
                            // type and value, and BindShoppingCart then folds them into the
                            // order's Discount.
                            Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, selectedItem.OrderPrice, discountType, discoVal, selectedItem.Quantity, 0, string.Empty, false, product.IsMiscellaneous);
                            this.BindShoppingCart();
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

        private void btnShowAll_Click(object sender, RoutedEventArgs e)
        {
            this.LoadProducts(string.Empty);
        }

        private void btnAddOpenItem_Click(object sender, RoutedEventArgs e)
        {
            this.AddMiscellaneousItem();
        }

        private void btnAddCustomer_Click(object sender, RoutedEventArgs e)
        {

            POSRetail.Controls.AddCustomerInfo customerInfo = new POSRetail.Controls.AddCustomerInfo();
            customerInfo.ShowInTaskbar = false;
            customerInfo.ShowDialog();
        }

        /// <summary>
        /// Sets or clears the overall order discount. It is stored as DiscountType and
        /// DiscountValue on the order, and ApplyTxnDiscount turns it into TotalDiscount during the
        /// rebind. Clearing skips the prompt and uses "0.00", which becomes a Dollar discount of
        /// zero.
        /// </summary>
        private void SetResetDiscount(bool SetDiscount)
        {
            if (Constants.AppSession.CurrentOrders != null && Constants.AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                string discountType = string.Empty;
                string discount;
                string discountVal = discountType;

                decimal discoVal = 0.00M;

                if (SetDiscount)
                    discount = POSRetail.Controls.UserPrompt.Prompt("Please enter Transaction Discount value.", "Discount Value");
                else
                    discount = "0.00";

                if (discount != null)
                {
                    discountVal = discount.Replace("%", string.Empty);
                    if (discount.Contains("%"))
                    {
                        discountType = "Percentage";
                    }
                    else
                    {
                        discountType = "Dollar";
                    }

                    try
                    {
                        discoVal = decimal.Parse(discountVal);
                    }
                    catch
                    {
                        App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                        return;
                    }

                    Constants.AppSession.CurrentOrders.DiscountType = discountType;
                    Constants.AppSession.CurrentOrders.DiscountValue = discoVal;
                    this.BindShoppingCart();
                    // The button label serves as the on/off state, and btnApplyTrxDiscount_Click
                    // reads it to decide which way to go. The label changes only after a
                    // successful parse, so a cancelled or invalid entry leaves it as it was.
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

        private void btnApplyTrxDiscount_Click(object sender, RoutedEventArgs e)
        {
            // Compared case-insensitively with the text SetResetDiscount writes to the button.
            if (btnApplyTrxDiscount.Content.ToString().ToLower().Equals("overall discount"))
            {
                this.SetResetDiscount(SetDiscount: true);
            }
            else
            {
                this.SetResetDiscount(SetDiscount: false);
            }
        }

        /// <summary>
        /// Needs a non-empty cart. A cancelled remarks prompt returns null, and nothing is printed.
        /// </summary>
        private void btnPrintToKitchen_Click(object sender, RoutedEventArgs e)
        {
            if (Constants.AppSession.CurrentOrders != null && Constants.AppSession.CurrentOrders.OrdersDetailsList.Count > 0)
            {
                string remarks = POSRetail.Controls.SendToKitchen.Prompt("Please enter the table number and any remarks to the chef about the order", "Remarks");

                if (remarks != null)
                {
                    Helper.ReceiptPrintHelper print = new POSRetail.Helper.ReceiptPrintHelper();
                    print.PrintToKitchen(Constants.AppSession.CurrentOrders, remarks);
                }
            }
        }

        /// <summary>
        /// Sets the order's happy-hour discount from a prompt: Dollar as entered, or Percentage of
        /// SubTotal. The result must stay strictly below SubTotal. With SubTotal 50, "10%" gives
        /// 5.00 and is kept, while "50" is refused. With an empty cart SubTotal is 0, so even 0 is
        /// refused.
        /// </summary>
        private void btnHappyHourDiscount_Click(object sender, RoutedEventArgs e)
        {
            string discountType = string.Empty;
            string discount;
            string discountVal = discountType;

            decimal discoVal = 0.00M;

            discount = POSRetail.Controls.UserPrompt.Prompt("Please enter Happy Hours Discount value.", "Discount Value");

            if (discount == null)
                return;

            discountVal = discount.Replace("%", string.Empty);
            if (discount.Contains("%"))
            {
                discountType = "Percentage";
            }
            else
            {
                discountType = "Dollar";
            }

            try
            {
                discoVal = decimal.Parse(discountVal);
            }
            catch
            {
                App.ShowErrorMessageBox("Please enter valid Discount.", "PrideRa");
                return;
            }

            // Valid the Discount vs Bill Amount
            decimal discoPrice = 0.00M;
            if (discountType.Trim().ToLower().Equals("dollar"))
            {
                discoPrice = discoVal;
            }
            else if (discountType.Trim().ToLower().Equals("percentage"))
            {
                discoPrice = (Constants.AppSession.CurrentOrders.SubTotal * discoVal) / 100;
            }

            if (discoPrice < Constants.AppSession.CurrentOrders.SubTotal)
            {
                Constants.AppSession.CurrentOrders.HappyHoursDiscount = discoPrice;
                this.BindShoppingCart();
            }
            else
            {
                App.ShowErrorMessageBox("Happy Hour Discount amount exceeds the Bill Amount", "PrideRa");
            }
        }

        private void btnCategory_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // A button without a Tag looks up Guid.Empty as its category.
            Guid catID = b.Tag != null ? Guid.Parse(b.Tag.ToString()) : Guid.Empty;

            this.LoadCategory(catID);
        }

        private void btnSelectTable_Click(object sender, RoutedEventArgs e)
        {
            ShowTableSelection();
        }

        /// <summary>
        /// Opens the table layout dialog and rebinds whatever the outcome, so the table label and
        /// totals are refreshed after the dialog closes.
        /// </summary>
        private void ShowTableSelection()
        {
            POSRetail.Controls.CustomizeTableLayout tablelayout = new POSRetail.Controls.CustomizeTableLayout();
            tablelayout.Owner = Application.Current.MainWindow;
            tablelayout.ShowInTaskbar = false;
            tablelayout.ShowDialog();

            this.BindShoppingCart();
        }

        /// <summary>
        /// Sets a new price on the selected line, or on the last line when none is selected. The
        /// price is written to the line first. The product is then added again with that price and
        /// the line's discount and quantity, so a Percentage discount follows the new price.
        /// </summary>
        private void btnChangePrice_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = this.lstShoppingCart.SelectedItem as OrdersDetails;
            if (selectedItem == null)
            {
                selectedItem = Constants.AppSession.CurrentOrders.OrdersDetailsList.LastOrDefault();
            }

            if (selectedItem != null)
            {
                var price = POSRetail.Controls.UserPrompt.Prompt("Please enter the new Price for " + selectedItem.ProductName, "Price Change");
                
                if (price != null)
                {
                    // ValidateDecimal guards the decimal.Parse that follows.
                    if (!Utilities.ValidationUtility.ValidateDecimal(price))
                    {
                        App.ShowErrorMessageBox("Please enter valid Price.", "PrideRa");
                        return;
                    }
                    selectedItem.OrderPrice = decimal.Parse(price);

                    Products product = null;

                    if (!selectedItem.IsMiscellaneous)
                        product = Constants.AppSession.ProductsList.Where(p => p.UniqueID == selectedItem.ProductID).Single();
                    else
                    {
                        product = new Products { UniqueID = Constants.AppSession.ProductsList.Where(p => p.IsMiscellaneous).FirstOrDefault().UniqueID };
                        product.IsMiscellaneous = selectedItem.IsMiscellaneous;
                        product.ProductName = selectedItem.ProductName;
                        product.ProductDescriptions = selectedItem.Remarks;
                        product.UnitPrice = selectedItem.OrderPrice;
                    }
                    Constants.AppSession.AddProductToCart(Constants.AppSession.CurrentOrders, product, selectedItem.OrderPrice, selectedItem.DiscountType, selectedItem.DiscountValue, selectedItem.Quantity, 0, string.Empty, false, product.IsMiscellaneous);
                    this.BindShoppingCart();
                }
            }
            else
            {
                App.ShowErrorMessageBox("Please select an item in the product cart", "PrideRa");
            }

        }

        /// <summary>
        /// Only sets the flag. BindShoppingCart then computes GST and shows the remove button.
        /// </summary>
        private void btnApplyGST_Click(object sender, RoutedEventArgs e)
        {
            this.GstApplied = true;
            this.BindShoppingCart();
        }

        private void btnRemoveGST_Click(object sender, RoutedEventArgs e)
        {
            // Only clears the flag. BindShoppingCart then zeroes GST and shows the apply button.
            this.GstApplied = false;
            this.BindShoppingCart();
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Turns the order's overall discount type and value into TotalDiscount. Dollar takes the
        /// value as is. Percentage applies to the summed Amounts of lines with CanApplyDiscount, so
        /// 80 discountable at 10 gives 8.00. An empty type leaves TotalDiscount as it is.
        /// </summary>
        private void ApplyTxnDiscount()
        {
            if (!Constants.AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                // The chained assignment zeroes TotalDiscount and DiscountValue together, and the empty
                // type then skips the branch below on later passes.
                Constants.AppSession.CurrentOrders.TotalDiscount = Constants.AppSession.CurrentOrders.DiscountValue = 0.00M;
                Constants.AppSession.CurrentOrders.DiscountType = string.Empty;
            }
            else
            {
                decimal discValidate = 0.00M;

                if (!string.IsNullOrEmpty(Constants.AppSession.CurrentOrders.DiscountType))
                {
                    if (Constants.AppSession.CurrentOrders.DiscountType.Trim().ToLower().Equals("dollar"))
                    {
                        discValidate = Constants.AppSession.CurrentOrders.DiscountValue;
                    }
                    else if (Constants.AppSession.CurrentOrders.DiscountType.Trim().ToLower().Equals("percentage"))
                    {
                        // Math.Round with no mode rounds a midpoint to the even digit, so 0.125
                        // becomes 0.12.
                        discValidate = Math.Round((Constants.AppSession.CurrentOrders.OrdersDetailsList.Where(x => x.CanApplyDiscount).Sum(d => d.Amount) * Constants.AppSession.CurrentOrders.DiscountValue) / 100, 2);
                    }

                    // The overall discount is checked against SubTotal less line discounts. Past
                    // that, it is cleared and the user is told.
                    if (discValidate <= (Constants.AppSession.CurrentOrders.SubTotal - Constants.AppSession.CurrentOrders.Discount))
                    {
                        Constants.AppSession.CurrentOrders.TotalDiscount = discValidate;
                    }
                    else
                    {
                        App.ShowErrorMessageBox("Total Discount amount exceeds the Bill Amount", "PrideRa");
                        Constants.AppSession.CurrentOrders.TotalDiscount = Constants.AppSession.CurrentOrders.DiscountValue = 0.00M;
                        Constants.AppSession.CurrentOrders.DiscountType = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Computes ServiceTax from the order's ServiceTaxType and ServiceTaxValue. On an empty
        /// cart it resets to a percentage charge at the session's ServiceTaxPercent, with an amount
        /// of zero. Dollar takes the value as is. Percentage applies to SubTotal less happy-hour,
        /// overall and line discounts, rounded to two places, so a net of 85 at 10 gives 8.50.
        /// </summary>
        private void ApplyServiceTax()
        {
            if (!Constants.AppSession.CurrentOrders.OrdersDetailsList.Any())
            {
                Constants.AppSession.CurrentOrders.ServiceTax = 0.00M;
                Constants.AppSession.CurrentOrders.ServiceTaxValue = Constants.AppSession.ServiceTaxPercent;
                Constants.AppSession.CurrentOrders.ServiceTaxType = "percentage";
            }
            else
            {
                decimal serviceTax = 0.00M;

                if (!string.IsNullOrEmpty(Constants.AppSession.CurrentOrders.ServiceTaxType))
                {
                    if (Constants.AppSession.CurrentOrders.ServiceTaxType.Trim().ToLower().Equals("dollar"))
                    {
                        serviceTax = Constants.AppSession.CurrentOrders.ServiceTaxValue;
                    }
                    else if (Constants.AppSession.CurrentOrders.ServiceTaxType.Trim().ToLower().Equals("percentage"))
                    {
                        serviceTax = Math.Round(((Constants.AppSession.CurrentOrders.SubTotal - Constants.AppSession.CurrentOrders.HappyHoursDiscount - Constants.AppSession.CurrentOrders.TotalDiscount - Constants.AppSession.CurrentOrders.Discount) * Constants.AppSession.CurrentOrders.ServiceTaxValue) / 100, 2);
                    }

                    // A charge above this limit is cleared together with its value and type, and
                    // an error is shown.
                    if (serviceTax <=(Constants.AppSession.CurrentOrders.SubTotal + Constants.AppSession.CurrentOrders.Discount))
                    {
                        Constants.AppSession.CurrentOrders.ServiceTax = serviceTax;
                    }
                    else
                    {
                        App.ShowErrorMessageBox("Service Charge exceeds the Bill Amount", "PrideRa");
                        Constants.AppSession.CurrentOrders.ServiceTax = Constants.AppSession.CurrentOrders.ServiceTaxValue = 0.00M;
                        Constants.AppSession.CurrentOrders.ServiceTaxType = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Sets DiscountQuantity, the free-unit count, on each line from the first promotion whose
        /// details name the line's product; only the Quantity promo type changes anything. It runs
        /// after TotalBeforeGST is known because the order-total range is checked against that
        /// value.
        /// </summary>
        private void ApplyPromotion()
        {
            bool orderTotalSatisfied = false;
            foreach (var od in Constants.AppSession.CurrentOrders.OrdersDetailsList)
            {
                orderTotalSatisfied = false;
                // Free units are worked out again on every pass, so a line that no longer
                // qualifies keeps none.
                od.DiscountQuantity = 0;

                // FirstOrDefault picks the first matching promotion in PromotionList order, so
                // later promotions for the same product are not considered.
                Promotion promotion = Constants.AppSession.PromotionList.Where(x => x.PromotionDetailsList.Any(y => y.ProductsID == od.ProductID)).FirstOrDefault();

                if (promotion != null)
                {
                    PromotionDetails promotionDetails = promotion.PromotionDetailsList.Where(y => y.ProductsID == od.ProductID).FirstOrDefault();

                    if (promotionDetails == null)
                        continue;

                    //If Promo Type is Quantity
                    if (promotionDetails.PromoType.Equals("Quantity"))
                    {
                        
                        //Checking order total exists and applying
                        if (promotion.OrderTotalFrom != 0.00M)
                        {
                            // With both bounds set the range is inclusive, so From 50 and To 100
                            // accept a TotalBeforeGST of 50 or 100. With only From set,
                            // UseFromPrice must be true for an open-ended minimum; otherwise the
                            // condition fails. A zero From skips the total check entirely.
                            if (promotion.OrderTotalTo != 0.00M)
                            {
                                if (Constants.AppSession.CurrentOrders.TotalBeforeGST >= promotion.OrderTotalFrom
                                        && Constants.AppSession.CurrentOrders.TotalBeforeGST <= promotion.OrderTotalTo)
                                {
                                    orderTotalSatisfied = true;
                                }
                            }
                            else if (promotion.UseFromPrice)
                            {
                                if (Constants.AppSession.CurrentOrders.TotalBeforeGST >= promotion.OrderTotalFrom)
                                {
                                    orderTotalSatisfied = true;
                                }
                            }
                            else
                            {
                                orderTotalSatisfied = false;
                            }
                        }
                        else
                        {
                            orderTotalSatisfied = true;
                        }

                        //Applying Promotion
                        if (orderTotalSatisfied)
                        {
                            // Below BuyingQty the line keeps the zero set above.
                            if (od.Quantity >= promotionDetails.BuyingQty)
                            {
                                // Free units are granted per complete buy group. For example, with
                                // BuyingQty 3 and DiscountQty 1, Quantity 7 gives 2 groups and 2
                                // free units. BuyingQty must be above zero or this divides by
                                // zero.
                                int quantity = od.Quantity / promotionDetails.BuyingQty;
                                int discountQty = quantity * promotionDetails.DiscountQty;
                                od.DiscountQuantity = discountQty;
                            }
                        }
                    }

                    //If Promo Type is Dollar
                    else if (promotionDetails.PromoType.Equals("Dollar")) { }
                    //If Promo Type is Percentage
                    else if (promotionDetails.PromoType.Equals("Percentage")) { }
                }
            }
        }

        /// <summary>
        /// The parameter means remove. True zeroes GST. False sets it to TotalBeforeGST ×
        /// GSTPercent / 100, rounded to two places, so 85 at 7 gives 5.95.
        /// </summary>
        private void ApplyGST(bool isRemove)
        {
            if (!isRemove)
            {
                Constants.AppSession.CurrentOrders.GST = Math.Round((Constants.AppSession.CurrentOrders.TotalBeforeGST * Constants.AppSession.GSTPercent) / 100, 2);
            }
            else
            {
                Constants.AppSession.CurrentOrders.GST = 0.00M;
            }
        }

        /// <summary>
        /// When the product grid loads, clears the pole display if there is no order or the order
        /// has no table number; otherwise the display is left as it is.
        /// </summary>
        private void icProductList_Loaded(object sender, RoutedEventArgs e)
        {
            if (Constants.AppSession.CurrentOrders == null)
            {
                POSRetail.Helpers.PoleDisplayHelper.ClearDisplay();
            }
            else
            {
                if (string.IsNullOrEmpty(Constants.AppSession.CurrentOrders.TableNumber))
                {
                    POSRetail.Helpers.PoleDisplayHelper.ClearDisplay();
                }
            }
        }

        #endregion

        private void btnPendingOrders_Click_1(object sender, RoutedEventArgs e)
        {
            // The admin page is created here, passed to LoadPages, and then OpenPendingTransaction
            // is called on the same instance.
            Pages.Admin admin = new Pages.Admin();
            // navigate to admin
            this.Master.LoadPages(admin, "btnAdmin");//Note: This is here, simply because btnAdmin is there as a tag. If changed needs to be updated
            admin.OpenPendingTransaction();
        }
    }
}
