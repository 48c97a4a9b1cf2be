using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Constants
{
    /// <summary>
    /// The till's session: who is signed in, the customer and order at hand, the catalogue loaded
    /// at sign-in, the settings of App.config and the cart rules.
    /// </summary>
    public static class AppSession
    {
        #region Session

        public static UserAccount CurrentAdminUser { get; set; }
        public static UserAccount CurrentUser { get; set; }
        public static Orders CurrentOrders { get; set; }
        public static Entities.NETSHelper.TransactionResponse CurrentNETSTransaction { get; set; }
        public static Entities.OCBCHelper.OCBCTransactionResponse CurrentOCBCTransaction { get; set; }

        public static List<Products> ProductsList { get; set; }
        public static List<ProductCategory> CategoryList { get; set; }
        public static List<Promotion> PromotionList { get; set; }
        public static List<ProductColor> ColorList { get; set; }
        public static List<ProductMeasurement> MeasurementList { get; set; }

        /// <summary>
        /// Loads the active products, categories, promotions running today, colours and sizes.
        /// </summary>
        public static void LoadCaches()
        {
            ProductsList = ProductsBL.GetList(Guid.Empty, string.Empty).Where(p => p.IsActive).ToList();
            CategoryList = ProductCategoryBL.GetList(Guid.Empty, string.Empty);
            PromotionList = PromotionBL.GetList(Guid.Empty, DateTime.Today, DateTime.Today, string.Empty).Where(p => p.IsActive).ToList();
            ColorList = ProductColorBL.GetList(Guid.Empty, string.Empty);
            MeasurementList = ProductMeasurementBL.GetList(Guid.Empty, string.Empty);
        }

        /// <summary>
        /// Forgets the signed-in staff, the customer, the order and the catalogue.
        /// </summary>
        public static void ClearCurrentSession()
        {
            CurrentAdminUser = CurrentUser = null;
            CurrentOrders = null;
            CurrentNETSTransaction = null;
            CurrentOCBCTransaction = null;
            ProductsList = null;
            CategoryList = null;
            PromotionList = null;
            ColorList = null;
            MeasurementList = null;
        }

        #endregion

        #region Settings

        private static string Setting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        public static bool ApplyGST { get { return Setting("ApplyGST").ToLower() == "true"; } }
        public static decimal GSTPercent { get { return decimal.Parse(Setting("GSTPercent")); } }
        public static decimal ServiceTaxPercent { get { return decimal.Parse(Setting("ServiceTaxPercent")); } }
        public static bool ApplyRoundTotal { get { return Setting("ApplyRoundTotal").ToLower() == "true"; } }
        private static decimal RoundMarkup { get { return decimal.Parse(Setting("RoundMarkup")); } }
        public static string OrderFrom { get { return Setting("OrdersFrom"); } }
        public static string BusinessHourStart { get { return Setting("BusinessHourStart"); } }
        public static string BusinessHourEnd { get { return Setting("BusinessHourEnd"); } }
        public static string AppLogoPath { get { return Setting("AppLogoPath"); } }
        public static string ShopName { get { return Setting("ShopName"); } }
        public static string ShopAddress { get { return Setting("ShopAddress"); } }
        public static string ThankyouMessage { get { return Setting("ThankyouMessage"); } }
        public static string NETSConnected { get { return Setting("NETSConnected"); } }
        public static int NETSTimeout { get { return int.Parse(Setting("NETSTimeout")); } }
        public static string NETSTerminalPortName { get { return Setting("NETSTerminalPortName"); } }
        public static string NETSTerminalBaudRate { get { return Setting("NETSTerminalBaudRate"); } }
        public static string NETSTerminalDataBits { get { return Setting("NETSTerminalDataBits"); } }
        public static string NETSTerminalStopBits { get { return Setting("NETSTerminalStopBits"); } }
        public static string NETSTerminalParity { get { return Setting("NETSTerminalParity"); } }
        public static string OCBCConnected { get { return Setting("OCBCConnected"); } }
        public static string OCBCTerminalPortName { get { return Setting("OCBCTerminalPortName"); } }
        public static string OCBCTerminalBaudRate { get { return Setting("OCBCTerminalBaudRate"); } }
        public static string OCBCTerminalDataBits { get { return Setting("OCBCTerminalDataBits"); } }
        public static string OCBCTerminalStopBits { get { return Setting("OCBCTerminalStopBits"); } }
        public static string OCBCTerminalParity { get { return Setting("OCBCTerminalParity"); } }
        public static string PoleDisplayPortName { get { return Setting("PoleDisplayPortName"); } }

        #endregion

        #region Rules

        /// <summary>
        /// True while an enabled happy-hour promotion runs: from its start hour up to its end hour.
        /// </summary>
        public static bool IsHappyHour
        {
            get
            {
                return HappyHourPromoBL.GetList(Guid.Empty).Any(promo => promo.IsEnabled && promo.StartTime.Hour <= DateTime.Now.Hour && DateTime.Now.Hour < promo.EndTime.Hour);
            }
        }

        /// <summary>
        /// Rounds the amount to the nearest multiple of RoundMarkup, halves away from zero.
        /// </summary>
        public static decimal RoundAmount(decimal amount)
        {
            return Math.Round(amount / RoundMarkup, MidpointRounding.AwayFromZero) * RoundMarkup;
        }

        /// <summary>
        /// Puts the product in the cart, or changes its line: adding from the menu adds to the
        /// line's quantity, editing a line replaces it. A quantity of zero or less removes the line.
        /// Miscellaneous items share one product and are told apart by name.
        /// </summary>
        public static void AddProductToCart(Orders order, Products product, decimal orderPrice, string discountType, decimal discountValue, int quantity,
            int discountQuantity, string remarks, bool addToExisting, bool isMiscellaneous, int displayQuantity = 0, string displayName = "")
        {
            OrdersDetails line = order.OrdersDetailsList.FirstOrDefault(d => d.ProductID == product.UniqueID && (!isMiscellaneous || d.ProductName == product.ProductName));
            if (line == null)
            {
                line = new OrdersDetails
                {
                    ProductID = product.UniqueID,
                    ProductName = product.ProductName,
                    UnitPrice = product.UnitPrice,
                    CanApplyDiscount = true,
                    EarliestAvailableDays = product.EarliestAvailableDays,
                    IsMiscellaneous = isMiscellaneous,
                    Remarks = isMiscellaneous ? product.ProductDescriptions : remarks,
                    SequenceNo = order.OrdersDetailsList.Count + 1
                };
                order.OrdersDetailsList.Add(line);
            }
            else if (addToExisting)
                quantity += line.Quantity;

            if (quantity <= 0)
            {
                RemoveProductFromCart(order, line);
                return;
            }
            line.Quantity = quantity;
            line.OrderPrice = orderPrice;
            line.DiscountType = discountType ?? string.Empty;
            line.DiscountValue = discountValue;
            line.DiscountQuantity = discountQuantity;
            line.Amount = line.Quantity * line.OrderPrice;
            if (displayQuantity > 0)
            {
                line.DisplayQuantity = displayQuantity;
                line.DisplayName = displayName;
            }
        }

        public static void RemoveProductFromCart(Orders order, OrdersDetails line)
        {
            order.OrdersDetailsList.Remove(line);
        }

        /// <summary>
        /// Takes the sold quantities off the stock: first the actual stock, then the reserve, and
        /// copies the result to the product that shares its inventory.
        /// </summary>
        public static void UpdateOrderProductQty(Orders order)
        {
            foreach (OrdersDetails line in order.OrdersDetailsList)
            {
                Products product = ProductsBL.GetItem(line.ProductID, string.Empty);
                if (product == null || product.IsMiscellaneous)
                    continue;
                product.Mode = GlobalConfigurations.Mode.Edit;
                if (product.ActualStock >= line.Quantity)
                    product.ActualStock -= line.Quantity;
                else
                {
                    product.ReserveStock -= line.Quantity - product.ActualStock;
                    product.ActualStock = 0;
                }
                ProductsBL.Save(product);

                if (product.ShareInventoryID != Guid.Empty)
                {
                    Products shared = ProductsBL.GetItem(product.ShareInventoryID, string.Empty);
                    shared.ActualStock = product.ActualStock;
                    shared.ReserveStock = product.ReserveStock;
                    ProductsBL.Save(shared);
                }
            }
        }

        /// <summary>
        /// True when every printer of the till is chosen; otherwise says so and gives false.
        /// </summary>
        public static bool CheckPrinterAssigned()
        {
            if (!string.IsNullOrEmpty(Properties.Settings.Default.InvoicePrinter) && !string.IsNullOrEmpty(Properties.Settings.Default.BarcodePrinter))
                return true;
            App.ShowErrorMessageBox("Please choose the printers in Admin > Printers.", "PrideRa");
            return false;
        }

        /// <summary>
        /// Opens the cash drawer wired to the receipt printer.
        /// </summary>
        public static void OpenCashDrawer()
        {
            Printer.RawPrinter.OpenCashDrawer(Properties.Settings.Default.InvoicePrinter);
        }

        #endregion
    }
}
