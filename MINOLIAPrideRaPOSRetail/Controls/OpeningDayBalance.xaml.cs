/*
 * Modal dialog that asks for the day's opening cash balance and shows the previous balance in a
 * label. Prompt shows the window and returns the amount and the variance remarks joined by a pipe,
 * or null if the user does not confirm. Confirm closes the window only after Validate passes: the
 * amount must parse as a decimal, and remarks are required when it differs from the previous
 * balance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MINOLIA.PrideRa.POSRetail.Controls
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
            // Setting DialogResult on a window opened with ShowDialog ends the dialog, and false
            // makes Prompt return null.
            DialogResult = false;
            this.Close();
        }

        private void btnConfirmPayment_Click_1(object sender, RoutedEventArgs e)
        {
            if(Validate())
            {
                this.DialogResult = true;
                this.Close();
            }
        }


        private bool Validate()
        {
            bool IsValid = true;
            decimal openingBalance;
            if (!decimal.TryParse(this.txtOpeningDayBalance.Text, out openingBalance))
            {
                App.ShowErrorMessageBox("Please enter a valid amount", "PrideRa");
                return false;
            }

            // The label must parse as a decimal, or decimal.Parse throws. Whitespace-only remarks
            // count as empty.
            if(openingBalance != decimal.Parse(lblLastDayBalance.Text.Replace("$", "")) && String.IsNullOrEmpty(this.txtVarianceRemarks.Text.Trim()))
            {
                App.ShowErrorMessageBox("Please enter remarks", "PrideRa");
                IsValid = false;
            }
            return IsValid;
        }
    



        private void txtAmountPaid_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus to the confirm button rather than submitting; otherwise only
            // digits, decimal points, Delete, Backspace, Home and End reach the box.
            if (e.Key == Key.Return)
            {
                this.btnConfirmPayment.Focus();
                return;
            }

            if ((e.Key == Key.Delete || e.Key == Key.Back) ||
                 e.Key == Key.End || e.Key == Key.Home ||
                 (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                 (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                 e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                e.Handled = false;
            else
                e.Handled = true;
        }


        #region Prompt
        public static String Prompt(string OpeningDayBalance = "")
        {
            OpeningDayBalance window = new OpeningDayBalance();
            window.ResponseText = OpeningDayBalance;
            // The argument is a string, so the C specifier leaves it unchanged, and Validate
            // strips any "$" before parsing it.
            window.lblLastDayBalance.Text = string.Format("{0:C}",OpeningDayBalance );
          
            window.ShowDialog();

            // Closing the window directly leaves DialogResult unset, which also yields null.
            if (window.DialogResult == true)
                return window.ResponseText;
            return null;
        }

        public string ResponseText
        {
            // Pipes are removed from both parts so the result splits into exactly two fields: "
            // 240 " and "short 10" give "240|short 10".
            get { return this.txtOpeningDayBalance.Text.Trim().Replace("|", "") + "|" + txtVarianceRemarks.Text.Trim().Replace("|", ""); }
            set { this.txtOpeningDayBalance.Text = value; }
        }
        #endregion
    }
}
