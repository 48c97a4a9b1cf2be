/*
 * Builds the end-of-day sales report for one business day, shows totals by payment method, staff
 * member and product, and closes the day by saving the cash reconciliation. The constructor loads
 * active products and calls LoadBusinessDay, which finds the business-hours window and then runs
 * LoadReport before LoadSalesDetails. The order matters because LoadSalesDetails reads the cash
 * total that LoadReport writes to lblCashValue. The window times, delivered orders, users and
 * inventory rows are kept in static fields shared by every instance, and the print, Excel and
 * close handlers read them. Editing money in or out recomputes the ledger amount. Closing
 * validates the entries, saves the day's record as Completed, clears the session and returns to
 * the login page.
 */
namespace MINOLIA.PrideRa.POSRetail.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using MINOLIA.PrideRa.BAL;
    using MINOLIA.PrideRa.Entities;
    using MINOLIA.PrideRa.POSRetail.Constants;
    using MINOLIA.PrideRa.POSRetail.Helper;
    using MINOLIA.PrideRa.POSRetail.Helpers;
    using MINOLIA.PrideRa.POSRetail.Pages;
    using MINOLIA.PrideRa.Utilities;

    /// <summary>
    /// Interaction logic for DailySalesReport.xaml
    /// </summary>
    public partial class DailySalesReport : Window
    {
        /// <summary>
        /// The start time.
        /// </summary>
        private static DateTime StartTime;

        /// <summary>
        /// The end time.
        /// </summary>
        private static DateTime EndTime;

        /// <summary>
        /// The total orders.
        /// </summary>
        private static List<Orders> TotalOrders;

        /// <summary>
        /// The total products.
        /// </summary>
        private static List<Products> TotalProducts;

        /// <summary>
        /// The users.
        /// </summary>
        private static List<UserAccount> Users;

        /// <summary>
        /// The inventory report val.
        /// </summary>
        private static IEnumerable<Object> InventoryReportVal;

        /// <summary>
        /// The master window.
        /// </summary>
        private MasterWindow Master;

        /// <summary>
        /// Initializes a new instance of the <see cref="DailySalesReport"/> class.
        /// </summary>
        public DailySalesReport()
        {
            this.InitializeComponent();
            // The "as" cast leaves Master null if the main window is not a MasterWindow;
            // btnClose_Click uses it after a successful save.
            this.Master = Application.Current.MainWindow as MasterWindow;
            DailySalesReport.TotalOrders = new List<Orders>();
            DailySalesReport.Users = new List<UserAccount>();
            DailySalesReport.TotalProducts = ProductsBL.GetList(Guid.Empty, string.Empty);

            // The active-only filter runs only on a non-empty list; ReturnActualStock later looks
            // products up in this list.
            if (DailySalesReport.TotalProducts != null && DailySalesReport.TotalProducts.Count > 0)
            {
                DailySalesReport.TotalProducts = DailySalesReport.TotalProducts.Where(a => a.IsActive).ToList();
            }

            // The report always opens on the business day that contains, or follows, the current
            // time.
            LoadBusinessDay(DateTime.Now);
        }

        #region Methods

        private void LoadBusinessDay(DateTime StartDate)
        {
            // Each bound is built by joining the date's short date string with the configured
            // business-hour text and parsing the result, so the hour strings must parse in the
            // current culture.
            DailySalesReport.StartTime = DateTime.Parse(StartDate.ToShortDateString() + " " + AppSession.BusinessHourStart);
            DailySalesReport.EndTime = DateTime.Parse(StartDate.ToShortDateString() + " " + AppSession.BusinessHourEnd);

            // A start later than the end means the hours run past midnight. For example, with
            // hours 22:00 to 06:00 on the 3rd, the start moves back to the 2nd at 22:00 and the
            // end stays on the 3rd at 06:00.
            if (DailySalesReport.StartTime > DailySalesReport.EndTime)
            {
                DailySalesReport.StartTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, DailySalesReport.StartTime.Hour, DailySalesReport.StartTime.Minute, DailySalesReport.StartTime.Second).AddDays(-1);
                DailySalesReport.EndTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, DailySalesReport.EndTime.Hour, DailySalesReport.EndTime.Minute, DailySalesReport.EndTime.Second);
            }
            else
            {
                // Rebuilding from the date parts of StartDate keeps only the hour, minute and
                // second of the parsed times.
                DailySalesReport.StartTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, DailySalesReport.StartTime.Hour, DailySalesReport.StartTime.Minute, DailySalesReport.StartTime.Second);
                DailySalesReport.EndTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, DailySalesReport.EndTime.Hour, DailySalesReport.EndTime.Minute, DailySalesReport.EndTime.Second);
            }

            // Once the day's window has ended, the next one is shown. Continuing the example at
            // 10:00 on the 3rd, the end (06:00) is past, so the window becomes the 3rd at 22:00 to
            // the 4th at 06:00. With hours 09:00 to 21:00, opening at 22:00 gives tomorrow's
            // window from 09:00 to 21:00.
            if (DailySalesReport.EndTime < System.DateTime.Now)
            {
                DailySalesReport.StartTime = DailySalesReport.StartTime.AddDays(1);
                DailySalesReport.EndTime = DailySalesReport.EndTime.AddDays(1);
            }

            // LoadReport must run first because LoadSalesDetails parses the cash figure it writes.
            LoadReport(DailySalesReport.StartTime, DailySalesReport.EndTime);
            LoadSalesDetails(DailySalesReport.StartTime);
        }

        /// <summary>
        /// Load Money IN details
        /// </summary>
        /// <param name="RecordDate">
        /// The RecordDate.
        /// </param>
        private void LoadSalesDetails(DateTime RecordDate)
        {
            // Money in and out restart at 0.00 each time the details load.
            this.txtMoneyIn.Text = this.txtMoneyOut.Text = "0.00";
            // The day's cash record is looked up by midnight of the window's start date, which is
            // the same key btnClose_Click uses when saving.
            MINOLIA.PrideRa.Entities.DailySalesReport CashBalanceDetails = DailySalesReportBL.GetItem(Guid.Empty, new DateTime(RecordDate.Year, RecordDate.Month, RecordDate.Day, 0, 0, 0, 0));

            if (CashBalanceDetails != null)
            {
                this.lblOpeningBalance.Text = CashBalanceDetails.OpeningBalance.ToString("0.00");
                // The ledger is cash sales plus the opening balance. Removing "$" from "$ 120.00"
                // leaves " 120.00", which decimal.Parse accepts, so an opening balance of 50.00
                // gives 170.00.
                this.lblLedgerAmt.Text = ((decimal.Parse(this.lblCashValue.Text.Replace("$", "")) + CashBalanceDetails.OpeningBalance)).ToString();
            }
            else
            {
                this.lblOpeningBalance.Text = "0.00";
                this.lblLedgerAmt.Text = "0.00";
            }
        }

        /// <summary>
        /// The load report.
        /// </summary>
        /// <param name="StartDate">
        /// The start date.
        /// </param>
        /// <param name="EndDate">
        /// The end date.
        /// </param>
        private void LoadReport(DateTime StartDate, DateTime EndDate)
        {
            // Orders are requested for the exact window bounds; the pending and void counts keep
            // using the unfiltered active list taken from this result.
            DailySalesReport.TotalOrders = OrdersBL.GetList(Guid.Empty, Guid.Empty, string.Empty, StartDate, EndDate);
            // The pending and void counts are taken from every active order in the window.
            List<Orders> OrdersInWindow = DailySalesReport.TotalOrders.Where(a => a.IsActive).ToList();

            if (DailySalesReport.TotalOrders != null && DailySalesReport.TotalOrders.Count > 0)
            {
                // Only active orders whose status is "delivered" in any letter case are kept.
                // Every total, count and grouping below works on that set, except the pending and
                // void counts.
                DailySalesReport.TotalOrders = DailySalesReport.TotalOrders.Where(a => a.IsActive && a.OrderStatus.ToLower().Equals("delivered")).ToList();
            }

            this.lblDatePeriod.Text = "Sales Report -" + StartDate.ToString("MMM dd yyyy") + " - " + EndDate.ToString("MMM dd yyyy");

            // The sales total sums each order's Total, and the discount figure adds its three
            // discount fields per order.
            this.lblSalesTotal.Text = DailySalesReport.TotalOrders.Sum(a => a.Total).ToString("$ 0.00");

            this.lblDiscTotal.Text = DailySalesReport.TotalOrders.Sum(a => (a.TotalDiscount + a.Discount + a.HappyHoursDiscount)).ToString("$ 0.00");

            // All payments are fetched and then reduced to those belonging to a delivered order in
            // the window; each payment is matched by scanning the order list.
            List<OrdersPayment> OrdersPaymentDetails = OrdersPaymentBL.GetList(Guid.Empty, Guid.Empty);

            if (OrdersPaymentDetails != null && OrdersPaymentDetails.Count > 0)
            {
                OrdersPaymentDetails = OrdersPaymentDetails.Where(a => DailySalesReport.TotalOrders.Any(b => b.UniqueID == a.OrdersID)).ToList();
            }

            // Payment methods are compared in lowercase against "cash", "card" and "nets";
            // payments by any other method appear in none of these three labels.
            this.lblCashValue.Text = OrdersPaymentDetails.Where(a => a.PaymentMethod.ToLower().Equals("cash")).Sum(a => a.PaidAmount).ToString("$ 0.00");

            this.lblCreditCardValue.Text = OrdersPaymentDetails.Where(a => a.PaymentMethod.ToLower().Equals("card")).Sum(a => a.PaidAmount).ToString("$ 0.00");

            this.lblNetsValue.Text = OrdersPaymentDetails.Where(a => a.PaymentMethod.ToLower().Equals("nets")).Sum(a => a.PaidAmount).ToString("$ 0.00");

            this.lblOrderCount.Text = DailySalesReport.TotalOrders.Count.ToString();
            // TotalOrders already holds only delivered orders when it was non-empty, so this count
            // matches lblOrderCount.
            this.lblSubmitted.Text = DailySalesReport.TotalOrders.Where(a => a.OrderStatus.ToLower().Equals("delivered")).Count().ToString();
            this.lblPending.Text = OrdersInWindow.Where(a => a.OrderStatus.ToLower().Equals("pending")).Count().ToString();
            // The void label counts orders whose status is "canceled", spelled that way.
            this.lblVoid.Text = OrdersInWindow.Where(a => a.OrderStatus.ToLower().Equals("canceled")).Count().ToString();

            DailySalesReport.Users = UserAccountBL.GetList(Guid.Empty, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);

            if (DailySalesReport.Users != null && DailySalesReport.Users.Count > 0)
            {
                DailySalesReport.Users = DailySalesReport.Users.Where(a => a.IsActive).ToList();
            }

            // Sales are grouped by the staff account stored on each order. Name is that account's
            // first name, or null when no active user matches. SingleOrDefault throws if two users
            // share an ID. The query is deferred, so it runs when the grid reads it.
            var GroupedByOrderUser = from a in TotalOrders
                                     group a by a.AdminUserAccountID into g 
                                     select new { UserID = g.Key, 
                                         Name = DailySalesReport.Users.Where(a => a.UniqueID == g.Key).Select(a => a.FirstName).SingleOrDefault(), 
                                         Price = DailySalesReport.TotalOrders.Where(a => a.AdminUserAccountID == g.Key).Sum(a => a.Total) };

            this.dgUsers.ItemsSource = GroupedByOrderUser;


            // This keeps orders created within the window, counting both bounds.
            List<Orders> Orders = TotalOrders.Where(a => a.CreatedDate >= StartDate && a.CreatedDate <= EndDate).ToList();

            List<OrdersDetails> OrderDetails = new List<OrdersDetails>();

            // Every order in the list must carry a non-null OrdersDetailsList, since AddRange
            // throws on null.
            Orders.ForEach(a =>
            {
                OrderDetails.AddRange(a.OrdersDetailsList);
            });

            if (Orders != null && Orders.Count > 0)
            {
                // Lines with an empty product ID are skipped. Each product's name is taken from
                // its first line, and the quantities are summed, so lines of 2 and 3 for one
                // product give NoOfProducts 5. The stock figure comes from ReturnActualStock.
                var GroupedByOrderDetail = (from a in OrderDetails
                                            where a.ProductID != Guid.Empty
                                            group a by a.ProductID into g
                                            select new { ProductName = OrderDetails.Where(c => c.ProductID == g.Key).Select(d => d.ProductName).FirstOrDefault(),
                                                NoOfProducts = OrderDetails.Where(c => c.ProductID == g.Key).Sum(d => d.Quantity), ActualStockCount = ReturnActualStock(g.Key), productId = g.Key });

                this.dgInventoryReport.ItemsSource = GroupedByOrderDetail;


                // The stored value is the deferred query itself, so the Excel export evaluates it
                // again when it enumerates it.
                DailySalesReport.InventoryReportVal = GroupedByOrderDetail;
            }
            else
            {
                // With no orders, both the grid and the export data are cleared, so a previous
                // day's rows do not carry over.
                this.dgInventoryReport.ItemsSource = null;
                DailySalesReport.InventoryReportVal = null;
            }
        }

        /// <summary>
        /// The return actual stock.
        /// </summary>
        /// <param name="ProductID">
        /// The product id.
        /// </param>
        /// <returns>
        /// The System.Int32 int count.
        /// </returns>
        private int ReturnActualStock(Guid ProductID)
        {
            // Only active products loaded by the constructor are searched, and 0 is returned for a
            // product that is unknown or inactive. SingleOrDefault throws if two products share an
            // ID.
            Products ProductDetails = DailySalesReport.TotalProducts.Where(a => a.UniqueID == ProductID).SingleOrDefault();

            if (ProductDetails != null)
            {
                return ProductDetails.ActualStock;
            }

            return 0;
        }

        /// <summary>
        /// The btn print_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            ReceiptPrintHelper Print = new ReceiptPrintHelper();
            // The panel is printed as it is currently shown on screen.
            Print.PrintDailyReport(this.pnlPrintArea);
        }

        /// <summary>
        /// The btn excel_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnExcel_Click(object sender, RoutedEventArgs e)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("Opening Balance", this.lblOpeningBalance.Text);
            values.Add("Cash In", this.txtMoneyIn.Text);
            values.Add("Cash Out", this.txtMoneyOut.Text);
            values.Add("Ledger Amount", this.lblLedgerAmt.Text);
            values.Add("Actual Amount", this.txtActualCashRegisterAmount.Text);
            // Line breaks are removed from the remarks so they export as a single line.
            values.Add("Remarks", this.txtReconcileRemarks.Text.Replace("\r", "").Replace("\n", ""));

            // The export uses the static state left by the most recent LoadReport, along with the
            // current box values.
            ExcelExportHelper.ExportDailySalesReport(DailySalesReport.TotalOrders, DailySalesReport.Users, DailySalesReport.InventoryReportVal, DailySalesReport.StartTime, DailySalesReport.EndTime, values);
        }

        /// <summary>
        /// The btn close_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (this.Validate())
            {
                // The save needs a record for the day already created under the same midnight key;
                // without one, the else branch asks the user to restart the session.
                MINOLIA.PrideRa.Entities.DailySalesReport DailySaleDetails = DailySalesReportBL.GetItem(Guid.Empty, new DateTime(DailySalesReport.StartTime.Year, DailySalesReport.StartTime.Month, DailySalesReport.StartTime.Day, 0, 0, 0, 0));

                if (DailySaleDetails != null)
                {
                    DailySaleDetails.CreatedBy = AppSession.CurrentAdminUser.UniqueID;
                    DailySaleDetails.CashRegisterBalance = decimal.Parse(this.txtActualCashRegisterAmount.Text);
                    DailySaleDetails.MoneyIn = string.IsNullOrEmpty(this.txtMoneyIn.Text) ? 0.00M : decimal.Parse(this.txtMoneyIn.Text);
                    DailySaleDetails.MoneyOut = string.IsNullOrEmpty(this.txtMoneyOut.Text) ? 0.00M : decimal.Parse(this.txtMoneyOut.Text);
                    // A negative result means the drawer holds less than the ledger. For example,
                    // actual 165.00 against a ledger of 170.00 gives -5.00.
                    DailySaleDetails.ReconcileAmount = decimal.Parse(this.txtActualCashRegisterAmount.Text) - decimal.Parse(this.lblLedgerAmt.Text);
                    DailySaleDetails.Remarks = this.txtReconcileRemarks.Text;

                    DailySaleDetails.ReportStatus = "Completed";

                    bool IsSalesUpdated = DailySalesReportBL.Save(DailySaleDetails);

                    if (IsSalesUpdated)
                    {
                        // The session is cleared only after a successful save, and the master
                        // window then shows the login page.
                        this.Close();
                        AppSession.ClearCurrentSession();
                        this.Master.LoadPages(new Login(),string.Empty);
                    }
                    else
                    {
                        App.ShowErrorMessageBox("Problem in closing today's sale","PrideRa");
                    }
                }
                else
                {
                    App.ShowErrorMessageBox("No Sales session for today is present. Please log-off and start the session again", "PrideRa");
                }
            }
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        private bool Validate()
        {
            // The three cash-register checks form a chain, so only the first failure among them is
            // reported. The money in and out checks run independently, which means several
            // messages can appear and focus ends on the last failing box.
            bool IsValid = true;
            if (string.IsNullOrEmpty(this.txtActualCashRegisterAmount.Text))
            {
                App.ShowErrorMessageBox("Please enter Actual Cash amount in the cash register", "PrideRa");
                this.txtActualCashRegisterAmount.Focus();
                IsValid = false;
            }
            else if (!ValidationUtility.ValidateDecimal(this.txtActualCashRegisterAmount.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please check the value entered for Actual Cash present", "PrideRa");
                this.txtActualCashRegisterAmount.Focus();
                IsValid = false;
            }
            else if (decimal.Parse(this.lblLedgerAmt.Text.Trim()) != decimal.Parse(this.txtActualCashRegisterAmount.Text.Trim()) && string.IsNullOrEmpty(this.txtReconcileRemarks.Text))
            {
                App.ShowErrorMessageBox("Please enter remarks", "PrideRa");
                this.txtReconcileRemarks.Focus();
                IsValid = false;
            }


            // An empty money box is allowed and is saved as 0.00 by btnClose_Click.
            if (!string.IsNullOrEmpty(this.txtMoneyIn.Text) && !ValidationUtility.ValidateDecimal(this.txtMoneyIn.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please check Cash Pay-in Format", "PrideRa");
                this.txtMoneyIn.Focus();
                IsValid = false;
            }

            if (!string.IsNullOrEmpty(this.txtMoneyOut.Text) && !ValidationUtility.ValidateDecimal(this.txtMoneyOut.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please check Cash Pay-Out Format", "PrideRa");
                this.txtMoneyOut.Focus();
                IsValid = false;
            }

            return IsValid;
        }

        /// <summary>
        /// The txt_ key down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Editing keys, digits on both the main keyboard and the number pad, and the decimal
            // point pass through; every other key, such as letters or minus, is marked handled.
            // Modifier keys are not checked, so Shift with a digit key still passes.
            if (e.Key == System.Windows.Input.Key.Delete || e.Key == System.Windows.Input.Key.Back || e.Key == System.Windows.Input.Key.End || e.Key == System.Windows.Input.Key.Home 
                || (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9) || (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9)
                || e.Key == System.Windows.Input.Key.Decimal || e.Key == System.Windows.Input.Key.OemPeriod)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The txt amount paid_ text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void txtAmountPaid_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string Val = this.txtMoneyIn.Text;
                string ValOut = this.txtMoneyOut.Text;

                // An empty box counts as 0.00. A partly typed box makes Parse throw, and the empty
                // catch then leaves the ledger amount as it was.
                decimal AmountVal = string.IsNullOrEmpty(Val) ? 0.00M : decimal.Parse(Val);
                decimal AmountValOut = string.IsNullOrEmpty(ValOut) ? 0.00M : decimal.Parse(ValOut);

                // The ledger is cash sales plus opening balance plus money in minus money out. For
                // example, cash 120.00, opening 50.00, in 10.00 and out 5.00 give 175.00.
                this.lblLedgerAmt.Text = ((decimal.Parse(this.lblCashValue.Text.Replace("$", "")) + decimal.Parse(this.lblOpeningBalance.Text.Replace("$", "")) + AmountVal )- AmountValOut).ToString("0.00");
            }
            catch
            { 
            }
        }
        #endregion
    }
}
