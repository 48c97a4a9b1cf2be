/*
 * Shows a modal dialog that asks for the day's opening cash balance and checks it against the
 * previous day's balance shown in a label. Prompt builds the dialog, fills both the amount box and
 * the label from one string, and blocks until the user confirms or cancels. Confirming runs
 * Validate, which requires remarks whenever the entered amount differs from the label's amount.
 * The result comes back through ResponseText as the amount and remarks joined by a pipe, or null
 * when the dialog is cancelled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace MINOLIA.PrideRa.POSFB.Controls
{
    /// <summary>
    /// Interaction logic for OpeningDayBalance.xaml
    /// </summary>
    public partial class OpeningDayBalance : Window
    {
        public OpeningDayBalance()
        {
            InitializeComponent();
        }

        private void btnCancelPayment_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false makes Prompt return null.
            this.DialogResult = false;
            Close();
        }

        private void btnConfirmPayment_Click_1(object sender, RoutedEventArgs e)
        {
            if (Validate() == true)
            {
                this.DialogResult = true;
                Close();
            }
        }
        /// <summary>
        /// Returns false when the amount is not a decimal, or when it differs from the label's
        /// amount (with "$" removed) and the remarks are blank; for example, with a label of
        /// 100.00, an entry of 95 needs remarks and an entry of 100 does not.
        /// </summary>
        private bool Validate()
        {
            var bResult = true;

            decimal openingBalance;
            if (!decimal.TryParse(this.txtOpeningDayBalance.Text, out openingBalance))
            {
                App.ShowErrorMessageBox("Please enter a valid amount", "PrideRa");
                return false;
            }

            if (openingBalance != decimal.Parse(this.lblLastDayBalance.Text.Replace("$", ""))
                && String.IsNullOrEmpty(this.txtVarianceRemarks.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please enter remarks", "PrideRa");
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Lets through only digits, periods and editing keys; several periods can still be typed,
        /// and Validate's TryParse rejects that text.
        /// </summary>
        private void txtAmountPaid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter only moves focus to the confirm button; it does not confirm.
            if (e.Key == Key.Enter)
            {
                this.btnConfirmPayment.Focus();
                return;
            }
            if (e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.End || e.Key == Key.Home)
            {
                e.Handled = false;
                return;
            }
            if ((e.Key >= Key.D0) && (e.Key <= Key.D9) || (e.Key >= Key.NumPad0) && (e.Key <= Key.NumPad9))
            {
                e.Handled = false;
                return;
            }
            if ((e.Key == Key.OemPeriod) || (e.Key == Key.Decimal))
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        public static string Prompt(string OpeningDayBalance = "")
        {
            OpeningDayBalance inputDialog = new OpeningDayBalance();
            inputDialog.ResponseText = OpeningDayBalance;
            inputDialog.lblLastDayBalance.Text = string.Format("{0:C}", OpeningDayBalance );
            inputDialog.ShowDialog();
            // Any close other than a confirmed one, including the window's close box, leaves
            // DialogResult not true and yields null.
            return inputDialog.DialogResult == true ? inputDialog.ResponseText : null;
        }

        public string ResponseText
        {
            // Pipes are removed from both parts so the single separator splits the result cleanly,
            // e.g. "150.5|short till".
            get { return this.txtOpeningDayBalance.Text.Trim().Replace("|", "")
                             + "|" + this.txtVarianceRemarks.Text.Trim().Replace("|", ""); }

            set { this.txtOpeningDayBalance.Text = value; }
        }
    }
}
