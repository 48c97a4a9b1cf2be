/*
 * Reads product measurements by ID and keyword through ProductMeasurementDB. GetItem asks for one
 * record and GetList for a list, and both methods pass their two arguments on unchanged.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductMeasurementBL
    {
        public static ProductMeasurement GetItem(Guid productMeasurementID, string keyword)
        {
            return ProductMeasurementDB.GetItem(productMeasurementID, keyword);
        }

        public static List<ProductMeasurement> GetList(Guid productMeasurementID, string keyword)
        {
            return ProductMeasurementDB.GetList(productMeasurementID, keyword);
        }
    }
}
