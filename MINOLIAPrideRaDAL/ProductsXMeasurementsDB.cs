/*
 * Reads and saves the links between a product and its measurement sizes by calling stored
 * procedures through SQLHelper. Each link holds a base size, a target size and a conversion
 * factor. GetItem and GetList share one read procedure, filtered by link ID and product ID, and
 * return one ProductsXMeasurements or many. Save gives a new link an ID and then sends all fields
 * to the add-or-update procedure.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.Utilities;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class ProductsXMeasurementsDB
    {
        #region "Methods"

        public static ProductsXMeasurements GetItem(Guid ProductXMeasurementID, Guid ProductID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Either filter may be Guid.Empty. In that case it is sent as NULL, and only the other
            // value reaches the procedure as a real ID.
            parameters.Add(new SqlParameter("@ProductsXMeasurementsID", ProductXMeasurementID != Guid.Empty ? ProductXMeasurementID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ProductID", ProductID != Guid.Empty ? ProductID : (object)DBNull.Value));

            return SQLHelper.RetrieveObject<ProductsXMeasurements>("spGetProductsXMeasurements", parameters);
        }

        public static List<ProductsXMeasurements> GetList(Guid ProductXMeasurementID, Guid ProductID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ProductsXMeasurementsID", ProductXMeasurementID != Guid.Empty ? ProductXMeasurementID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ProductID", ProductID != Guid.Empty ? ProductID : (object)DBNull.Value));

            return SQLHelper.RetrieveList<ProductsXMeasurements>("spGetProductsXMeasurements", parameters);
        }

        public static void Save(ProductsXMeasurements ProductSizes)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // A missing ID is generated here and written back to the caller's object, so the ID
            // conditional below never sends NULL.
            if (ProductSizes.ProductsXMeasurementID == Guid.Empty)
            {
                ProductSizes.ProductsXMeasurementID = Guid.NewGuid();
            }

            parameters.Add(new SqlParameter("@ProductsXMeasurementID", ProductSizes.ProductsXMeasurementID != Guid.Empty ? ProductSizes.ProductsXMeasurementID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@BaseID", ProductSizes.BaseSizeID != Guid.Empty ? ProductSizes.BaseSizeID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@TargetSizeID", ProductSizes.TargetSizeID != Guid.Empty ? ProductSizes.TargetSizeID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ProductID", ProductSizes.ProductID != Guid.Empty ? ProductSizes.ProductID : (object)DBNull.Value));
            // TargetConversion and IsActive have no unset marker and are always sent as given, so
            // a conversion of 0 is written as 0.
            parameters.Add(new SqlParameter("@TargetConversion", ProductSizes.TargetConversion));
            parameters.Add(new SqlParameter("@IsActive", ProductSizes.IsActive));
            parameters.Add(new SqlParameter("@CreatedBy", ProductSizes.CreatedBy != Guid.Empty ? ProductSizes.CreatedBy : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@TargetSizeName", string.IsNullOrEmpty(ProductSizes.TargetSizeName) ? (object)DBNull.Value : ProductSizes.TargetSizeName));

            SQLHelper.ExecuteQuery("spAddOrUpdateProductsXMeasurements", parameters);
        }

        #endregion
    }
}
