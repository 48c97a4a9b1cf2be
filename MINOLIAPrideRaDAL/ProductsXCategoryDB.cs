/*
 * Reads and saves links between a product and a product category through two stored procedures,
 * passing each call to SQLHelper as a procedure name and a SqlParameter list. The four readers
 * send the same three optional keys to spGetProductsXCategory, each set to NULL when its Guid is
 * empty, and differ only in whether the result comes back as one object, a typed list, a DataTable
 * or a DataSet. Save chooses between add and edit from the entity's UniqueID, assigns a new ID and
 * an active flag for new links, and then sends the full row to spAddOrUpdateProductsXCategory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Holds no fields and every method is static, building its own parameter list on each call, so
    /// nothing is shared between calls.
    /// </summary>
    public class ProductsXCategoryDB
    {
        //Gets single item
        public static ProductsXCategory GetItem(Guid productsXCategoryID, Guid productsID, Guid productCategoryID)
        {
            var param = new List<SqlParameter>();
            // Any combination of the three keys can be given: for example, GetItem(Guid.Empty,
            // productId, Guid.Empty) sends NULL for the link ID and the category ID and a real
            // value only for @ProductsID.
            param.Add(new SqlParameter("@ProductsXCategoryID", productsXCategoryID == Guid.Empty ? (object) DBNull.Value : productsXCategoryID));
            param.Add(new SqlParameter("@ProductsID", productsID == Guid.Empty ? (object) DBNull.Value : productsID));
            param.Add(new SqlParameter("@ProductCategoryID", productCategoryID == Guid.Empty ? (object) DBNull.Value : productCategoryID));
            return SQLHelper.RetrieveObject<ProductsXCategory>("spGetProductsXCategory", param);
        }

        //Gets List
        public static List<ProductsXCategory> GetList(Guid productsXCategoryID, Guid productsID, Guid productCategoryID)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductsXCategoryID", productsXCategoryID == Guid.Empty ? (object) DBNull.Value : productsXCategoryID));
            param.Add(new SqlParameter("@ProductsID", productsID == Guid.Empty ? (object) DBNull.Value : productsID));
            param.Add(new SqlParameter("@ProductCategoryID", productCategoryID == Guid.Empty ? (object) DBNull.Value : productCategoryID));
            return SQLHelper.RetrieveList<ProductsXCategory>("spGetProductsXCategory", param);
        }

        //Gets Data Table
        public static DataTable GetDataTable(Guid productsXCategoryID, Guid productsID, Guid productCategoryID)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductsXCategoryID", productsXCategoryID == Guid.Empty ? (object) DBNull.Value : productsXCategoryID));
            param.Add(new SqlParameter("@ProductsID", productsID == Guid.Empty ? (object) DBNull.Value : productsID));
            param.Add(new SqlParameter("@ProductCategoryID", productCategoryID == Guid.Empty ? (object) DBNull.Value : productCategoryID));
            return SQLHelper.ExecuteDataTable("spGetProductsXCategory", param);
        }

        //Gets Dataset
        public static DataSet GetDataSet(Guid productsXCategoryID, Guid productsID, Guid productCategoryID)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductsXCategoryID", productsXCategoryID == Guid.Empty ? (object) DBNull.Value : productsXCategoryID));
            param.Add(new SqlParameter("@ProductsID", productsID == Guid.Empty ? (object) DBNull.Value : productsID));
            param.Add(new SqlParameter("@ProductCategoryID", productCategoryID == Guid.Empty ? (object) DBNull.Value : productCategoryID));
            return SQLHelper.ExecuteDataSet("spGetProductsXCategory", param);
        }

        //Save Single Record
        public static void Save(ProductsXCategory myProductsXCategory)
        {
            // This check has to run before the next line, which replaces an empty UniqueID and
            // would leave Mode always Edit.
            myProductsXCategory.Mode = myProductsXCategory.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
            myProductsXCategory.UniqueID = myProductsXCategory.UniqueID == Guid.Empty ? Guid.NewGuid() : myProductsXCategory.UniqueID;

            // Only new links are forced active; on Edit the entity's IsActive is sent as it
            // stands, so an edit can send false.
            if (myProductsXCategory.Mode == GlobalConfigurations.Mode.Add)
            {
                myProductsXCategory.IsActive = true;
            }

            var param = new List<SqlParameter>();
            // UniqueID cannot be empty here because of the assignment above, so unlike the other
            // keys it is always sent as a real Guid and never as NULL.
            param.Add(new SqlParameter("@ProductsXCategoryID", myProductsXCategory.UniqueID));
            param.Add(new SqlParameter("@ProductsID", myProductsXCategory.ProductsID == Guid.Empty ? (object) DBNull.Value : myProductsXCategory.ProductsID));
            param.Add(new SqlParameter("@ProductCategoryID", myProductsXCategory.ProductCategoryID == Guid.Empty ? (object) DBNull.Value : myProductsXCategory.ProductCategoryID));
            // The entity's UserAccountID goes out as @CreatedBy on both add and edit, and an empty
            // Guid is sent as NULL.
            param.Add(new SqlParameter("@CreatedBy", myProductsXCategory.UserAccountID == Guid.Empty ? (object) DBNull.Value : myProductsXCategory.UserAccountID));
            param.Add(new SqlParameter("@IsActive", myProductsXCategory.IsActive));
            param.Add(new SqlParameter("@Mode", myProductsXCategory.Mode));
            SQLHelper.ExecuteQuery("spAddOrUpdateProductsXCategory", param);
        }
    }
}
