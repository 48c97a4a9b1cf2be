/*
 * Calls the DAL classes directly against the database and checks what comes back. It covers
 * inserts and updates, unknown IDs giving null, and empty filters meaning no filter. It also
 * covers invoice and delivery-order numbering, the top-products report, and calls that act only on
 * the local database. Unique, NewProduct and NewOrder build fresh records for these tests and for
 * BusinessLayerTests, so each test picks out its own rows among whatever the database already
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;
using Xunit;

namespace MINOLIA.PrideRa.Tests
{
    /// <summary>
    /// The data layer against the procedures in Database/, called as the program calls them.
    /// </summary>
    public class DataLayerTests
    {
        internal static string Unique()
        {
            // Takes the first 12 of the 32 hex digits of a new Guid in N format (no hyphens), so
            // names and codes differ between runs while staying short.
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        internal static Orders NewOrder(Products product, int quantity)
        {
            // Each order is Delivered, has Total fixed at 10 and one line of the given quantity at
            // 5 each, so quantity 4000 gives a line amount of 20000.
            Orders order = new Orders { OrderNumber = Unique(), OrderStatus = "Delivered", Total = 10m };
            OrdersDB.Save(order);
            OrdersDetailsDB.Save(new OrdersDetails { OrdersID = order.UniqueID, ProductID = product.UniqueID, ProductName = product.ProductName, Quantity = quantity, OrderPrice = 5m, Amount = 5m * quantity });
            return order;
        }

        internal static Products NewProduct()
        {
            Products product = new Products { ProductName = "Product " + Unique(), ProductCode = Unique(), UnitPrice = 5m };
            ProductsDB.Save(product);
            return product;
        }

        [Fact]
        public void SaveInsertsANewRecordAndUpdatesAnExistingOne()
        {
            Quotations quotation = new Quotations { FirstName = "Ann", Total = 100m };
            QuotationsDB.Save(quotation);
            // The line is saved after its quotation and uses the UniqueID that quotation carries
            // after the first Save.
            QuotationsDetailsDB.Save(new QuotationsDetails { QuotationsID = quotation.UniqueID, ProductName = "Chair", Quantity = 2, OrderPrice = 50m, Amount = 100m });
            Quotations stored = QuotationsDB.GetItem(quotation.UniqueID, "", DateTime.MinValue, DateTime.MinValue);
            Assert.True(stored.IsActive);
            Assert.Equal("Chair", stored.QuotationsDetailsList.Single().ProductName);

            // Saving the read-back record again updates it. The name and IsActive change,
            // CreatedDate keeps its first value, and the existing line is neither lost nor
            // doubled.
            stored.FirstName = "Bea";
            stored.IsActive = false;
            QuotationsDB.Save(stored);
            Quotations updated = QuotationsDB.GetItem(quotation.UniqueID, "", DateTime.MinValue, DateTime.MinValue);
            Assert.Equal("Bea", updated.FirstName);
            Assert.False(updated.IsActive);
            Assert.Equal(stored.CreatedDate, updated.CreatedDate);
            Assert.Single(updated.QuotationsDetailsList);
            // A Guid that was never saved gives null from each of these GetItem calls rather than
            // an empty object.
            Assert.Null(QuotationsDB.GetItem(Guid.NewGuid(), "", DateTime.MinValue, DateTime.MinValue));
            Assert.Null(OrdersDB.GetItem(Guid.NewGuid(), Guid.Empty, "", DateTime.MinValue, DateTime.MinValue));
            Assert.Null(OrdersPaymentDB.GetItem(Guid.NewGuid(), Guid.Empty));
            Assert.Null(OrdersPaymentDB.GetItem(Guid.NewGuid(), Guid.Empty, DateTime.MinValue, DateTime.MinValue));

            WebSettings settings = new WebSettings { CompanyShortName = "PrideRa" };
            WebSettingsDB.Save(settings);
            Assert.True(WebSettingsDB.GetItem(settings.UniqueID).IsActive);
            settings.IsActive = false;
            WebSettingsDB.Save(settings);
            Assert.False(WebSettingsDB.GetItem(settings.UniqueID).IsActive);

            // A code saved with MaxUsage 5 reads AvailableUsage 0. One with no MaxUsage set reads
            // DBNull in that column.
            PromoCodes usedUp = new PromoCodes { PromoCode = Unique(), MaxUsage = 5 }, unlimited = new PromoCodes { PromoCode = Unique() };
            PromoCodesDB.Save(usedUp);
            PromoCodesDB.Save(unlimited);
            Assert.Equal(0, PromoCodesDB.GetDataTable(usedUp.UniqueID, "", "").Rows[0]["AvailableUsage"]);
            Assert.Equal(DBNull.Value, PromoCodesDB.GetDataTable(unlimited.UniqueID, "", "").Rows[0]["AvailableUsage"]);
        }

        [Fact]
        public void NullFiltersReturnEverythingAndASetFilterNarrows()
        {
            string name = Unique();
            UserAccount first = new UserAccount { UserName = name + "a", UPassword = "secret", FirstName = name, UserRoleType = "User" };
            UserAccount second = new UserAccount { UserName = name + "b", UPassword = "secret", FirstName = name, UserRoleType = "User" };
            UserAccountDB.Save(first);
            UserAccountDB.Save(second);

            // Guid.Empty, empty strings and DateTime.MinValue act as no filter, so every account
            // comes back, including the two just saved.
            List<UserAccount> all = UserAccountDB.GetList(Guid.Empty, "", "", "", DateTime.MinValue, DateTime.MinValue);
            Assert.Contains(all, u => u.UniqueID == first.UniqueID);
            Assert.Contains(all, u => u.UniqueID == second.UniqueID);
            // Filtering on the shared FirstName from today to today finds exactly the two saved
            // today. A start of tomorrow, with no end, finds none.
            Assert.Equal(2, UserAccountDB.GetList(Guid.Empty, "", "", name, DateTime.Today, DateTime.Today).Count);
            Assert.Empty(UserAccountDB.GetList(Guid.Empty, "", "", name, DateTime.Today.AddDays(1), DateTime.MinValue));
            // Looking up by user name and password finds the account only when the password
            // matches; a wrong one gives null.
            Assert.Equal(second.UniqueID, UserAccountDB.GetItem(Guid.Empty, name + "b", "secret", "", DateTime.MinValue, DateTime.MinValue).UniqueID);
            Assert.Null(UserAccountDB.GetItem(Guid.Empty, name + "b", "wrong", "", DateTime.MinValue, DateTime.MinValue));
        }

        [Fact]
        public void InvoiceAndDeliveryOrderNumbersAreIssuedInSequenceAndNotReissued()
        {
            Products product = NewProduct();
            Orders first = NewOrder(product, 1), second = NewOrder(product, 1);
            // Invoice numbers are INV plus six digits, one higher for each new order: if the first
            // is INV000041, the second is INV000042. Asking again for the first order returns its
            // existing number.
            string firstInvoice = OrdersBL.GenerateInvoice(first.UniqueID), secondInvoice = OrdersBL.GenerateInvoice(second.UniqueID);
            Assert.Equal(firstInvoice, OrdersBL.GenerateInvoice(first.UniqueID));
            Assert.Equal("INV" + (int.Parse(firstInvoice.Substring(3)) + 1).ToString("000000"), secondInvoice);

            // The first order now has two lines, and the first of them is numbered on its own
            // below.
            OrdersDetailsDB.Save(new OrdersDetails { OrdersID = first.UniqueID, ProductID = product.UniqueID, Quantity = 1 });
            Guid line = OrdersDB.GetItem(first.UniqueID, Guid.Empty, "", DateTime.MinValue, DateTime.MinValue).OrdersDetailsList.First().UniqueID;
            // Asking for one line numbers only that line. Asking next for the whole order gives
            // the remaining line the next number, with the same two-character prefix and a count
            // one higher. Asking for the line again returns its number instead of a new one.
            string lineDO = OrdersDetailsDB.GetNewDONumber(first.UniqueID, line, "");
            string orderDO = OrdersDetailsDB.GetNewDONumber(first.UniqueID, Guid.Empty, "");
            Assert.Equal(int.Parse(lineDO.Substring(2)) + 1, int.Parse(orderDO.Substring(2)));
            Assert.Equal(lineDO, OrdersDetailsDB.GetNewDONumber(first.UniqueID, line, ""));
            // Each line ends up with one of the two numbers: the chosen line has lineDO and the
            // other has orderDO.
            Assert.All(OrdersDB.GetItem(first.UniqueID, Guid.Empty, "", DateTime.MinValue, DateTime.MinValue).OrdersDetailsList,
                d => Assert.Equal(d.UniqueID == line ? lineDO : orderDO, d.DONumber));
        }

        [Fact]
        public void TopProductsReportCountsTheQuantitySold()
        {
            Products product = NewProduct();
            // 4000 + 1000 = 5000 of one product sold today, so it is expected as the first row of
            // the day's report, with QuantitySold 5000.
            NewOrder(product, 4000);
            NewOrder(product, 1000);
            DataRow row = ReportsDB.GetTop20Products(DateTime.Today, DateTime.Today).Rows[0];
            Assert.Equal(product.ProductName, row["ProductName"]);
            Assert.Equal(5000m, Convert.ToDecimal(row["QuantitySold"]));
        }

        [Fact]
        public void LocalCallsActOnTheLocalDatabaseOnly()
        {
            Products shared = NewProduct();
            Products local = new Products { ProductName = "Local " + Unique(), UniqueID = Guid.NewGuid() };
            // SaveLocal writes to the local database only, so ProductsDB.GetList cannot find the
            // product.
            ProductsDB.SaveLocal(local);
            Assert.Empty(ProductsDB.GetList(Guid.Empty, local.ProductName));

            Orders order = NewOrder(shared, 1);
            Guid localOrder = Guid.NewGuid();
            // Only two of spAddOrUpdateOrders' parameters are given; SqlCommand sends the
            // procedure's other declared parameters as NULL.
            SQLHelper.ExecuteOfflineQuery("spAddOrUpdateOrders", new List<SqlParameter> { new SqlParameter("@OrdersID", localOrder), new SqlParameter("@IsActive", true) });
            List<Orders> offline = OrdersDB.GetOfflineList(Guid.Empty, Guid.Empty, "", DateTime.MinValue, DateTime.MinValue);
            Assert.Contains(offline, o => o.UniqueID == localOrder);
            Assert.DoesNotContain(offline, o => o.UniqueID == order.UniqueID);

            UserAccount customer = new UserAccount { UserName = Unique(), UPassword = "x", UserRoleType = "User" };
            UserAccountDB.Save(customer);
            // The customer is saved to both databases. After DeleteLocal it is gone from the
            // offline list but still found by UserAccountDB.GetItem.
            UserAccountDB.SaveLocal(customer);
            Assert.Contains(UserAccountDB.GetOfflineList(Guid.Empty, "", "", "", DateTime.MinValue, DateTime.MinValue), u => u.UniqueID == customer.UniqueID);
            UserAccountDB.DeleteLocal();
            OrdersBL.DeleteLocal();
            // ProductsDB.Delete returns true, yet GetItem still finds the shared product
            // afterwards, so this delete acts only on the local database.
            Assert.True(ProductsDB.Delete());
            Assert.Empty(UserAccountDB.GetOfflineList(Guid.Empty, "", "", "", DateTime.MinValue, DateTime.MinValue));
            Assert.Empty(OrdersBL.GetOfflineList(Guid.Empty, Guid.Empty, "", DateTime.MinValue, DateTime.MinValue));
            Assert.NotNull(UserAccountDB.GetItem(customer.UniqueID, "", "", "", DateTime.MinValue, DateTime.MinValue));
            Assert.NotNull(ProductsDB.GetItem(shared.UniqueID, ""));
        }
    }
}
