/*
 * Lists the orders that are still unpaid, newest order number first, and lets staff reopen or
 * cancel them. An order is unpaid when its status is "pending" or "new" and its payment status is
 * "pending", compared in any case. Loading runs inside a ProgressDialog: it queries OrdersBL by
 * keyword and date range, drops inactive orders, hands the list to the grid through its Dispatcher
 * and keeps it in the static CurrentOrders. Opening a row stores the order and its customer
 * account in AppSession and switches the main window to the Ordering page. Cancelling sets
 * OrderStatus to "Canceled", saves the order and reloads, so the order no longer passes the
 * filter.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Controls.Loading;
using MINOLIA.PrideRa.POSRetail.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Interaction logic for PendingTransactions.xaml
    /// </summary>
    public partial class PendingTransactions : Page
    {
        /// <summary>
        /// Holds the list from the last load. It is static, so every instance of the page shares
        /// it. The clear-all button cancels exactly these orders.
        /// </summary>
        static List<Orders> CurrentOrders;
        public PendingTransactions()
        {
            this.InitializeComponent();
            dtStartDate.SelectedDate = dtEndDate.SelectedDate = DateTime.Now;
            // Both date pickers and the first load start at today, with 'A' so that orders of
            // every origin are listed.
            LoadPendingTransactions(string.Empty, DateTime.Now, DateTime.Now,'A');
        }
        private void chk_Checked(object sender, RoutedEventArgs e)
        {

        }
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExcelExportHelper.Export(gvPendingTransactions, "PendingTransactions");
        }
        #region [Private Methods]
        /// <summary>
        /// OrderFromFlag maps 'A' to "All", 'P' to "POS" and any other character to "Web". Every
        /// call in this page passes 'A', so the OrderFrom comparison is never applied.
        /// </summary>
        private void LoadPendingTransactions(string Keyword, DateTime StartDate, DateTime EndDate, char OrderFromFlag)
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
                string OrderedFrom = OrderFromFlag == 'A' ? "All" : OrderFromFlag == 'P' ? "POS" : "Web";
                if (OrderedFrom != "All")
                    pcList = pcList.OrderByDescending(pl => pl.OrderNumber).Where(pl => (pl.OrderStatus.ToLower() == "pending" || pl.OrderStatus.ToLower() == "new") && pl.PaymentStatus.ToLower() == "pending" && (pl.OrderFrom == OrderedFrom)).ToList();
                else
                    pcList = pcList.OrderByDescending(pl => pl.OrderNumber).Where(pl => (pl.OrderStatus.ToLower() == "pending" || pl.OrderStatus.ToLower() == "new") && pl.PaymentStatus.ToLower() == "pending").ToList();

                // BeginInvoke queues the assignment on the grid's dispatcher instead of setting
                // ItemsSource directly from inside the ProgressDialog callback.
                gvPendingTransactions.Dispatcher.BeginInvoke(new Action(() =>
                {
                    gvPendingTransactions.ItemsSource = pcList;
                }));
                // CurrentOrders is set at once, while the grid assignment above may still be
                // waiting in the queue.
                CurrentOrders = pcList;
            });
        }
        #endregion
        #region [Event Handlers]

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // A cleared date picker sends DateTime.MinValue in place of its date.
            LoadPendingTransactions(txtSearch.Text.Trim(), dtStartDate.SelectedDate.HasValue ? dtStartDate.SelectedDate.Value : DateTime.MinValue, dtEndDate.SelectedDate.HasValue ? dtEndDate.SelectedDate.Value : DateTime.MinValue,'A');
        }
        private void gvPendingTransactions_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only when exactly one row is selected.
            if (sender != null && gvPendingTransactions != null && gvPendingTransactions.SelectedItems != null && gvPendingTransactions.SelectedItems.Count == 1)
            {
                // The order is read from the DataContext of the selected item's row container.
                DataGridRow row = gvPendingTransactions.ItemContainerGenerator.ContainerFromItem(gvPendingTransactions.SelectedItem) as DataGridRow;
                AppSession.CurrentOrders = row.DataContext as Orders;
                // An empty UsersAccountID means the order has no customer account. CurrentUser is
                // then set to null instead of looking up Guid.Empty.
                AppSession.CurrentUser = AppSession.CurrentOrders.UsersAccountID != Guid.Empty ? UserAccountBL.GetItem(AppSession.CurrentOrders.UsersAccountID) : null;

                var master = Application.Current.MainWindow as MasterWindow;
                master.LoadPages(new Ordering(), "btnOrder");
            }
        }
        /// <summary>
        /// Does the same as the double-click handler for a button inside a row. The row is found by
        /// climbing the visual tree from the button.
        /// </summary>
        private void SelectButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            DataGridRow row = GetParent(button);
            AppSession.CurrentOrders = row.DataContext as Orders;
            AppSession.CurrentUser = AppSession.CurrentOrders.UsersAccountID != Guid.Empty ? UserAccountBL.GetItem(AppSession.CurrentOrders.UsersAccountID) : null;
            
            var master = Application.Current.MainWindow as MasterWindow;
            master.LoadPages(new Ordering(), "btnOrder");
        }
        /// <summary>
        /// Climbs one visual parent per recursive call until it reaches an element whose exact type
        /// is DataGridRow. A class derived from DataGridRow does not end the climb.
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

        /// <summary>
        /// Cancels every order in CurrentOrders, which is the whole list from the last load and not
        /// only the selected rows. It then reloads with the current search text, dates and 'A'.
        /// </summary>
        private void btnClearTransaction_Click(object sender, RoutedEventArgs e)
        {
            ProgressDialog.Execute(Application.Current.MainWindow
            , string.Empty, (bw, we) =>
            {
                foreach (var CurrentOrder in CurrentOrders)
                {
                    CurrentOrder.OrderStatus = "Canceled";
                    OrdersBL.Save(CurrentOrder);
                }
            });
            LoadPendingTransactions(txtSearch.Text.Trim(), dtStartDate.SelectedDate.HasValue ? dtStartDate.SelectedDate.Value : DateTime.MinValue, dtEndDate.SelectedDate.HasValue ? dtEndDate.SelectedDate.Value : DateTime.MinValue,'A');
        }
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Only the role "superadmin", compared after lower-casing, may cancel a single order.
            // Anyone else gets a message and nothing changes.
            if (AppSession.CurrentAdminUser.UserRoleType.ToLower().Equals("superadmin"))
            {
                if (App.ConfirmationDialog("Do you want to clear the transaction?", "PrideRa"))
                {
                    var button = sender as Button;
                    DataGridRow row = GetParent(button);
                    Orders orders = row.DataContext as Orders;
                    orders.OrderStatus = "Canceled";
                    OrdersBL.Save(orders);
                    // With an empty search and both pickers cleared, the list reloads for today.
                    // Otherwise the current fields are used, so if only one picker is cleared,
                    // that end of the range becomes DateTime.MinValue.
                    if (string.IsNullOrEmpty(txtSearch.Text) && dtStartDate.SelectedDate is null && dtEndDate.SelectedDate is null)
                        LoadPendingTransactions(string.Empty, DateTime.Now, DateTime.Now,'A');
                    else
                        LoadPendingTransactions(txtSearch.Text.Trim(), dtStartDate.SelectedDate.HasValue ? dtStartDate.SelectedDate.Value : DateTime.MinValue, dtEndDate.SelectedDate.HasValue ? dtEndDate.SelectedDate.Value : DateTime.MinValue,'A');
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
