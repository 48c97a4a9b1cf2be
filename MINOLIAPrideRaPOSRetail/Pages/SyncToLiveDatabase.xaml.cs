/*
 * Syncs the till with the live database in three steps inside a ProgressDialog. First the local
 * orders are saved through OrdersBL.Save and then deleted locally. Next the local products are
 * deleted and refilled from ProductsBL.GetList. Last the local customer accounts are deleted and
 * refilled with accounts whose role is "user". A failed order save or product delete throws, which
 * skips the later steps, and lblStatus then shows the error message from the dialog result;
 * otherwise it shows the three counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Controls.Loading;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Brings the till's local database and the live one together.
    /// </summary>
    public partial class SyncToLiveDatabase : Page
    {
        public SyncToLiveDatabase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The local orders go live and are then removed locally; the local products and customer
        /// accounts are replaced by the live ones.
        /// </summary>
        private void btnSync_Click(object sender, RoutedEventArgs e)
        {
            int orders = 0, products = 0, customers = 0;
            ProgressDialogResult result = ProgressDialog.Execute(Application.Current.MainWindow, "Synchronising...", (bw, we) =>
            {
                List<Orders> localOrders = OrdersBL.GetOfflineList(Guid.Empty, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
                foreach (Orders order in localOrders)
                    if (!OrdersBL.Save(order))
                        throw new InvalidOperationException("Order " + order.OrderNumber + " could not be sent.");
                OrdersBL.DeleteLocal();
                orders = localOrders.Count;

                if (!ProductsBL.DeleteLocal())
                    throw new InvalidOperationException("The local products could not be removed.");
                foreach (Products product in ProductsBL.GetList(Guid.Empty, string.Empty))
                {
                    ProductsBL.SaveLocal(product);
                    products++;
                }

                UserAccountBL.DeleteLocal();
                // Only accounts with role "user" are copied, so staff accounts are not saved
                // locally.
                foreach (UserAccount customer in UserAccountBL.GetList().Where(u => u.UserRoleType.Trim().ToLower() == "user"))
                {
                    UserAccountBL.SaveLocal(customer);
                    customers++;
                }
            });
            // The counters are written inside the lambda and read here after Execute has returned
            // its result.
            lblStatus.Text = result.OperationFailed ? "Sync failed: " + result.Error.Message
                : string.Format("{0} orders sent; {1} products and {2} customer accounts copied to this till.", orders, products, customers);
        }
    }
}
