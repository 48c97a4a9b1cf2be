/*
 * Calls the spGetProductCategory stored procedure. GetItem and GetList share one parameter
 * builder, so both send identical filters and differ only in whether one object or a list is read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Reads product categories. An empty ID or keyword is sent as NULL, which removes that filter.
    /// </summary>
    public class ProductCategoryDB
    {
        public static ProductCategory GetItem(Guid productCategoryID, string keyword)
        {
            return SQLHelper.RetrieveObject<ProductCategory>("spGetProductCategory", GetParameters(productCategoryID, keyword));
        }

        public static List<ProductCategory> GetList(Guid productCategoryID, string keyword)
        {
            return SQLHelper.RetrieveList<ProductCategory>("spGetProductCategory", GetParameters(productCategoryID, keyword));
        }

        /// <summary>
        /// A new list is built on each call, so parameter objects are never shared between
        /// commands.
        /// </summary>
        private static List<SqlParameter> GetParameters(Guid productCategoryID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The cast to object lets both branches of the conditional share one type; a real
            // category ID is sent as the Guid itself.
            parameters.Add(new SqlParameter("@ProductCategoryID", productCategoryID != Guid.Empty ? productCategoryID : (object)DBNull.Value));
            // A null keyword and an empty one both become DBNull, but whitespace such as " " is
            // still sent as text.
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return parameters;
        }
    }
}
