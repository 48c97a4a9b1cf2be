/*
 * Lists the paid orders, those with payment status "completed" in any case, newest order number
 * first. The list can be limited to orders taken by one staff account chosen in cbUsers. Staff can
 * reprint receipts or void orders from it. The staff list holds the active accounts whose role is
 * not "user", newest first. Loading runs inside a ProgressDialog and sets the grid through its
 * Dispatcher.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using MINOLIA.PrideRa.POSRetail.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Interaction logic for SuccessfulTransactions.xaml
    /// </summary>
    public partial class SuccessfulTransactions : Page
    {
        public SuccessfulTransactions()
        {
            this.InitializeComponent();
            // The staff list is filled before the first load reads cbUsers. When no account is
            // selected, Guid.Empty is passed, and the filter then keeps orders from every staff
            // account.
            LoadUserList();
            dtStartDate.SelectedDate = dtEndDate.SelectedDate = DateTime.Now;
            LoadCompletedTransactions(string.Empty, DateTime.Now, DateTime.Now, 'A',
                cbUsers.SelectedValue == null ? Guid.Empty : Guid.Parse(cbUsers.SelectedValue.ToString()));
        }
        private void LoadUserList()
        {
            var pbList = UserAccountBL.GetList();
            // Keeps staff accounts only, meaning a role other than "user" after trimming and
            // lower-casing, and IsActive set. Sorts them newest CreatedDate first.
            pbList = pbList.Where(pb => pb.UserRoleType.Trim().ToLower() != "user" && pb.IsActive).OrderByDescending(pb => pb.CreatedDate).ToList();
            cbUsers.ItemsSource = pbList;
        }
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvCompletedTransactions, "CompletedTransactions");
        }
        #region [Private Methods]
        /// <summary>
        /// An adminUserAccountID of Guid.Empty turns off the staff filter. Any other value keeps
        /// only the orders whose AdminUserAccountID equals it.
        /// </summary>
        private void LoadCompletedTransactions(string Keyword, DateTime StartDate, DateTime EndDate, char OrderFromFlag, Guid adminUserAccountID)
        {
            ProgressDialog.Execute(Application.Current.MainWindow
           , string.Empty, (bw, we) =>
           {
               List<Entities.Orders> pcList = OrdersBL.GetList(Guid.Empty, Guid.Empty, Keyword, StartDate, EndDate);
               if (pcList != null && pcList.Count > 0)
               {
                   // The IsActive filter runs only when the list is non-empty.
                   pcList = pcList.Where(a => a.IsActive).ToList();
               }
               // The filter checks only the payment status, not OrderStatus.
               pcList = pcList.OrderByDescending(pl => pl.OrderNumber).Where(pl => pl.PaymentStatus.ToLower() == "completed" && (adminUserAccountID == Guid.Empty || pl.AdminUserAccountID == adminUserAccountID)).ToList();
               // BeginInvoke queues the grid assignment on the grid's dispatcher rather than
               // setting it from inside the ProgressDialog callback.
               gvCompletedTransactions.Dispatcher.BeginInvoke(new Action(() =>
               {
                   gvCompletedTransactions.ItemsSource = pcList;
               }));
           });
        }
        #endregion
        #region [Event Handlers]

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // A cleared date picker sends DateTime.MinValue. The selected staff value is read as a
            // string and parsed with Guid.Parse, so it must hold a GUID.
            LoadCompletedTransactions(txtSearch.Text.Trim(), dtStartDate.SelectedDate.HasValue ? dtStartDate.SelectedDate.Value : DateTime.MinValue, dtEndDate.SelectedDate.HasValue ? dtEndDate.SelectedDate.Value : DateTime.MinValue,'A'
                ,cbUsers.SelectedValue == null ? Guid.Empty : Guid.Parse(cbUsers.SelectedValue.ToString()));
        }
        private void gvCompletedTransactions_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only when exactly one row is selected.
            if (sender != null && gvCompletedTransactions != null && gvCompletedTransactions.SelectedItems != null && gvCompletedTransactions.SelectedItems.Count == 1)
            {
                DataGridRow row = gvCompletedTransactions.ItemContainerGenerator.ContainerFromItem(gvCompletedTransactions.SelectedItem) as DataGridRow;
                Orders orders = row.DataContext as Orders;
                // An InvoiceNo that is blank after trimming means no invoice exists yet. An error
                // is shown instead of a receipt.
                if (orders.InvoiceNo.Trim().Length > 0)
                {
                    var receiptHelper = new ReceiptPrintHelper();
                    receiptHelper.PrintReceipt(orders);
                }
                else
                {
                    MessageBox.Show("Please Generate the Invoice in CMS and then try again.", "PrideRa", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
                }
            }
        }
        /// <summary>
        /// Handles the print button inside a row. It finds the row through GetParent and then
        /// prints the same way as a double-click; only the error text differs.
        /// </summary>
        private void Print_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            DataGridRow row = GetParent(button);
            Orders orders = row.DataContext as Orders;
            if (orders.InvoiceNo.Trim().Length > 0)
            {
                var receiptHelper = new ReceiptPrintHelper();
                receiptHelper.PrintReceipt(orders);
            }
            else
            {
                MessageBox.Show("Please Generate the Invoice in website and then try again.", "PrideRa", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }
        /// <summary>
        /// Climbs one visual parent per recursive call until it reaches an element whose exact type
        /// is DataGridRow.
        /// </summary>
        private DataGridRow GetParent(DependencyObject dep)
        {
            DependencyObject parent = null;
            if (dep.GetType() == typeof(DataGridRow))
            {
                parent = dep as DataGridRow;
            }
            else
            {
                parent = GetParent(VisualTreeHelper.GetParent(dep));
            }
            return parent as DataGridRow;
        }
        private void Void_Click(object sender, RoutedEventArgs e)
        {
            // Only the role "superadmin", compared after lower-casing, may void an order. Anyone
            // else gets a message.
            if (AppSession.CurrentAdminUser.UserRoleType.ToLower().Equals("superadmin"))
            {
                if (App.ConfirmationDialog("Do you want to void the transaction", "PrideRa"))
                {
                    var button = sender as Button;
                    DataGridRow row = GetParent(button);
                    Orders orders = row.DataContext as Orders;
                    // The payment status stays "completed", so the voided order is still listed
                    // after the reload, now with status "Canceled".
                    orders.OrderStatus = "Canceled";
                    OrdersBL.Save(orders);
                    // With an empty search and both pickers cleared, the list reloads for today.
                    // Otherwise the current fields are used, and a single cleared picker becomes
                    // DateTime.MinValue.
                    if (string.IsNullOrEmpty(txtSearch.Text) && dtStartDate.SelectedDate is null && dtEndDate.SelectedDate is null)
                        LoadCompletedTransactions(string.Empty, DateTime.Now, DateTime.Now,'A'
                            , cbUsers.SelectedValue == null ? Guid.Empty : Guid.Parse(cbUsers.SelectedValue.ToString()));
                    else
                        LoadCompletedTransactions(txtSearch.Text.Trim(), dtStartDate.SelectedDate.HasValue ? dtStartDate.SelectedDate.Value : DateTime.MinValue, dtEndDate.SelectedDate.HasValue ? dtEndDate.SelectedDate.Value : DateTime.MinValue,'A'
    , cbUsers.SelectedValue == null ? Guid.Empty : Guid.Parse(cbUsers.SelectedValue.ToString()));
                }
            }
            else
            {
                MessageBox.Show("You don't have permission to void a transaction. Please contact the administrator");
            }
        }
        #endregion
    }
}
