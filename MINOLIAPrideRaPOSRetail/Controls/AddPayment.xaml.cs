/*
 * Runs the payment step for the order held in AppSession.CurrentOrders as a WPF dialog. Each added
 * payment (cash, card or nets) is appended to OrdersPaymentList and its amount is added to the
 * order's PaidAmount. Removing a payment subtracts its amount again, and LoadCurrentOrderTotal
 * redraws the remaining amount, change and payment grid after every such change. Card and nets
 * payments go through a terminal window when the matching AppSession flag is set; that window
 * leaves its result in a session transaction field, which this code reads and then clears. Without
 * a terminal, a manual response is built from the typed amount and reference. Confirming needs at
 * least one payment and PaidAmount of at least Total; it then saves the order, generates an
 * invoice and closes with Tag set to true.
 */
namespace MINOLIA.PrideRa.POSRetail.Controls
{
    #region Namespace Reference

    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MINOLIA.PrideRa.BAL;
    using System.Collections.Generic;
    using Constants;
    using MINOLIA.PrideRa.Entities.OCBCHelper;
    using MINOLIA.PrideRa.Entities.NETSHelper;
    using MINOLIA.PrideRa.Entities;

    #endregion

    /// <summary>
    /// Represents AddPayment Class
    /// </summary>
    public partial class AddPayment : Window
    {
        #region Fields

        /// <summary>
        /// private string field for ammount enterring
        /// </summary>
        private static string EnteredAmount;

        #endregion

        #region Methods

        /// <summary>
        ///  Represent AddPayment Constructor
        /// </summary>
        public AddPayment()
        {
            this.InitializeComponent();
            // EnteredAmount is static, so it is shared by every AddPayment window; it is reset
            // here and otherwise only used as scratch space by txtAmountPaid_TextChanged.
            EnteredAmount = string.Empty;
            // Prefills the amount box with the unpaid balance so a single full payment can be
            // added without typing; Window_Loaded runs the same refresh again.
            this.LoadCurrentOrderTotal();
            this.txtAmountPaid.Focus();
        }

        /// <summary>
        /// Load Current Order Total
        /// </summary>
        private void LoadCurrentOrderTotal()
        {
            decimal BillingAmount = new decimal(0);
            decimal Totalamount = new decimal(0);
            decimal changeAmount = new decimal(0);
            BillingAmount = AppSession.CurrentOrders.PaidAmount;
            // Change is whatever has been paid beyond the total, floored at zero: Total 50 and
            // PaidAmount 60 give 10, while PaidAmount 30 gives -20, shown as 0.
            changeAmount = BillingAmount - AppSession.CurrentOrders.Total;
            changeAmount = changeAmount > new decimal(0) ? changeAmount : new decimal(0);
            // The format string wraps the 0.00 number placeholder in literal text, so 10 displays
            // as "Change: $ 10.00".
            this.lblBalance.Text = changeAmount.ToString("Change: $ 0.00");
            // Remaining amount, also floored at zero: Total 50 and PaidAmount 30 give 20, which
            // fills the box as "20.00"; a fully paid order leaves the box empty.
            Totalamount = AppSession.CurrentOrders.Total - AppSession.CurrentOrders.PaidAmount > new decimal(0) ? AppSession.CurrentOrders.Total - AppSession.CurrentOrders.PaidAmount : new decimal(0);
            // The reformatting handler is detached while the text is set in code, so it only runs
            // for what the user types, then reattached.
            this.txtAmountPaid.TextChanged -= this.txtAmountPaid_TextChanged;
            this.txtAmountPaid.Text = Totalamount > new decimal(0) ? Totalamount.ToString("0.00") : string.Empty;
            this.txtAmountPaid.TextChanged += this.txtAmountPaid_TextChanged;
            this.txtAmountPaid.CaretIndex = this.txtAmountPaid.Text.Length;
            // Selecting the whole prefilled amount lets the first keystroke replace it instead of
            // appending to it.
            this.txtAmountPaid.Select(0, this.txtAmountPaid.Text.Length);
            this.lblTotalAmount.Text = Totalamount.ToString("$ 0.00");
            // The grid is cleared before being rebound because OrdersPaymentList is a List that is
            // changed in place and raises no change notifications, so rebinding the same instance
            // is what forces the rows to redraw.
            this.gvOrderPayments.ItemsSource = null;
            this.gvOrderPayments.ItemsSource = AppSession.CurrentOrders.OrdersPaymentList;
            // Every refresh, including the one after each added or removed payment, resets the
            // selected method to cash.
            this.rbCash.IsChecked = true;
        }

