using System;
using MINOLIA.PrideRa.DAL;

namespace MINOLIA.PrideRa.BAL
{
    public static class OrdersDetailsBL
    {
        /// <summary>
        /// Gives the line, or every undelivered line of the order, the next delivery-order number
        /// and returns it; empty when there was nothing to deliver.
        /// </summary>
        public static string GetNewDONumber(Guid ordersID, Guid ordersDetailsID, string invoiceNo)
        {
            return OrdersDetailsDB.GetNewDONumber(ordersID, ordersDetailsID, invoiceNo);
        }
    }
}
