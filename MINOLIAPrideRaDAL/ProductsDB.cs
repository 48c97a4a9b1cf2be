/*
 * Reads and writes product records through two stored procedures, spGetProducts and
 * spAddOrUpdateProducts, using the SQLHelper methods. Each read sends the same two parameters,
 * ProductsID and Keyword. GetItem and GetList then attach each product's category and measurement
 * lists with separate lookups, while GetDataTable and GetDataSet return the raw result alone. Save
 * and SaveLocal build their parameters with SetSqlParameterList, which first changes the caller's
 * object (Mode, UniqueID and, for new rows, IsActive), and differ only in which SQLHelper method
 * runs the procedure. Delete clears the whole Products table and reports failure as false instead
 * of throwing.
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
	/// Holds only static members and no state, so every call opens its own round trip through
	/// SQLHelper.
	/// </summary>
	public class ProductsDB
	{
		#region Public Static Method(s)

		/// <summary>
		/// Builds one product from spGetProducts, then fills its two child lists using the UniqueID
		/// that came back from the database, not the productsID argument.
		/// </summary>
		public static Products GetItem(Guid productsID, string keyword)
		{
            
            Products myProducts = null;
			List<SqlParameter> myParameterList = new List<SqlParameter>();
			// An empty Guid or a null or empty keyword is sent as SQL NULL rather than as a value;
			// what NULL means for filtering is decided inside spGetProducts.
			myParameterList.Add(new SqlParameter("@ProductsID", ((productsID != Guid.Empty) ? productsID : (object) DBNull.Value)));
			myParameterList.Add(new SqlParameter("@Keyword", ((!string.IsNullOrEmpty(keyword)) ? keyword : (object) DBNull.Value)));
			myProducts = SQLHelper.RetrieveObject<Products>("spGetProducts", myParameterList);
			// The product's UniqueID is the only non-empty argument here, so these lists are
			// limited to that product and not filtered by the other two IDs.
			myProducts.ProductsXCategoryList = ProductsXCategoryDB.GetList(Guid.Empty, myProducts.UniqueID, Guid.Empty);
           myProducts.ProductMeasurementList = ProductsXMeasurementsDB.GetList(Guid.Empty, myProducts.UniqueID);
			return myProducts;
		}

		/// <summary>
		/// Same query and parameters as GetItem, but every matching row becomes a Products object
		/// with its child lists filled.
		/// </summary>
		public static List<Products> GetList(Guid productsID, string keyword)
		{
            
            List<Products> myProductsList = null;
			List<SqlParameter> myParameterList = new List<SqlParameter>();
			myParameterList.Add(new SqlParameter("@ProductsID", ((productsID != Guid.Empty) ? productsID : (object) DBNull.Value)));
			myParameterList.Add(new SqlParameter("@Keyword", ((!string.IsNullOrEmpty(keyword)) ? keyword : (object) DBNull.Value)));
			myProductsList = SQLHelper.RetrieveList<Products>("spGetProducts", myParameterList);
			
            // Each product costs two more database calls, so a result of 10 products makes 1 + 2 ×
            // 10 = 21 calls in total.
            foreach(Products myProducts in myProductsList)
			{
				myProducts.ProductsXCategoryList = ProductsXCategoryDB.GetList(Guid.Empty, myProducts.UniqueID, Guid.Empty);
				myProducts.ProductMeasurementList = ProductsXMeasurementsDB.GetList(Guid.Empty, myProducts.UniqueID);
			}
			return myProductsList;
		}

		/// <summary>
		/// Returns the rows of spGetProducts as they are; no category or measurement lists are
		/// added, unlike GetItem and GetList.
		/// </summary>
		public static DataTable GetDataTable(Guid productsID, string keyword)
		{
			List<SqlParameter> myParameterList = new List<SqlParameter>();
			myParameterList.Add(new SqlParameter("@ProductsID", ((productsID != Guid.Empty) ? productsID : (object) DBNull.Value)));
			myParameterList.Add(new SqlParameter("@Keyword", ((!string.IsNullOrEmpty(keyword)) ? keyword : (object) DBNull.Value)));
			return SQLHelper.ExecuteDataTable("spGetProducts", myParameterList);
		}

		/// <summary>
		/// Same parameters as GetDataTable, but the result is a DataSet, so every result set the
		/// procedure returns is kept.
		/// </summary>
		public static DataSet GetDataSet(Guid productsID, string keyword)
		{
			List<SqlParameter> myParameterList = new List<SqlParameter>();
			myParameterList.Add(new SqlParameter("@ProductsID", ((productsID != Guid.Empty) ? productsID : (object) DBNull.Value)));
			myParameterList.Add(new SqlParameter("@Keyword", ((!string.IsNullOrEmpty(keyword)) ? keyword : (object) DBNull.Value)));
			return SQLHelper.ExecuteDataSet("spGetProducts", myParameterList);
		}

		/// <summary>
		/// The caller's object is changed before the call: a new product leaves with a fresh
		/// UniqueID, Mode set to Add and IsActive true.
		/// </summary>
		public static void Save(Products myProducts)
		{
			SQLHelper.ExecuteQuery("spAddOrUpdateProducts", SetSqlParameterList(myProducts));
		}

		/// <summary>
		/// Identical parameters to Save; only the helper differs, ExecuteOfflineQuery instead of
		/// ExecuteQuery.
		/// </summary>
		public static void SaveLocal(Products myProducts)
		{
			SQLHelper.ExecuteOfflineQuery("spAddOrUpdateProducts", SetSqlParameterList(myProducts));
		}

		/// <summary>
		/// Runs a plain statement with no parameters and no WHERE clause, so every row in Products
		/// is removed.
		/// </summary>
		public static bool Delete()
		{
            try
            {
                SQLHelper.ExecuteQueryStatement("DELETE FROM Products");
            }
            catch
            {
                // Any exception from the helper is swallowed and becomes false, so the caller
                // learns only that the delete did not complete.
                return false;
            }

            return  true;
		}
		#endregion

		#region Helper Method(s)

		/// <summary>
		/// Return SqlParameter List object
		/// </summary>
		/// <param name="myProducts">myProducts object</param>
		/// <returns>SqlParameter List</returns>
		private static List<SqlParameter> SetSqlParameterList(Products myProducts)
		{
			// Mode must be set before UniqueID is filled in, because the test reads the empty ID;
			// if the two lines were swapped every product would be sent as Edit. A new product
			// therefore gets a fresh Guid here, and the caller's object keeps it after the call,
			// so a second save of the same instance goes through as an update.
			myProducts.Mode = (myProducts.UniqueID == Guid.Empty) ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
			myProducts.UniqueID = (myProducts.UniqueID == Guid.Empty) ? Guid.NewGuid() : myProducts.UniqueID;
			// Only new products are forced active; an edit sends whatever IsActive the caller set,
			// so an update can deactivate a product.
			if (myProducts.Mode == GlobalConfigurations.Mode.Add) myProducts.IsActive = true;

			List<SqlParameter> myParameterList = new List<SqlParameter>();
			// Unlike the read methods, ProductsID is never NULL here, because the steps above
			// guarantee a non-empty Guid.
			myParameterList.Add(new SqlParameter("@ProductsID", myProducts.UniqueID));
			// Reference IDs follow the same rule as the reads: Guid.Empty is stored as NULL, so an
			// unset category, brand, colour or measurement becomes NULL.
			myParameterList.Add(new SqlParameter("@ProductCategoryID", ((myProducts.ProductCategoryID != Guid.Empty) ? myProducts.ProductCategoryID : (object)DBNull.Value)));
			myParameterList.Add(new SqlParameter("@ProductBrandID", ((myProducts.ProductBrandID != Guid.Empty) ? myProducts.ProductBrandID : (object)DBNull.Value)));
			myParameterList.Add(new SqlParameter("@ProductColorID", ((myProducts.ProductColorID != Guid.Empty) ? myProducts.ProductColorID : (object)DBNull.Value)));
			myParameterList.Add(new SqlParameter("@ProductMeasurementID", ((myProducts.ProductMeasurementID != Guid.Empty) ? myProducts.ProductMeasurementID : (object)DBNull.Value)));

            // Null and empty strings both become NULL, so an empty text field can never be stored
            // as an empty string.
            myParameterList.Add(new SqlParameter("@ProductName", ((!string.IsNullOrEmpty(myProducts.ProductName)) ? myProducts.ProductName : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@ProductDescriptions", ((!string.IsNullOrEmpty(myProducts.ProductDescriptions)) ? myProducts.ProductDescriptions : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@ProductDescriptionsForQuote", ((!string.IsNullOrEmpty(myProducts.ProductDescriptionsForQuote)) ? myProducts.ProductDescriptionsForQuote : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@ProductCode", ((!string.IsNullOrEmpty(myProducts.ProductCode)) ? myProducts.ProductCode : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@AdditionalInfo", ((!string.IsNullOrEmpty(myProducts.AdditionalInfo)) ? myProducts.AdditionalInfo : (object)DBNull.Value)));

			// A zero number is sent as NULL: a height of 0 stores NULL, while a height of 12
			// stores 12. Reads may then return NULL where zero was meant.
			myParameterList.Add(new SqlParameter("@ProductHeight", (myProducts.ProductHeight == 0) ? DBNull.Value : (object)myProducts.ProductHeight));
			myParameterList.Add(new SqlParameter("@ProductDepth", (myProducts.ProductDepth == 0) ? DBNull.Value : (object)myProducts.ProductDepth));
			myParameterList.Add(new SqlParameter("@ProductWidth", (myProducts.ProductWidth == 0) ? DBNull.Value : (object)myProducts.ProductWidth));
            myParameterList.Add(new SqlParameter("@ProductWeight", (myProducts.ProductWeight == 0) ? DBNull.Value : (object)myProducts.ProductWeight));
			// The same zero rule means a UnitPrice of 0 cannot be told apart from a price that was
			// never set.
			myParameterList.Add(new SqlParameter("@UnitPrice", (myProducts.UnitPrice == 0) ? DBNull.Value : (object)myProducts.UnitPrice));
			// Flags are sent as they are and never as NULL, so false is stored as false, unlike
			// zero numbers.
			myParameterList.Add(new SqlParameter("@ShowProductPrice", myProducts.ShowProductPrice));

            myParameterList.Add(new SqlParameter("@Image1", ((!string.IsNullOrEmpty(myProducts.Image1)) ? myProducts.Image1 : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@Image2", ((!string.IsNullOrEmpty(myProducts.Image2)) ? myProducts.Image2 : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@Image3", ((!string.IsNullOrEmpty(myProducts.Image3)) ? myProducts.Image3 : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@Image4", ((!string.IsNullOrEmpty(myProducts.Image4)) ? myProducts.Image4 : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@Image5", ((!string.IsNullOrEmpty(myProducts.Image5)) ? myProducts.Image5 : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@URLFor3DView", ((!string.IsNullOrEmpty(myProducts.URLFor3DView)) ? myProducts.URLFor3DView : (object)DBNull.Value)));
            myParameterList.Add(new SqlParameter("@DesignerInfo", ((!string.IsNullOrEmpty(myProducts.DesignerInfo)) ? myProducts.DesignerInfo : (object)DBNull.Value)));

			// Stock counts follow the zero rule too: an ActualStock of 0 is stored as NULL, not 0.
			myParameterList.Add(new SqlParameter("@EarliestAvailableDays", (myProducts.EarliestAvailableDays == 0) ? DBNull.Value : (object)myProducts.EarliestAvailableDays));
			myParameterList.Add(new SqlParameter("@ActualStock", (myProducts.ActualStock == 0) ? DBNull.Value : (object)myProducts.ActualStock));
			myParameterList.Add(new SqlParameter("@ReserveStock", (myProducts.ReserveStock == 0) ? DBNull.Value : (object)myProducts.ReserveStock));
            myParameterList.Add(new SqlParameter("@LowStockIndication", (myProducts.LowStockIndication == 0) ? DBNull.Value : (object)myProducts.LowStockIndication));
			myParameterList.Add(new SqlParameter("@PromoSalesQty", (myProducts.PromoSalesQty == 0) ? DBNull.Value : (object)myProducts.PromoSalesQty));
			myParameterList.Add(new SqlParameter("@IsNew", myProducts.IsNew));
			myParameterList.Add(new SqlParameter("@IsBestSales", myProducts.IsBestSales));
			myParameterList.Add(new SqlParameter("@IsSales", myProducts.IsSales));
			myParameterList.Add(new SqlParameter("@IsMiscellaneous", myProducts.IsMiscellaneous));
			myParameterList.Add(new SqlParameter("@ProductWarrenty", (myProducts.ProductWarrenty == 0) ? DBNull.Value : (object)myProducts.ProductWarrenty));
			myParameterList.Add(new SqlParameter("@SequenceNo", (myProducts.SequenceNo == 0) ? DBNull.Value : (object)myProducts.SequenceNo));

			// The creator column is filled from UserAccountID; with no account set it goes in as
			// NULL.
			myParameterList.Add(new SqlParameter("@CreatedBy", ((myProducts.UserAccountID != Guid.Empty) ? myProducts.UserAccountID : (object)DBNull.Value)));
			myParameterList.Add(new SqlParameter("@IsActive", myProducts.IsActive));
			// Carries the Add or Edit choice made at the top of this method, taken from whether
			// UniqueID was empty on entry.
			myParameterList.Add(new SqlParameter("@Mode", myProducts.Mode));
			myParameterList.Add(new SqlParameter("@HappyHourPrice", (myProducts.HappyHourPrice == 0) ? DBNull.Value : (object)myProducts.HappyHourPrice));
			// Last reference ID, with the same empty-to-NULL rule as the other IDs above.
			myParameterList.Add(new SqlParameter("@ShareInventoryID", ((myProducts.ShareInventoryID != Guid.Empty) ? myProducts.ShareInventoryID : (object)DBNull.Value)));
			return myParameterList;
		}
		#endregion
	}
}
