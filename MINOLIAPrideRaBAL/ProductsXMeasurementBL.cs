/*
 * Reads product-to-measurement links through ProductsXMeasurementsDB, filtered by the link's own
 * ID and by the product's ID. GetItem asks for one record and GetList for a list.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductsXMeasurementBL
    {
        public static ProductsXMeasurements GetItem(Guid productXMeasurementID, Guid productID)
        {
            return ProductsXMeasurementsDB.GetItem(productXMeasurementID, productID);
        }

        public static List<ProductsXMeasurements> GetList(Guid productXMeasurementID, Guid productID)
        {
            return ProductsXMeasurementsDB.GetList(productXMeasurementID, productID);
        }
    }
}
