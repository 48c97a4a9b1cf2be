/*
 * Lets staff search active customer accounts, pick one, or create a new one from the form, and
 * then puts that customer on the session's current order. Search fills the grid, and both Select
 * and Add New end in SetCustomer. SetCustomer sets AppSession.CurrentUser, copies the customer
 * onto the current order (creating one if none exists), refreshes the main window's customer name
 * and closes the dialog.
 */
using System;
using System.Linq;
using System.Windows;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Finds a customer, or adds one, and puts them on the current order.
    /// </summary>
    public partial class AddCustomerInfo : Window
    {
        public AddCustomerInfo()
        {
            InitializeComponent();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Only the trimmed search text is passed as a filter; the other arguments are an empty
            // GUID, empty strings and DateTime.MinValue. The role test trims and lowercases, so
            // "User", " USER " and "user" all match, and inactive accounts are dropped.
            gvCustomers.ItemsSource = UserAccountBL.GetList(Guid.Empty, string.Empty, string.Empty, txtSearch.Text.Trim(), DateTime.MinValue, DateTime.MinValue)
                .Where(u => u.IsActive && u.UserRoleType.Trim().ToLower() == "user").ToList();
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            UserAccount customer = gvCustomers.SelectedItem as UserAccount;
            if (customer == null)
            {
                App.ShowErrorMessageBox("Please select a customer", "PrideRa");
                return;
            }
            SetCustomer(customer);
        }

        private void btnAddNew_Click(object sender, RoutedEventArgs e)
        {
            // Trim makes a box holding only spaces count as empty, so first name and mobile must
            // both have real text.
            if (txtFirstName.Text.Trim().Length == 0 || txtMobile.Text.Trim().Length == 0)
            {
                App.ShowErrorMessageBox("Please enter the customer's first name and mobile number", "PrideRa");
                return;
            }
            // The mobile number is used as the UserName as well. The role "User" is the one the
            // search filters on. AppSession.CurrentAdminUser must be set, or reading its UniqueID
            // throws.
            UserAccount customer = new UserAccount
            {
                UserName = txtMobile.Text.Trim(),
                FirstName = txtFirstName.Text.Trim(),
                LastName = txtLastName.Text.Trim(),
                MobileNo = txtMobile.Text.Trim(),
                Email = txtEmail.Text.Trim(),
                Address1 = txtAddress.Text.Trim(),
                PostalCode = txtPostalCode.Text.Trim(),
                UserRoleType = "User",
                AdminUserAccountID = AppSession.CurrentAdminUser.UniqueID
            };
            // SetCustomer reads customer.UniqueID after this call to link the order to the
            // account.
            UserAccountBL.Save(customer);
            SetCustomer(customer);
        }

        /// <summary>
        /// The customer's name, contact and address go on the order for billing and shipping.
        /// </summary>
        private void SetCustomer(UserAccount customer)
        {
            AppSession.CurrentUser = customer;
            // An existing order is kept and only its customer fields are overwritten; otherwise a
            // fresh order starts in Add mode.
            if (AppSession.CurrentOrders == null)
                AppSession.CurrentOrders = new Orders { Mode = GlobalConfigurations.Mode.Add };
            Orders order = AppSession.CurrentOrders;
            order.UsersAccountID = customer.UniqueID;
            order.FirstName = customer.FirstName;
            order.LastName = customer.LastName;
            order.Email = customer.Email;
            // Billing and shipping get the same values. For a customer made by Add New, the fields
            // the form does not fill (Address2, City, state, country, phone) carry whatever the
            // new entity holds.
            order.BillingAddress1 = order.ShippingAddress1 = customer.Address1;
            order.BillingAddress2 = order.ShippingAddress2 = customer.Address2;
            order.BillingCity = order.ShippingCity = customer.City;
            order.BillingState = order.ShippingState = customer.StateProvince;
            order.BillingCountry = order.ShippingCountry = customer.Country;
            order.BillingPostalCode = order.ShippingPostalCode = customer.PostalCode;
            order.BillingMobile = order.ShippingMobile = customer.MobileNo;
            order.BillingPhone = order.ShippingPhone = customer.PhoneNo;
            ((MasterWindow)Application.Current.MainWindow).UpdateCustomerName();
            Close();
        }
    }
}
