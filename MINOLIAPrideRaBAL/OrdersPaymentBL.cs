/*
 * Lists order payments through OrdersPaymentDB and passes DateTime.MinValue for both dates, so
 * only the two IDs are supplied.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class OrdersPaymentBL
    {
        public static List<OrdersPayment> GetList(Guid ordersPaymentID, Guid ordersID)
        {
            return OrdersPaymentDB.GetList(ordersPaymentID, ordersID, DateTime.MinValue, DateTime.MinValue);
        }
    }
}
