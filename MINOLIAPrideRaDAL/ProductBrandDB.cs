/*
 * Calls the spGetProductBrand stored procedure. GetItem and GetList share one parameter builder,
 * so both send identical filters and differ only in whether one object or a list is read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Reads product brands. An empty ID or keyword is sent as NULL, which removes that filter.
    /// </summary>
    public class ProductBrandDB
    {
        public static ProductBrand GetItem(Guid productBrandID, string keyword)
        {
            return SQLHelper.RetrieveObject<ProductBrand>("spGetProductBrand", GetParameters(productBrandID, keyword));
        }

        public static List<ProductBrand> GetList(Guid productBrandID, string keyword)
        {
            return SQLHelper.RetrieveList<ProductBrand>("spGetProductBrand", GetParameters(productBrandID, keyword));
        }

        /// <summary>
        /// A new list is built on each call, so parameter objects are never shared between
        /// commands.
        /// </summary>
        private static List<SqlParameter> GetParameters(Guid productBrandID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The cast to object lets both branches of the conditional share one type; a real
            // brand ID is sent as the Guid itself.
            parameters.Add(new SqlParameter("@ProductBrandID", productBrandID != Guid.Empty ? productBrandID : (object)DBNull.Value));
            // A null keyword and an empty one both become DBNull, but whitespace such as " " is
            // still sent as text.
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return parameters;
        }
    }
}
