using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class OrdersBL
    {
        public static Orders GetItem(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            return OrdersDB.GetItem(ordersID, userAccountID, keyword, fromDate, toDate);
        }

        public static List<Orders> GetList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            return OrdersDB.GetList(ordersID, userAccountID, keyword, fromDate, toDate);
        }

        /// <summary>
        /// The orders kept in the till's local database, with their lines.
        /// </summary>
        public static List<Orders> GetOfflineList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            return OrdersDB.GetOfflineList(ordersID, userAccountID, keyword, fromDate, toDate);
        }

        /// <summary>
        /// Empties the local database's orders and their lines.
        /// </summary>
        public static void DeleteLocal()
        {
            OrdersDB.Delete();
            OrdersDetailsDB.Delete();
        }

        /// <summary>
        /// Gives a saved order its invoice number, unless it has one, and returns the order's number.
        /// </summary>
        public static string GenerateInvoice(Guid ordersID)
        {
            OrdersDB.GenerateInvoice(ordersID);
            return OrdersDB.GetItem(ordersID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue).InvoiceNo;
        }

        /// <summary>
        /// Saves the order with its lines, its payments and each payment's terminal response, which
        /// the tills hand over with the order. False when any of them could not be saved.
        /// </summary>
        public static bool Save(Orders order)
        {
            try
            {
                OrdersDB.Save(order);
                // Lines taken off a stored order (a resumed pending one) are removed with it.
                foreach (OrdersDetails stored in OrdersDetailsDB.GetList(Guid.Empty, order.UniqueID, string.Empty))
                {
                    if (!order.OrdersDetailsList.Exists(d => d.UniqueID == stored.UniqueID))
                        OrdersDetailsDB.Delete(stored.UniqueID);
                }
                foreach (OrdersDetails detail in order.OrdersDetailsList)
                {
                    detail.OrdersID = order.UniqueID;
                    OrdersDetailsDB.Save(detail);
                }
                foreach (OrdersPayment payment in order.OrdersPaymentList)
                {
                    payment.OrdersID = order.UniqueID;
                    OrdersPaymentDB.Save(payment);
                    if (payment.OCBCResponse != null)
                    {
                        payment.OCBCResponse.OrdersPaymentID = payment.UniqueID;
                        OCBCHelperDB.Save(payment.OCBCResponse);
                    }
                    if (payment.NETSResponse != null)
                    {
                        payment.NETSResponse.OrdersPaymentID = payment.UniqueID;
                        NETSHelperDB.Save(payment.NETSResponse);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
