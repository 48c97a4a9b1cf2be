/*
 * Runs the business-layer classes against the database as their callers do. It saves an order with
 * its lines and two payments carrying card-terminal responses, then reads it back. It also resaves
 * an order with a line removed, lists the day's promotions and makes a save fail. Records take
 * their names from DataLayerTests.Unique. Insert runs a given SQL text with @ID and @Name bound.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using Xunit;
using NETS = MINOLIA.PrideRa.Entities.NETSHelper;
using OCBC = MINOLIA.PrideRa.Entities.OCBCHelper;

namespace MINOLIA.PrideRa.Tests
{
    /// <summary>
    /// The business layer as the tills and the web site call it.
    /// </summary>
    public class BusinessLayerTests
    {
        [Fact]
        public void SavingAnOrderSavesItsLinesPaymentsAndTerminalResponses()
        {
            Products product = DataLayerTests.NewProduct();
            Orders order = new Orders { OrderNumber = DataLayerTests.Unique(), Total = 10m };
            order.OrdersDetailsList.Add(new OrdersDetails { ProductID = product.UniqueID, ProductName = product.ProductName, Quantity = 2, OrderPrice = 5m, Amount = 10m });
            // The card payment carries only an OCBC response and the NETS payment only a NETS one.
            // After reading back, the NETS payment's OCBCResponse must stay null.
            order.OrdersPaymentList.Add(new OrdersPayment { UniqueID = Guid.NewGuid(), PaidAmount = 4m, PaymentMethod = "card",
                OCBCResponse = new OCBC.OCBCTransactionResponse { UniqueID = Guid.NewGuid(), ResponseCode = "00", ResponseType = OCBC.TransactionType.SaleResponse, NetAmount = 4m } });
            order.OrdersPaymentList.Add(new OrdersPayment { UniqueID = Guid.NewGuid(), PaidAmount = 6m, PaymentMethod = "nets",
                NETSResponse = new NETS.TransactionResponse { UniqueID = Guid.NewGuid(), IsApproved = true, ResponseType = NETS.TransactionType.TDResponse, TDTransactionAmount = 6m, BatchNumber = "B1" } });
            Assert.True(OrdersBL.Save(order));

            Orders stored = OrdersBL.GetItem(order.UniqueID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
            Assert.Equal(2, stored.OrdersDetailsList.Single().Quantity);
            OrdersPayment card = stored.OrdersPaymentList.Single(p => p.PaymentMethod == "card");
            OrdersPayment nets = stored.OrdersPaymentList.Single(p => p.PaymentMethod == "nets");
            Assert.Equal(OCBC.TransactionType.SaleResponse, card.OCBCResponse.ResponseType);
            Assert.Equal(4m, card.OCBCResponse.NetAmount);
            Assert.Equal(NETS.TransactionType.TDResponse, nets.NETSResponse.ResponseType);
            Assert.Equal(6m, nets.NETSResponse.TDTransactionAmount);
            Assert.Null(nets.OCBCResponse);
            // Both payments are also found through OrdersPaymentBL by OrdersID, so Save wrote them
            // under the new order's UniqueID.
            Assert.Equal(2, OrdersPaymentBL.GetList(Guid.Empty, Guid.Empty).Count(p => p.OrdersID == order.UniqueID));
        }

        [Fact]
        public void ResavingAnOrderRemovesTheLinesTakenOffIt()
        {
            Orders order = new Orders { OrderNumber = DataLayerTests.Unique() };
            order.OrdersDetailsList.Add(new OrdersDetails { ProductName = "Kept", Quantity = 1 });
            order.OrdersDetailsList.Add(new OrdersDetails { ProductName = "Removed", Quantity = 1 });
            Assert.True(OrdersBL.Save(order));
            // Removing the second line and saving again must delete its row, not only update the
            // kept one, so GetItem returns a single line.
            order.OrdersDetailsList.RemoveAt(1);
            Assert.True(OrdersBL.Save(order));
            Assert.Equal("Kept", OrdersBL.GetItem(order.UniqueID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue).OrdersDetailsList.Single().ProductName);
        }

        [Fact]
        public void TodaysPromotionsIncludeOpenEndedOnesAndThoseStartingLaterToday()
        {
            Promotion noEnd = new Promotion { PromotionName = DataLayerTests.Unique(), StartDate = DateTime.Today.AddDays(-1) };
            Promotion noStart = new Promotion { PromotionName = DataLayerTests.Unique(), EndDate = DateTime.Today };
            // This promotion starts at 23:00 today, later than the midnight passed as both ends of
            // the filter, yet it still counts as today's. Only the promotion that ended yesterday
            // is left out.
            Promotion laterToday = new Promotion { PromotionName = DataLayerTests.Unique(), StartDate = DateTime.Today.AddHours(23), EndDate = DateTime.Today.AddDays(1) };
            Promotion ended = new Promotion { PromotionName = DataLayerTests.Unique(), EndDate = DateTime.Today.AddDays(-1) };
            foreach (Promotion promotion in new[] { noEnd, noStart, laterToday, ended })
                PromotionDB.Save(promotion);

            Guid[] today = PromotionBL.GetList(Guid.Empty, DateTime.Today, DateTime.Today, "").Select(p => p.UniqueID).ToArray();
            Assert.Equal(new[] { true, true, true, false }, new[] { noEnd, noStart, laterToday, ended }.Select(p => today.Contains(p.UniqueID)));
        }

        [Fact]
        public void ASaveThatFailsReturnsFalse()
        {
            Orders order = new Orders { OrderNumber = DataLayerTests.Unique() };
            // A 300-character product name makes the database write fail, and OrdersBL.Save
            // reports this as false instead of throwing.
            order.OrdersDetailsList.Add(new OrdersDetails { ProductName = new string('x', 300), Quantity = 1 });
            Assert.False(OrdersBL.Save(order));
        }

        internal static void Insert(string sql, Guid id, string name)
        {
            // This is a plain-text command, so SqlCommand binds only the two given parameters and
            // builds no CALL.
            using (SqlConnection connection = new SqlConnection(GlobalConfigurations.AppConfiguration.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.Add(new SqlParameter("@ID", id));
                command.Parameters.Add(new SqlParameter("@Name", name));
                command.ExecuteNonQuery();
            }
        }
    }
}
