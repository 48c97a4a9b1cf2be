/*
 * Lists what ReportsBL.GetRegisteredCustomers returns for a date range in gvCustomers. The page
 * opens with both pickers and the first load set to the current date and time, and the search
 * button reloads with the chosen pair.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for RegisteredCustomers.xaml
    /// </summary>
    public partial class RegisteredCustomers : Page
    {

        public RegisteredCustomers()
        {
            InitializeComponent();
            // Both pickers get the same value, so the first view covers a range that starts and
            // ends at the moment the page is built.
            txtStartDate.SelectedDate = txtEndDate.SelectedDate = DateTime.Now;
            LoadReport(DateTime.Now, DateTime.Now);
        }

        private void LoadReport(DateTime startDate, DateTime endDate)
        {
            Controls.Loading.ProgressDialog.Execute(App.Current.MainWindow, string.Empty, (bw, we) =>
            {
                System.Data.DataTable dt = ReportsBL.GetRegisteredCustomers(startDate, endDate);
                gvCustomers.Dispatcher.BeginInvoke(new Action(() =>
                {
                    gvCustomers.ItemsSource = dt.DefaultView;
                }));
            });
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            Helpers.ExcelExportHelper.Export(gvCustomers, "RegisteredCustomers");
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Both dates must be set before the nullable values are cast, and the pair is passed
            // in the order picked.
            if (txtStartDate.SelectedDate != null && txtEndDate.SelectedDate != null)
            {
                LoadReport((DateTime)(txtStartDate.SelectedDate), (DateTime)(txtEndDate.SelectedDate));
            }else
            {
                MessageBox.Show("Please select both the start date and end date","Error!",MessageBoxButton.OK,MessageBoxImage.Error);
            }
        }
    }
}