        /// <summary>
        /// btnConfirmPayment_Click Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnConfirmPayment_Click(object sender, RoutedEventArgs e)
        {
            // The order cannot be confirmed without at least one recorded payment. This also
            // guarantees that the Last() call below has an element to return.
            if (AppSession.CurrentOrders.OrdersPaymentList.Count <= 0)
            {
                App.ShowErrorMessageBox("Please add any Payment", "PrideRa");
                return;
            }

            // Partial payment is not accepted: PaidAmount must reach Total before anything is
            // saved.
            if (AppSession.CurrentOrders.PaidAmount < AppSession.CurrentOrders.Total)
            {
                App.ShowErrorMessageBox("Paid Amount is lesser than the bill amount", "PrideRa");
                return;
            }

            // Set inside the dispatcher action and read after the progress dialog returns, to tell
            // a save that returned false apart from an exception.
            bool saved = false;
            // Showing Progress Dialog
            Controls.Loading.ProgressDialogResult result = Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                // The save runs through the window's dispatcher because it reads and writes
                // session state that the controls are bound to. The worker waits for it, so a
                // failed save or an exception reaches the result below.
                Action action = () =>
                {
                    // Checked again inside the action because session state is read afresh on the
                    // UI thread; if the order is short, nothing is saved and saved stays false.
                    if (AppSession.CurrentOrders.PaidAmount < AppSession.CurrentOrders.Total)
                    {
                        return;
                    }

                    // Fills the order fields that the save needs: the current admin user, ship to
                    // billing address, the session's OrderFrom value and the status "Delivered".
                    AppSession.CurrentOrders.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                    AppSession.CurrentOrders.IsShipToBillingAddress = true;
                    AppSession.CurrentOrders.OrderFrom = AppSession.OrderFrom;
                    AppSession.CurrentOrders.OrderStatus = "Delivered";
                    // The earliest available date is today plus the largest EarliestAvailableDays
                    // over all order lines; for lines with 2 and 5 days it is now plus 5 days. Max
                    // throws on an empty details list.
                    int availableDays = AppSession.CurrentOrders.OrdersDetailsList.Max(i => i.EarliestAvailableDays);
                    AppSession.CurrentOrders.EarliestAvailableDate = DateTime.Now.AddDays(availableDays);
                    // The order-level method, type and reference are copied from the most recently
                    // added payment only, even when several payments were made.
                    OrdersPayment lastOrderPayment = AppSession.CurrentOrders.OrdersPaymentList.Last();
                    if (lastOrderPayment != null)
                    {
                        AppSession.CurrentOrders.PaymentMethod = lastOrderPayment.PaymentMethod;
                        AppSession.CurrentOrders.PaymentType = lastOrderPayment.PaymentType;
                        AppSession.CurrentOrders.TransactionReference = lastOrderPayment.TransactionReference;

                        // Because of the checks above, PaidAmount is at least Total here, so this
                        // evaluates to "Completed".
                        AppSession.CurrentOrders.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                    }

                    // Everything after this runs only when OrdersBL.Save reports success. The
                    // order must be saved before its UniqueID is used to generate the invoice
                    // number.
                    if (OrdersBL.Save(AppSession.CurrentOrders))
                    {
                        saved = true;
                        AppSession.CurrentOrders.InvoiceNo = OrdersBL.GenerateInvoice(AppSession.CurrentOrders.UniqueID);
                        // Shows the change on the pole display as PaidAmount minus Total,
                        // formatted as currency for the current culture; paid 60 on a total of
                        // 52.50 shows 7.50.
                        Helpers.PoleDisplayHelper.DisplayItem("Change", " ", string.Format("{0:C}", AppSession.CurrentOrders.PaidAmount - AppSession.CurrentOrders.Total));
                        AppSession.UpdateOrderProductQty(AppSession.CurrentOrders);
                        List<OrdersPayment> payments = AppSession.CurrentOrders.OrdersPaymentList;

                        // The cash drawer opens if any payment, not only the last one, has the
                        // method "cash", compared case-insensitively.
                        if (payments.Where(a => a.PaymentMethod.ToLower().Equals("cash")).Any())
                        {
                            AppSession.OpenCashDrawer();
                        }
                    }
                };

                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, action);
            });

            // An exception raised in the action is reported through the result's Error message; a
            // save that merely returned false gets its own message.
            if (result.OperationFailed)
            {
                App.ShowMessageBox(result.Error.Message, "PrideRa");
            }
            else if (!saved)
            {
                App.ShowErrorMessageBox("The order could not be saved", "PrideRa");
            }
            else
            {
                // Tag set to true is how the caller learns that the order was saved. Cancel closes
                // without setting it.
                this.Tag = true;
                this.Close();
            }
        }

        /// <summary>
        /// Window_Loaded Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Routed Event Args</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadCurrentOrderTotal();
        }

        /// <summary>
        /// btnCancelPayment_Click Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnCancelPayment_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// btnAddPayment_Click Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnAddPayment_Click(object sender, RoutedEventArgs e)
        {
            if (this.ValidatePayments())
            {
                // GetPayment returns the lowercase strings "cash", "card" or "nets", so these
                // comparisons match its output directly.
                if (this.GetPayment() != null && this.GetPayment().Trim().ToLower().Equals("card"))
                {
                    // When a card terminal is flagged as connected, the payment goes through the
                    // OCBCTerminal window. Otherwise the manual branch below records it from the
                    // typed values.
                    if (Convert.ToBoolean(AppSession.OCBCConnected))
                    {
                        // The terminal receives the typed amount; decimal.Parse throws if the text
                        // is not a plain number.
                        OCBC.OCBCTerminal terminal = new OCBC.OCBCTerminal(decimal.Parse(this.txtAmountPaid.Text.Trim()));
                        terminal.Owner = this;
                        terminal.ShowInTaskbar = false;
                        terminal.ShowDialog();

                        // The terminal window reports success through its Tag, which must hold a
                        // value that bool.Parse accepts; the transaction itself arrives in
                        // AppSession.CurrentOCBCTransaction.
                        if (bool.Parse(terminal.Tag.ToString()))
                        {
                            if (AppSession.CurrentOCBCTransaction != null)
                            {
                                // The payment is built inside the progress dialog's work, but
                                // BeginInvoke below queues it onto the UI thread and returns
                                // without waiting, unlike the Invoke used when confirming.
                                Controls.Loading.ProgressDialogResult result = Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
                                {
                                    Action action = () =>
                                    {
                                        decimal paidAmount = new decimal(0);

                                        OrdersPayment ordersPayment = new OrdersPayment();
                                        ordersPayment.UniqueID = Guid.NewGuid();
                                        ordersPayment.IsActive = true;

                                        ordersPayment.OCBCResponse = AppSession.CurrentOCBCTransaction;
                                        // The amount and reference are taken only from a
                                        // SaleResponse whose ResponseCode is "00"; any other
                                        // response still adds a payment row, but with a paid
                                        // amount of 0.
                                        if (ordersPayment.OCBCResponse.ResponseType == Entities.OCBCHelper.TransactionType.SaleResponse && ordersPayment.OCBCResponse.ResponseCode.Equals("00"))
                                        {
                                            ordersPayment.PaidAmount = paidAmount = AppSession.CurrentOCBCTransaction.NetAmount;
                                            ordersPayment.TransactionReference = AppSession.CurrentOCBCTransaction.ECRReferenceNo;
                                        }

                                        // Read from the radio buttons when the queued action runs
                                        // on the UI thread.
                                        ordersPayment.PaymentMethod = this.GetPayment();
                                        ordersPayment.PaymentType = string.Empty;
                                        ordersPayment.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                                        // The session transaction is cleared once copied into the
                                        // payment, so a later payment cannot pick it up again.
                                        AppSession.CurrentOCBCTransaction = null;

                                        //// order payment paid amount may consists of multiple payments. So append it with existing paidammount
                                        AppSession.CurrentOrders.PaidAmount += paidAmount;
                                        // Status reflects the running total after this payment:
                                        // with Total 50, a first payment of 20 is "Pending" and a
                                        // second of 30 is "Completed".
                                        ordersPayment.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                                        AppSession.CurrentOrders.OrdersPaymentList.Add(ordersPayment);
                                        this.ClearControls();
                                        this.LoadCurrentOrderTotal();
                                    };

                                    // DispatcherPriority.Send places the action ahead of other
                                    // queued dispatcher work.
                                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, action);
                                });
                            }
                        }

                        // The connected path ends here whether or not the terminal succeeded, so
                        // the manual branch below never runs for it.
                        return;
                    }

                    // Manual card entry: a response object is built by hand from the typed amount
                    // and reference, and it is passed through the same session field and checks as
                    // a terminal result.
                    decimal amt = new decimal(0);

                    OrdersPayment ordersPaymentManual = new OrdersPayment();
                    ordersPaymentManual.UniqueID = Guid.NewGuid();
                    ordersPaymentManual.IsActive = true;

                    OCBCTransactionResponse responseManual = new OCBCTransactionResponse();
                    responseManual.UniqueID = Guid.NewGuid();
                    responseManual.IsActive = true;
                    responseManual.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                    responseManual.DeviceRequest = "Manual Request";
                    responseManual.DeviceResponse = string.Empty;
                    responseManual.NetAmount = decimal.Parse(this.txtAmountPaid.Text);
                    responseManual.ECRReferenceNo = this.txtReferenceNo.Text.Trim();
                    responseManual.ResponseType = Entities.OCBCHelper.TransactionType.SaleResponse;
                    responseManual.ResponseCode = "00";
                    // Stored in the session only briefly; it is read back on the next lines and
                    // cleared again before the payment is added.
                    AppSession.CurrentOCBCTransaction = responseManual;

                    ordersPaymentManual.OCBCResponse = AppSession.CurrentOCBCTransaction;
                    if (ordersPaymentManual.OCBCResponse.ResponseType == Entities.OCBCHelper.TransactionType.SaleResponse && ordersPaymentManual.OCBCResponse.ResponseCode.Equals("00"))
                    {
                        ordersPaymentManual.PaidAmount = amt = AppSession.CurrentOCBCTransaction.NetAmount;
                        ordersPaymentManual.TransactionReference = AppSession.CurrentOCBCTransaction.ECRReferenceNo;
                    }

                    ordersPaymentManual.PaymentMethod = this.GetPayment();
                    ordersPaymentManual.PaymentType = string.Empty;
                    ordersPaymentManual.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                    AppSession.CurrentOCBCTransaction = null;

                    //// order payment paid amount may consists of multiple payments. So append it with existing paidammount
                    AppSession.CurrentOrders.PaidAmount += amt;
                    // Unlike the terminal path, the manual path runs at once on the UI thread with
                    // no progress dialog.
                    ordersPaymentManual.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                    AppSession.CurrentOrders.OrdersPaymentList.Add(ordersPaymentManual);
                    this.ClearControls();
                    this.LoadCurrentOrderTotal();
                }
                else if (this.GetPayment() != null && this.GetPayment().Trim().ToLower().Equals("nets"))
                {
                    if (Convert.ToBoolean(AppSession.NETSConnected))
                    {
                        // Nets mirrors the card flow: the NETSTerminal window is opened when
                        // AppSession.NETSConnected is true, and its result arrives in
                        // AppSession.CurrentNETSTransaction.
                        NETS.NETSTerminal terminal = new NETS.NETSTerminal(decimal.Parse(this.txtAmountPaid.Text.Trim()));
                        terminal.Owner = this;
                        terminal.ShowInTaskbar = false;
                        terminal.ShowDialog();

                        if (bool.Parse(terminal.Tag.ToString()))
                        {
                            if (AppSession.CurrentNETSTransaction != null)
                            {
                                Controls.Loading.ProgressDialogResult result = Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
                                {
                                    Action action = () =>
                                    {
                                        decimal paidAmount = new decimal(0);

                                        OrdersPayment ordersPayment = new OrdersPayment();
                                        ordersPayment.UniqueID = Guid.NewGuid();
                                        ordersPayment.IsActive = true;

                                        ordersPayment.NETSResponse = AppSession.CurrentNETSTransaction;
                                        // An unapproved response still adds a payment row, but
                                        // with a paid amount of 0 and no reference.
                                        if (ordersPayment.NETSResponse.IsApproved)
                                        {
                                            // TDResponse results carry their amount in
                                            // TDTransactionAmount, while every other response type
                                            // uses TransactionAmount.
                                            if (ordersPayment.NETSResponse.ResponseType == Entities.NETSHelper.TransactionType.TDResponse)
                                            {
                                                ordersPayment.PaidAmount = paidAmount = AppSession.CurrentNETSTransaction.TDTransactionAmount;
                                            }
                                            else
                                            {
                                                ordersPayment.PaidAmount = paidAmount = AppSession.CurrentNETSTransaction.TransactionAmount;
                                            }

                                            // The batch number is used as the payment's
                                            // transaction reference.
                                            ordersPayment.TransactionReference = AppSession.CurrentNETSTransaction.BatchNumber;
                                        }

                                        ordersPayment.PaymentMethod = this.GetPayment();
                                        ordersPayment.PaymentType = string.Empty;
                                        ordersPayment.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                                        // Cleared after use so the next nets payment starts from a
                                        // fresh terminal result.
                                        AppSession.CurrentNETSTransaction = null;

                                        //// order payment paid amount may consists of multiple payments. So append it with existing paidammount
                                        AppSession.CurrentOrders.PaidAmount += paidAmount;
                                        ordersPayment.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                                        AppSession.CurrentOrders.OrdersPaymentList.Add(ordersPayment);
                                        this.ClearControls();
                                        this.LoadCurrentOrderTotal();
                                    };

                                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, action);
                                });
                            }
                        }

                        // The connected nets path ends here, so the manual branch runs only
                        // without a terminal.
                        return;
                    }

                    decimal amt = new decimal(0);

                    OrdersPayment ordersPaymentManual = new OrdersPayment();
                    ordersPaymentManual.UniqueID = Guid.NewGuid();
                    ordersPaymentManual.IsActive = true;

                    Entities.NETSHelper.TransactionResponse responseManual = new Entities.NETSHelper.TransactionResponse();
                    responseManual.UniqueID = Guid.NewGuid();
                    responseManual.IsActive = true;
                    responseManual.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                    responseManual.DeviceRequest = "Manual Request";
                    responseManual.DeviceResponse = string.Empty;
                    // The manual response is marked approved and given the TDResponse type, so the
                    // branch below takes the typed amount from TDTransactionAmount.
                    responseManual.IsApproved = true;
                    responseManual.TDTransactionAmount = decimal.Parse(this.txtAmountPaid.Text);
                    responseManual.ResponseType = Entities.NETSHelper.TransactionType.TDResponse;
                    // The typed reference number stands in the BatchNumber field, which becomes
                    // the TransactionReference below.
                    responseManual.BatchNumber = this.txtReferenceNo.Text.Trim();
                    AppSession.CurrentNETSTransaction = responseManual;

                    ordersPaymentManual.NETSResponse = AppSession.CurrentNETSTransaction;
                    if (ordersPaymentManual.NETSResponse.IsApproved)
                    {
                        if (ordersPaymentManual.NETSResponse.ResponseType == Entities.NETSHelper.TransactionType.TDResponse)
                        {
                            ordersPaymentManual.PaidAmount = amt = AppSession.CurrentNETSTransaction.TDTransactionAmount;
                        }
                        else
                        {
                            ordersPaymentManual.PaidAmount = amt = AppSession.CurrentNETSTransaction.TransactionAmount;
                        }

                        ordersPaymentManual.TransactionReference = AppSession.CurrentNETSTransaction.BatchNumber;
                    }

                    ordersPaymentManual.PaymentMethod = this.GetPayment();
                    ordersPaymentManual.PaymentType = string.Empty;
                    ordersPaymentManual.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                    AppSession.CurrentNETSTransaction = null;

                    //// order payment paid amount may consists of multiple payments. So append it with existing paidammount
                    AppSession.CurrentOrders.PaidAmount += amt;
                    // Same running-total status rule as the other payment paths.
                    ordersPaymentManual.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                    AppSession.CurrentOrders.OrdersPaymentList.Add(ordersPaymentManual);
                    this.ClearControls();
                    this.LoadCurrentOrderTotal();
                }
                else
                {
                    // Cash path: the typed amount and reference are recorded as they are, with no
                    // terminal or response object involved.
                    Controls.Loading.ProgressDialogResult result = Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
                    {
                        Action action = () =>
                        {
                            // Parsed when the queued action runs. The box still holds the typed
                            // text at that point, because ClearControls is only called later in
                            // the same action.
                            decimal amt = decimal.Parse(this.txtAmountPaid.Text.Trim());

                            OrdersPayment ordersPayment = new OrdersPayment();
                            ordersPayment.UniqueID = Guid.NewGuid();
                            ordersPayment.IsActive = true;

                            ordersPayment.PaidAmount = amt;
                            ordersPayment.PaymentMethod = this.GetPayment();
                            ordersPayment.PaymentType = string.Empty;
                            ordersPayment.TransactionReference = this.txtReferenceNo.Text.Trim();
                            ordersPayment.AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID;
                            // PaidAmount grows by every added payment. RemovePayment subtracts the
                            // same amount, which keeps the running total matched to
                            // OrdersPaymentList.
                            AppSession.CurrentOrders.PaidAmount += amt;
                            ordersPayment.PaymentStatus = AppSession.CurrentOrders.PaidAmount >= AppSession.CurrentOrders.Total ? "Completed" : "Pending";
                            AppSession.CurrentOrders.OrdersPaymentList.Add(ordersPayment);
                            this.ClearControls();
                            this.LoadCurrentOrderTotal();
                        };

                        // Queued with BeginInvoke, so the progress dialog's work finishes before
                        // the payment is actually added.
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, action);
                    });
                }
            }
        }

        /// <summary>
        /// Clear Controls
        /// </summary>
        private void ClearControls()
        {
            // Clearing the amount box fires txtAmountPaid_TextChanged, which sets it to "."; the
            // LoadCurrentOrderTotal call that follows each use of this method then overwrites it.
            this.rbCash.IsChecked = true;
            this.txtAmountPaid.Clear();
            this.txtReferenceNo.Clear();
        }

        /// <summary>
        /// Validate the Payments
        /// </summary>
        /// <returns>Returns true if Payments were valid</returns>
        private bool ValidatePayments()
        {
            // Rejects any new payment once the remaining amount is zero or less; with Total 50 and
            // PaidAmount 50 the remainder is 0.
            if ((AppSession.CurrentOrders.Total - AppSession.CurrentOrders.PaidAmount) <= new decimal(0))
            {
                App.ShowErrorMessageBox("Already paid the full amount", "PrideRa");
                return false;
            }

            if (this.GetPayment() == null)
            {
                App.ShowErrorMessageBox("Please Select Payment Type", "PrideRa");
            }

            // The amount text must pass ValidationUtility.ValidateDecimal; on failure, focus
            // returns to the amount box.
            if (!Utilities.ValidationUtility.ValidateDecimal(this.txtAmountPaid.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please enter valid Amount", "PrideRa");
                this.txtAmountPaid.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get Payment
        /// </summary>
        /// <returns>Returns payment method</returns>
        private string GetPayment()
        {
            // The radio buttons are checked in order cash, card, nets, and the first checked one
            // wins. Null is returned when none is checked.
            if ((bool)this.rbCash.IsChecked)
            {
                return "cash";
            }

            if ((bool)this.rbCard.IsChecked)
            {
                return "card";
            }

            if ((bool)this.rbNets.IsChecked)
            {
                return "nets";
            }

            return null;
        }

        /// <summary>
        /// btnRemove_Click Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Routed Event Args</param>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            var btnSender = sender as System.Windows.Controls.Button;
            // The Remove button's Tag must hold the payment's UniqueID as text; Guid.Parse throws
            // on anything else.
            Guid ordersPaymentID = Guid.Parse(btnSender.Tag.ToString());
            this.RemovePayment(ordersPaymentID);
        }

        /// <summary>
        /// Remove Payment
        /// </summary>
        /// <param name="ordersPaymentID">Orders Payment ID</param>
        private void RemovePayment(Guid ordersPaymentID)
        {
            // A payment ID that is not in the list is ignored, and neither PaidAmount nor the grid
            // changes.
            OrdersPayment ordersPayment = AppSession.CurrentOrders.OrdersPaymentList.Where(x => x.UniqueID == ordersPaymentID).FirstOrDefault();
            if (ordersPayment != null)
            {
                // Subtracts the same amount that was added when the payment was recorded, then
                // refreshes the balance and grid.
                AppSession.CurrentOrders.PaidAmount -= ordersPayment.PaidAmount;
                AppSession.CurrentOrders.OrdersPaymentList.Remove(ordersPayment);
                this.LoadCurrentOrderTotal();
            }
        }

        /// <summary>
        /// txtAmountPaid_TextChanged Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Text Changed Event Args</param>
        private void txtAmountPaid_TextChanged(object sender, TextChangedEventArgs e)
        {
            string amt = string.Empty;
            try
            {
                this.txtAmountPaid.TextChanged -= this.txtAmountPaid_TextChanged;
                // Works like a cash-register entry: the dot is stripped and the last two digits
                // become cents. Typing 1, 2, 3, 4 gives "1234", which becomes "12.34".
                EnteredAmount = this.txtAmountPaid.Text.Trim().Replace(".", string.Empty);

                // With two digits or fewer, the digits follow a leading dot: "5" becomes ".5" and
                // "" becomes ".".
                if (EnteredAmount.Length > 2)
                {
                    // With three or more digits, the last two are the cents; typing 5 after
                    // "12.34" gives "12345", which becomes "123.45".
                    string cents = EnteredAmount.Substring(EnteredAmount.Length - 2, 2);
                    string dolars = EnteredAmount.Substring(0, EnteredAmount.Length - 2);
                    amt = string.Format("{0}.{1}", dolars, cents);
                }
                else
                {
                    amt = string.Format(".{0}", EnteredAmount);
                }
                // The handler is detached before writing the reformatted text so that setting Text
                // does not trigger another pass, then reattached.
                this.txtAmountPaid.TextChanged -= this.txtAmountPaid_TextChanged;
                this.txtAmountPaid.Text = amt;

                this.txtAmountPaid.TextChanged += this.txtAmountPaid_TextChanged;
                // The caret is moved to the end so the next typed digit is appended and shifts the
                // value left.
                this.txtAmountPaid.CaretIndex = this.txtAmountPaid.Text.Length;
            }
            catch { }
        }

        /// <summary>
        /// txtAmountPaid_KeyDown Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Key Event Args</param>
        private void txtAmountPaid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the Add Payment button instead of typing into the box.
            if (e.Key == Key.Return)
            {
                this.btnAddPayment.Focus();
            }
            else if (e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.End || e.Key == Key.Home || (e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// cbPaymentMethod_KeyDown Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Key Event Args</param>
        private void cbPaymentMethod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
            }
        }

        /// <summary>
        /// cbPaymentType_KeyDown Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Key Event Args</param>
        private void cbPaymentType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus on to the reference number box.
            if (e.Key == Key.Return)
            {
                this.txtReferenceNo.Focus();
            }
        }

        /// <summary>
        /// txtReferenceNo_KeyDown Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Key Event Args</param>
        private void txtReferenceNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the reference box moves focus to the amount box, and Enter there moves it
            // to the Add Payment button.
            if (e.Key == Key.Return)
            {
                this.txtAmountPaid.Focus();
            }
        }
        #endregion

        /// <summary>
        /// These buttons only check the matching radio button, and GetPayment then reads that radio
        /// state.
        /// </summary>
        private void btnCash_Click(object sender, RoutedEventArgs e)
        {
            this.rbCash.IsChecked = true;
        }

        private void btnCard_Click(object sender, RoutedEventArgs e)
        {
            this.rbCard.IsChecked = true;
        }

        private void btnNets_Click(object sender, RoutedEventArgs e)
        {
            this.rbNets.IsChecked = true;
        }
    }
}
