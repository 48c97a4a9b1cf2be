/*
 * Shows the active customer accounts, those whose role is "user" once trimmed and lower-cased,
 * sorted by first name. The constructor loads them with an empty keyword, and the search button
 * reloads them with the trimmed search text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;

namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// The customer accounts, searchable by name, phone or e-mail.
    /// </summary>
    public partial class Customers : Page
    {
        public Customers()
        {
            InitializeComponent();
            LoadCustomers(string.Empty);
        }

        private void LoadCustomers(string keyword)
        {
            // Only the keyword narrows the query. Every other parameter gets an empty GUID, an
            // empty string or DateTime.MinValue.
            gvCustomers.ItemsSource = UserAccountBL.GetList(Guid.Empty, string.Empty, string.Empty, keyword, DateTime.MinValue, DateTime.MinValue)
                .Where(u => u.IsActive && u.UserRoleType.Trim().ToLower() == "user").OrderBy(u => u.FirstName).ToList();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            LoadCustomers(txtSearch.Text.Trim());
        }
    }
}
