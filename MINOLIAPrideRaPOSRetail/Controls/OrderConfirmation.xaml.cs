/*
 * Shows the current order from AppSession with its totals and ends it in one of two ways. Pay
 * opens AddPayment and, once payment succeeds, prints the receipt and any ticked invoices. Hold
 * saves the order as pending. Both then go through StartNewOrder, which replaces
 * AppSession.CurrentOrders, clears the customer, sets Tag to "True" and closes.
 */
using System;
using System.Windows;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Helper;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Checkout: takes the payment and prints the receipt, or holds the order as pending. Either
    /// way the till then starts a new order and Tag is "True"; it is "False" when cancelled.
    /// </summary>
    public partial class OrderConfirmation : Window
    {
        public OrderConfirmation()
        {
            InitializeComponent();
            Tag = "False";
            Orders order = AppSession.CurrentOrders;
            // The "yyMMddHHmmss" format gives a twelve-digit number built from the clock, year
            // down to second.
            if (string.IsNullOrEmpty(order.OrderNumber))
                order.OrderNumber = DateTime.Now.ToString("yyMMddHHmmss");
            gvOrderDetails.ItemsSource = order.OrdersDetailsList;
            // The single discount figure shown is the sum of the order's three discount fields.
            lblTotals.Text = string.Format("Sub total {0:0.00}   Discount {1:0.00}   GST {2:0.00}   Total {3:0.00}",
                order.SubTotal, order.Discount + order.TotalDiscount + order.HappyHoursDiscount, order.GST, order.Total);
        }

        private void btnPay_Click(object sender, RoutedEventArgs e)
        {
            AddPayment payment = new AddPayment { Owner = this, ShowInTaskbar = false };
            payment.ShowDialog();
            // Only the boolean true counts as paid; a string "True" or a null Tag leaves the order
            // open and this window showing.
            if (!true.Equals(payment.Tag))
                return;

            Orders order = AppSession.CurrentOrders;
            ReceiptPrintHelper printer = new ReceiptPrintHelper();
            printer.PrintReceipt(order);
            if (chkTaxInvoice.IsChecked == true)
                printer.PrintTaxInvoice(order);
            if (chkA4Invoice.IsChecked == true)
                DocumentHelper.GenerateDocument(order);
            StartNewOrder();
        }

        /// <summary>
        /// Saves the order as pending, for the pending transactions list to resume.
        /// </summary>
        private void btnHold_Click(object sender, RoutedEventArgs e)
        {
            Orders order = AppSession.CurrentOrders;
            order.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
            order.OrderFrom = AppSession.OrderFrom;
            order.OrderStatus = "Pending";
            order.PaymentStatus = "Pending";
            // On a failed save the window stays open and the order is left untouched in the
            // session.
            if (!OrdersBL.Save(order))
            {
                App.ShowErrorMessageBox("The order could not be saved", "PrideRa");
                return;
            }
            StartNewOrder();
        }

        private void StartNewOrder()
        {
            AppSession.CurrentOrders = new Orders { Mode = GlobalConfigurations.Mode.Add };
            // The customer is cleared along with the order, and the main window's customer name is
            // refreshed to match.
            AppSession.CurrentUser = null;
            ((MasterWindow)Application.Current.MainWindow).UpdateCustomerName();
            Tag = "True";
            Close();
        }
    }
}
