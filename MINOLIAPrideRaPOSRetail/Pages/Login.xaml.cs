using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Controls;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Staff sign-in. Active accounts of any role but "user" may sign in; the first sign-in of a
    /// business day opens it with the cash in the drawer.
    /// </summary>
    public partial class Login : Page
    {
        public Login()
        {
            InitializeComponent();
        }

        private MasterWindow Master
        {
            get { return Application.Current.MainWindow as MasterWindow; }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Master.ShowHideCopyrightInfo(false);
            txtUserName.Focus();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            UserAccount user = UserAccountBL.SignIn(txtUserName.Text.Trim(), txtPassword.Password);
            if (user == null)
            {
                App.ShowErrorMessageBox("Invalid user name or password", "PrideRa");
                return;
            }

            AppSession.CurrentAdminUser = user;
            AppSession.LoadCaches();
            if (!OpenBusinessDay())
            {
                AppSession.ClearCurrentSession();
                return;
            }
            Master.ShowHideCopyrightInfo(true);
            Master.UpdateCustomerName();
            Master.LoadPages(new Ordering(), "btnOrder");
        }

        /// <summary>
        /// When the business day has no daily sales record, asks the opening balance, offering the
        /// cash counted when the last day was closed, and saves it. The record is keyed by the
        /// date the business day starts, as the daily sales report looks it up. False when the
        /// cashier cancels.
        /// </summary>
        private bool OpenBusinessDay()
        {
            DateTime start = DateTime.Today + TimeSpan.Parse(AppSession.BusinessHourStart);
            DateTime end = DateTime.Today + TimeSpan.Parse(AppSession.BusinessHourEnd);
            if (start > end)
                start = start.AddDays(-1);
            if (end < DateTime.Now)
                start = start.AddDays(1);
            if (DailySalesReportBL.GetItem(Guid.Empty, start.Date) != null)
                return true;

            Entities.DailySalesReport lastDay = DailySalesReportBL.GetList(Guid.Empty, DateTime.MinValue)
                .Where(r => r.ReportStatus == "Completed" && r.ReportDate < start.Date).OrderByDescending(r => r.ReportDate).FirstOrDefault();
            string answer = OpeningDayBalance.Prompt(lastDay == null ? "0.00" : lastDay.CashRegisterBalance.ToString("0.00"));
            if (answer == null)
                return false;

            string[] parts = answer.Split('|');
            return DailySalesReportBL.Save(new Entities.DailySalesReport
            {
                ReportDate = start.Date,
                OpeningBalance = decimal.Parse(parts[0]),
                OpeningRemarks = parts[1],
                ReportStatus = "Open",
                CreatedBy = AppSession.CurrentAdminUser.UniqueID
            });
        }
    }
}
