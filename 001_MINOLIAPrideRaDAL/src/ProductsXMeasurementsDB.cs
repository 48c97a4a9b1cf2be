using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using MINOLIA.PrideRa.Utilities;


namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for per-product unit-of-measure conversions between a base size and a target
    /// size.
    /// </summary>
    public class ProductsXMeasurementsDB
    {
        /// <summary>
        /// Empty GUIDs are sent as DBNull, so the procedure receives a missing filter for any unset
        /// ID.
        /// </summary>
        public static ProductsXMeasurements GetItem(Guid ProductXMeasurementID, Guid ProductID)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@ProductsXMeasurementsID", (ProductXMeasurementID != Guid.Empty) ? (object)ProductXMeasurementID : DBNull.Value),
                new SqlParameter("@ProductID", (ProductID != Guid.Empty) ? (object)ProductID : DBNull.Value)
            };
            return SQLHelper.RetrieveObject<ProductsXMeasurements>("spGetProductsXMeasurements", parameters);
        }

        /// <summary>
        /// Passing only ProductID lists every conversion for that product; passing neither sends
        /// two DBNull filters.
        /// </summary>
        public static List<ProductsXMeasurements> GetList(Guid ProductXMeasurementID, Guid ProductID)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@ProductsXMeasurementsID", (ProductXMeasurementID != Guid.Empty) ? (object)ProductXMeasurementID : DBNull.Value),
                new SqlParameter("@ProductID", (ProductID != Guid.Empty) ? (object)ProductID : DBNull.Value)
            };
            return SQLHelper.RetrieveList<ProductsXMeasurements>("spGetProductsXMeasurements", parameters);
        }

        /// <summary>
        /// Inserts or updates one conversion; an empty ProductsXMeasurementID is replaced by a new
        /// GUID and written back to the entity.
        /// </summary>
        public static void Save(ProductsXMeasurements ProductSizes)
        {
            // TargetConversion and IsActive are always sent as given, including zero and false,
            // unlike the GUID and name fields, which become NULL when empty.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@ProductsXMeasurementID", (ProductSizes.ProductsXMeasurementID == Guid.Empty) ? ProductSizes.ProductsXMeasurementID = Guid.NewGuid() : ProductSizes.ProductsXMeasurementID),
                new SqlParameter("@BaseID", (ProductSizes.BaseSizeID != Guid.Empty) ? ProductSizes.BaseSizeID: (object)DBNull.Value),
                new SqlParameter("@TargetSizeID", (ProductSizes.TargetSizeID != Guid.Empty) ? ProductSizes.TargetSizeID: (object)DBNull.Value),
                new SqlParameter("@ProductID", (ProductSizes.ProductID != Guid.Empty) ? ProductSizes.ProductID: (object)DBNull.Value),
                new SqlParameter("@TargetConversion", ProductSizes.TargetConversion),
                new SqlParameter("@IsActive", ProductSizes.IsActive),
                new SqlParameter("@CreatedBy", (ProductSizes.CreatedBy != Guid.Empty) ? ProductSizes.CreatedBy : (object)DBNull.Value),
                new SqlParameter("@TargetSizeName", (string.IsNullOrEmpty(ProductSizes.TargetSizeName)) ? (object)DBNull.Value : ProductSizes.TargetSizeName)
            };
            SQLHelper.ExecuteQuery("spAddOrUpdateProductsXMeasurements", parameters);
        }
    }
}
