/*
 * Shows modal WPF message boxes for the point-of-sale app: a Yes/No confirmation that reports
 * whether Yes was chosen, plus an information box and an error box whose caption defaults to
 * "PrideRa". It also declares the application's dispatcher unhandled-exception handler.
 */
using MINOLIA.PrideRa.Utilities;
using System.Windows;
using System.Windows.Threading;

namespace MINOLIA.PrideRa.POSRetail;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App
{
    private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
    }

    /// <summary>
    /// Returns true only when the dialog result is Yes; any other result gives false.
    /// </summary>
    public static bool ConfirmationDialog(string ContentText, string HeaderText)
    {
        if (System.Windows.MessageBox.Show(ContentText, HeaderText, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) == System.Windows.MessageBoxResult.Yes)
        { 
            return true;
        }
        return false;
    }

    public static void ShowMessageBox(string ContentText, string HeaderText = "PrideRa")
    {
        System.Windows.MessageBox.Show(ContentText, HeaderText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
    }
    /// <summary>
    /// Same as ShowMessageBox except that the Hand icon shows the error glyph rather than the
    /// Asterisk information glyph.
    /// </summary>
    public static void ShowErrorMessageBox(string ContentText, string HeaderText = "PrideRa")
    {
        System.Windows.MessageBox.Show(ContentText, HeaderText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
    }
}
