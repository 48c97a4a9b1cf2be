/*
 * Lets the cashier pick the invoice and kitchen printers from the printers installed on this
 * machine, starting from the saved choices, and writes both choices to the per-user settings on
 * save.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using MINOLIA.PrideRa.POSFB.Properties;

namespace MINOLIA.PrideRa.POSFB.Controls
{
    /// <summary>
    /// Chooses the till's printers among those installed and keeps them in the user settings.
    /// </summary>
    public partial class SelectPrinter : Window
    {
        public SelectPrinter()
        {
            InitializeComponent();
            // InstalledPrinters yields printer names as strings, so one array serves both lists.
            string[] printers = PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            ddlInvoicePrinter.ItemsSource = ddlKitchenPrinter.ItemsSource = printers;
            // A saved name that is not among the installed printers, such as the empty default,
            // leaves the list with no selection.
            ddlInvoicePrinter.SelectedItem = Settings.Default.InvoicePrinter;
            ddlKitchenPrinter.SelectedItem = Settings.Default.KitchenPrinter;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // No selection is stored as an empty string, the same as the setting's default.
            Settings.Default.InvoicePrinter = (string)ddlInvoicePrinter.SelectedItem ?? string.Empty;
            Settings.Default.KitchenPrinter = (string)ddlKitchenPrinter.SelectedItem ?? string.Empty;
            // Save persists the user-scoped values; without it the choice would last only until
            // the program exits.
            Settings.Default.Save();
            Close();
        }
    }
}
