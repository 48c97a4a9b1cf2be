/*
 * Builds parameter lists for product-colour stored procedures and hands them to SQLHelper. All
 * four read methods send the same two parameters to spGetProductColor and differ only in the shape
 * of the result: one entity, a list, a DataTable or a DataSet. Save turns an entity into
 * parameters for spAddOrUpdateProductColor. An empty ID or a blank value is sent to the database
 * as NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{

    public class ProductColorDB
    {


        /// <summary>
        /// Returns the single object that SQLHelper.RetrieveObject builds from spGetProductColor's
        /// result.
        /// </summary>
        public static MINOLIA.PrideRa.Entities.ProductColor GetItem(System.Guid productColorID, string keyword)
        {
            List<SqlParameter> myList = new List<SqlParameter>();


            // Guid.Empty is sent as DBNull rather than as the all-zero GUID, so an unset ID
            // reaches the procedure as NULL.
            myList.Add(new SqlParameter("@ProductColorID", (productColorID != System.Guid.Empty) ? productColorID : (object)System.DBNull.Value));
            // Both null and "" are sent as NULL.
            myList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)System.DBNull.Value));

            return SQLHelper.RetrieveObject<MINOLIA.PrideRa.Entities.ProductColor>("spGetProductColor", myList);
        }

        /// <summary>
        /// Uses the same procedure and parameters as GetItem, but returns every row as a list of
        /// entities.
        /// </summary>
        public static List<MINOLIA.PrideRa.Entities.ProductColor> GetList(System.Guid productColorID, string keyword)
        {
            List<SqlParameter> myList = new List<SqlParameter>();


            myList.Add(new SqlParameter("@ProductColorID", (productColorID != System.Guid.Empty) ? productColorID : (object)System.DBNull.Value));
            myList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)System.DBNull.Value));

            return SQLHelper.RetrieveList<MINOLIA.PrideRa.Entities.ProductColor>("spGetProductColor", myList);
        }

        /// <summary>
        /// Returns the raw result of the same query for callers that bind to tables.
        /// </summary>
        public static System.Data.DataTable GetDataTable(System.Guid productColorID, string keyword)
        {
            List<SqlParameter> myList = new List<SqlParameter>();


            myList.Add(new SqlParameter("@ProductColorID", (productColorID != System.Guid.Empty) ? productColorID : (object)System.DBNull.Value));
            myList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetProductColor", myList);
        }

        /// <summary>
        /// Same query, returned as a DataSet.
        /// </summary>
        public static DataSet GetDataSet(System.Guid productColorID, string keyword)
        {
            List<SqlParameter> myList = new List<SqlParameter>();


            myList.Add(new SqlParameter("@ProductColorID", (productColorID != System.Guid.Empty) ? productColorID : (object)System.DBNull.Value));
            myList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetProductColor", myList);
        }
			
			
			/// <summary>
			/// Assigns a new ID, and sets IsActive to true, on an entity that has no ID yet, so
			/// these changes are visible to the caller afterwards.
			/// </summary>
			public static void Save(MINOLIA.PrideRa.Entities.ProductColor myProductColor)
			{
				// Mode must be decided before the next line replaces an empty UniqueID with a new
				// GUID; after that, every entity would look like an edit.
				myProductColor.Mode = (myProductColor.UniqueID != System.Guid.Empty) ? Utilities.GlobalConfigurations.Mode.Edit : Utilities.GlobalConfigurations.Mode.Add;
				myProductColor.UniqueID = (myProductColor.UniqueID != System.Guid.Empty) ? myProductColor.UniqueID : System.Guid.NewGuid();
				if (myProductColor.Mode == MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add)
					myProductColor.IsActive = true;
 
				
				List<SqlParameter> myList = new List<SqlParameter>();
				myList.Add(new SqlParameter("@ProductColorID", myProductColor.UniqueID));
				myList.Add(new SqlParameter("@ColorName", (!string.IsNullOrEmpty(myProductColor.ColorName)) ? myProductColor.ColorName : (object) DBNull.Value));
				// SequenceNo 0 is sent as NULL, so 0 can't be stored as a real sequence number.
				myList.Add(new SqlParameter("@SequenceNo", myProductColor.SequenceNo == 0 ? DBNull.Value : (object) myProductColor.SequenceNo));
				// The entity's UserAccountID is sent as @CreatedBy, with Guid.Empty sent as NULL.
				myList.Add(new SqlParameter("@CreatedBy", (myProductColor.UserAccountID != System.Guid.Empty) ? myProductColor.UserAccountID : (object) DBNull.Value));
				myList.Add(new SqlParameter("@IsActive", myProductColor.IsActive));
				// Mode is passed so that one procedure can handle both the add and the edit.
				myList.Add(new SqlParameter("@Mode", myProductColor.Mode));
				SQLHelper.ExecuteQuery("spAddOrUpdateProductColor", myList);
			}
    }
}
