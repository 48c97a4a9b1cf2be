/*
 * Fills both printer lists with the names of the installed printers and preselects the names saved
 * in the user settings. Save writes the two choices back to Settings.Default and persists them.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using MINOLIA.PrideRa.POSRetail.Properties;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Chooses the till's printers among those installed and keeps them in the user settings.
    /// </summary>
    public partial class SelectPrinter : Window
    {
        public SelectPrinter()
        {
            InitializeComponent();
            string[] printers = PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            ddlInvoicePrinter.ItemsSource = ddlBarcodePrinter.ItemsSource = printers;
            // A saved name that is no longer installed matches no item, so that list starts with
            // nothing selected.
            ddlInvoicePrinter.SelectedItem = Settings.Default.InvoicePrinter;
            ddlBarcodePrinter.SelectedItem = Settings.Default.BarcodePrinter;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // A list with nothing selected is stored as an empty string, not null.
            Settings.Default.InvoicePrinter = (string)ddlInvoicePrinter.SelectedItem ?? string.Empty;
            Settings.Default.BarcodePrinter = (string)ddlBarcodePrinter.SelectedItem ?? string.Empty;
            Settings.Default.Save();
            Close();
        }
    }
}
