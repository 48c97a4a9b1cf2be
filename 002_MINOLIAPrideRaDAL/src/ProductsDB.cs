using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public class ProductsDB
    {
        #region [ Methods ]
        /// <summary>
        /// Returns one product with its category and measurement lists filled in. Either argument
        /// can be left empty to leave that filter out.
        /// </summary>
        public static Products GetItem(Guid productsID, string keyword)
        {
            Products myProducts = null;

            //Initialize Parameters
            List<SqlParameter> _params = new List<SqlParameter>();

            // An empty Guid or an empty or null keyword is sent as SQL NULL, which is how an
            // unused filter is passed to spGetProducts. The same mapping is used by every lookup
            // method here.
            _params.Add(new SqlParameter("@ProductsID", productsID != Guid.Empty ? productsID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            //Retrieve List
            myProducts = SQLHelper.RetrieveObject<Products>("spGetProducts", _params);

            // Each loaded product gets its category and measurement lists from two further queries
            // keyed on its UniqueID.
            myProducts.ProductsXCategoryList = ProductsXCategoryDB.GetList(Guid.Empty, myProducts.UniqueID, Guid.Empty);
            myProducts.ProductMeasurementList = ProductsXMeasurementsDB.GetList(Guid.Empty, myProducts.UniqueID);

            return myProducts;
        }
        /// <summary>
        /// Returns all products matching the filters, each with its category and measurement lists
        /// filled in.
        /// </summary>
        public static List<Products> GetList(Guid productsID, string keyword)
        {
            List<Products> myProducts = null;

            //Initialize Parameters
            List<SqlParameter> _params = new List<SqlParameter>();

            _params.Add(new SqlParameter("@ProductsID", productsID != Guid.Empty ? productsID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            //Retrieve List
            myProducts = SQLHelper.RetrieveList<Products>("spGetProducts", _params);

            // Every product costs two extra queries, so a result of 50 products makes 1 + 2 × 50 =
            // 101 database calls.
            foreach (Products p in myProducts)
            {
                p.ProductsXCategoryList = ProductsXCategoryDB.GetList(Guid.Empty, p.UniqueID, Guid.Empty);
                p.ProductMeasurementList = ProductsXMeasurementsDB.GetList(Guid.Empty, p.UniqueID);
            }

            return myProducts;
        }
        /// <summary>
        /// Returns the raw rows of spGetProducts only; unlike GetItem and GetList, the category and
        /// measurement lists are not loaded.
        /// </summary>
        public static DataTable GetDataTable(Guid productsID, string keyword)
        {
            //Initialize Parameters
            List<SqlParameter> _params = new List<SqlParameter>();

            _params.Add(new SqlParameter("@ProductsID", productsID != Guid.Empty ? productsID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            //Retrieve List
            return SQLHelper.ExecuteDataTable("spGetProducts", _params);
        }
        /// <summary>
        /// Returns every result set of spGetProducts as a DataSet; child lists are not loaded here
        /// either.
        /// </summary>
        public static DataSet GetDataSet(Guid productsID, string keyword)
        {
            //Initialize Parameters
            List<SqlParameter> _params = new List<SqlParameter>();

            _params.Add(new SqlParameter("@ProductsID", productsID != Guid.Empty ? productsID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            //Retrieve List
            return SQLHelper.ExecuteDataSet("spGetProducts", _params);
        }
        /// <summary>
        /// Inserts a product when its UniqueID is Guid.Empty and updates it otherwise. A new ID is
        /// generated for the caller in the insert case.
        /// </summary>
        public static void Save(Products myProducts)
        {
            // Mode must be worked out before UniqueID is filled in below; if the two lines were
            // swapped, a new product would already have an ID and would always be sent as an edit.
            myProducts.Mode = myProducts.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.edit : GlobalConfigurations.Mode.add;
            // This writes back into the caller's object, so after the call the caller holds the ID
            // the row was saved under. Mode and, on add, IsActive are also changed on that object.
            myProducts.UniqueID = myProducts.UniqueID != Guid.Empty ? myProducts.UniqueID : Guid.NewGuid();
            if (myProducts.Mode == GlobalConfigurations.Mode.add)
            {
                // Only new products are forced active; an edit sends whatever IsActive the caller
                // set, so an edit can deactivate a product.
                myProducts.IsActive = true;
            }
            //set params
            List<SqlParameter> _params = new List<SqlParameter>();

            _params.Add(new SqlParameter("@ProductsID", myProducts.UniqueID));
            _params.Add(new SqlParameter("@ProductCategoryID", myProducts.ProductCategoryID != Guid.Empty ? myProducts.ProductCategoryID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductBrandID", myProducts.ProductBrandID != Guid.Empty ? myProducts.ProductBrandID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductColorID", myProducts.ProductColorID != Guid.Empty ? myProducts.ProductColorID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductMeasurementID", myProducts.ProductMeasurementID != Guid.Empty ? myProducts.ProductMeasurementID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductName", !string.IsNullOrEmpty(myProducts.ProductName) ? myProducts.ProductName : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductDescriptions", !string.IsNullOrEmpty(myProducts.ProductDescriptions) ? myProducts.ProductDescriptions : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductDescriptionsForQuote", !string.IsNullOrEmpty(myProducts.ProductDescriptionsForQuote) ? myProducts.ProductDescriptionsForQuote : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductCode", !string.IsNullOrEmpty(myProducts.ProductCode) ? myProducts.ProductCode : (object)DBNull.Value));
            _params.Add(new SqlParameter("@AdditionalInfo", !string.IsNullOrEmpty(myProducts.AdditionalInfo) ? myProducts.AdditionalInfo : (object)DBNull.Value));
            // Numeric fields equal to 0 are sent as NULL from here on, so a real zero (for example
            // ActualStock = 0) and an unset value reach the procedure the same way.
            _params.Add(new SqlParameter("@ProductHeight", myProducts.ProductHeight == 0 ? DBNull.Value : (object)myProducts.ProductHeight));
            _params.Add(new SqlParameter("@ProductDepth", myProducts.ProductDepth == 0 ? DBNull.Value : (object)myProducts.ProductDepth));
            _params.Add(new SqlParameter("@ProductWidth", myProducts.ProductWidth == 0 ? DBNull.Value : (object)myProducts.ProductWidth));
            _params.Add(new SqlParameter("@ProductWeight", myProducts.ProductWeight == 0 ? DBNull.Value : (object)myProducts.ProductWeight));
            _params.Add(new SqlParameter("@UnitPrice", myProducts.UnitPrice == 0 ? DBNull.Value : (object)myProducts.UnitPrice));
            // Boolean flags are always sent as their value, never as NULL, because false is a
            // meaningful setting.
            _params.Add(new SqlParameter("@ShowProductPrice", (object)myProducts.ShowProductPrice));
            _params.Add(new SqlParameter("@Image1", !string.IsNullOrEmpty(myProducts.Image1) ? myProducts.Image1 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image2", !string.IsNullOrEmpty(myProducts.Image2) ? myProducts.Image2 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image3", !string.IsNullOrEmpty(myProducts.Image3) ? myProducts.Image3 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image4", !string.IsNullOrEmpty(myProducts.Image4) ? myProducts.Image4 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image5", !string.IsNullOrEmpty(myProducts.Image5) ? myProducts.Image5 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@URLFor3DView", !string.IsNullOrEmpty(myProducts.URLFor3DView) ? myProducts.URLFor3DView : (object)DBNull.Value));
            _params.Add(new SqlParameter("@DesignerInfo", !string.IsNullOrEmpty(myProducts.DesignerInfo) ? myProducts.DesignerInfo : (object)DBNull.Value));
            _params.Add(new SqlParameter("@EarliestAvailableDays", myProducts.EarliestAvailableDays == 0 ? DBNull.Value : (object)myProducts.EarliestAvailableDays));
            _params.Add(new SqlParameter("@ActualStock", myProducts.ActualStock == 0 ? DBNull.Value : (object)myProducts.ActualStock));
            _params.Add(new SqlParameter("@ReserveStock", myProducts.ReserveStock == 0 ? DBNull.Value : (object)myProducts.ReserveStock));
            _params.Add(new SqlParameter("@LowStockIndication", myProducts.LowStockIndication == 0 ? DBNull.Value : (object)myProducts.LowStockIndication));
            _params.Add(new SqlParameter("@PromoSalesQty", myProducts.PromoSalesQty == 0 ? DBNull.Value : (object)myProducts.PromoSalesQty));
            _params.Add(new SqlParameter("@IsNew", (object)myProducts.IsNew));
            _params.Add(new SqlParameter("@IsBestSales", (object)myProducts.IsBestSales));
            _params.Add(new SqlParameter("@IsSales", (object)myProducts.IsSales));
            _params.Add(new SqlParameter("@IsMiscellaneous", (object)myProducts.IsMiscellaneous));
            _params.Add(new SqlParameter("@ProductWarrenty", myProducts.ProductWarrenty == 0 ? DBNull.Value : (object)myProducts.ProductWarrenty));
            _params.Add(new SqlParameter("@SequenceNo", myProducts.SequenceNo == 0 ? DBNull.Value : (object)myProducts.SequenceNo));
            _params.Add(new SqlParameter("@CreatedBy", myProducts.UserAccountID != Guid.Empty ? myProducts.UserAccountID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@IsActive", (object)myProducts.IsActive));
            // The mode enum is passed boxed, so the procedure receives its underlying value rather
            // than its name.
            _params.Add(new SqlParameter("@Mode", (object)myProducts.Mode));
            _params.Add(new SqlParameter("@HappyHourPrice", myProducts.HappyHourPrice == 0 ? DBNull.Value : (object)myProducts.HappyHourPrice));
            // Guid fields follow the same rule as the IDs above: Guid.Empty is sent as NULL.
            _params.Add(new SqlParameter("@ShareInventoryID", myProducts.ShareInventoryID != Guid.Empty ? (object)myProducts.ShareInventoryID : System.DBNull.Value));

            // The add-or-update choice is left to the procedure, which gets both @ProductsID and
            // @Mode.
            SQLHelper.ExecuteQuery("spAddOrUpdateProducts", _params);
        }
        /// <summary>
        /// Saves to the offline database with exactly the rules of Save; a change to one parameter
        /// list has to be repeated in the other.
        /// </summary>
        public static void SaveLocal(Products myProducts)
        {
            // Same order as in Save: Mode is decided from the incoming ID before a new ID is
            // generated.
            myProducts.Mode = myProducts.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.edit : GlobalConfigurations.Mode.add;
            myProducts.UniqueID = myProducts.UniqueID != Guid.Empty ? myProducts.UniqueID : Guid.NewGuid();
            if (myProducts.Mode == GlobalConfigurations.Mode.add)
            {
                myProducts.IsActive = true;
            }
            //set params
            List<SqlParameter> _params = new List<SqlParameter>();

            _params.Add(new SqlParameter("@ProductsID", myProducts.UniqueID));
            _params.Add(new SqlParameter("@ProductCategoryID", myProducts.ProductCategoryID != Guid.Empty ? myProducts.ProductCategoryID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductBrandID", myProducts.ProductBrandID != Guid.Empty ? myProducts.ProductBrandID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductColorID", myProducts.ProductColorID != Guid.Empty ? myProducts.ProductColorID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductMeasurementID", myProducts.ProductMeasurementID != Guid.Empty ? myProducts.ProductMeasurementID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductName", !string.IsNullOrEmpty(myProducts.ProductName) ? myProducts.ProductName : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductDescriptions", !string.IsNullOrEmpty(myProducts.ProductDescriptions) ? myProducts.ProductDescriptions : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductDescriptionsForQuote", !string.IsNullOrEmpty(myProducts.ProductDescriptionsForQuote) ? myProducts.ProductDescriptionsForQuote : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductCode", !string.IsNullOrEmpty(myProducts.ProductCode) ? myProducts.ProductCode : (object)DBNull.Value));
            _params.Add(new SqlParameter("@AdditionalInfo", !string.IsNullOrEmpty(myProducts.AdditionalInfo) ? myProducts.AdditionalInfo : (object)DBNull.Value));
            _params.Add(new SqlParameter("@ProductHeight", myProducts.ProductHeight == 0 ? DBNull.Value : (object)myProducts.ProductHeight));
            _params.Add(new SqlParameter("@ProductDepth", myProducts.ProductDepth == 0 ? DBNull.Value : (object)myProducts.ProductDepth));
            _params.Add(new SqlParameter("@ProductWidth", myProducts.ProductWidth == 0 ? DBNull.Value : (object)myProducts.ProductWidth));
            _params.Add(new SqlParameter("@ProductWeight", myProducts.ProductWeight == 0 ? DBNull.Value : (object)myProducts.ProductWeight));
            _params.Add(new SqlParameter("@UnitPrice", myProducts.UnitPrice == 0 ? DBNull.Value : (object)myProducts.UnitPrice));
            _params.Add(new SqlParameter("@ShowProductPrice", (object)myProducts.ShowProductPrice));
            _params.Add(new SqlParameter("@Image1", !string.IsNullOrEmpty(myProducts.Image1) ? myProducts.Image1 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image2", !string.IsNullOrEmpty(myProducts.Image2) ? myProducts.Image2 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image3", !string.IsNullOrEmpty(myProducts.Image3) ? myProducts.Image3 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image4", !string.IsNullOrEmpty(myProducts.Image4) ? myProducts.Image4 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@Image5", !string.IsNullOrEmpty(myProducts.Image5) ? myProducts.Image5 : (object)DBNull.Value));
            _params.Add(new SqlParameter("@URLFor3DView", !string.IsNullOrEmpty(myProducts.URLFor3DView) ? myProducts.URLFor3DView : (object)DBNull.Value));
            _params.Add(new SqlParameter("@DesignerInfo", !string.IsNullOrEmpty(myProducts.DesignerInfo) ? myProducts.DesignerInfo : (object)DBNull.Value));
            _params.Add(new SqlParameter("@EarliestAvailableDays", myProducts.EarliestAvailableDays == 0 ? DBNull.Value : (object)myProducts.EarliestAvailableDays));
            _params.Add(new SqlParameter("@ActualStock", myProducts.ActualStock == 0 ? DBNull.Value : (object)myProducts.ActualStock));
            _params.Add(new SqlParameter("@ReserveStock", myProducts.ReserveStock == 0 ? DBNull.Value : (object)myProducts.ReserveStock));
            _params.Add(new SqlParameter("@LowStockIndication", myProducts.LowStockIndication == 0 ? DBNull.Value : (object)myProducts.LowStockIndication));
            _params.Add(new SqlParameter("@PromoSalesQty", myProducts.PromoSalesQty == 0 ? DBNull.Value : (object)myProducts.PromoSalesQty));
            _params.Add(new SqlParameter("@IsNew", (object)myProducts.IsNew));
            _params.Add(new SqlParameter("@IsBestSales", (object)myProducts.IsBestSales));
            _params.Add(new SqlParameter("@IsSales", (object)myProducts.IsSales));
            _params.Add(new SqlParameter("@IsMiscellaneous", (object)myProducts.IsMiscellaneous));
            _params.Add(new SqlParameter("@ProductWarrenty", myProducts.ProductWarrenty == 0 ? DBNull.Value : (object)myProducts.ProductWarrenty));
            _params.Add(new SqlParameter("@SequenceNo", myProducts.SequenceNo == 0 ? DBNull.Value : (object)myProducts.SequenceNo));
            _params.Add(new SqlParameter("@CreatedBy", myProducts.UserAccountID != Guid.Empty ? myProducts.UserAccountID : (object)DBNull.Value));
            _params.Add(new SqlParameter("@IsActive", (object)myProducts.IsActive));
            _params.Add(new SqlParameter("@Mode", (object)myProducts.Mode));
            _params.Add(new SqlParameter("@HappyHourPrice", myProducts.HappyHourPrice == 0 ? DBNull.Value : (object)myProducts.HappyHourPrice));
            _params.Add(new SqlParameter("@ShareInventoryID", myProducts.ShareInventoryID != Guid.Empty ? (object)myProducts.ShareInventoryID : System.DBNull.Value));

            // Same procedure name and parameter set as Save, but run through the offline execution
            // path, so both databases are expected to accept an identical parameter list.
            SQLHelper.ExecuteOfflineQuery("spAddOrUpdateProducts", _params);
        }
        /// <summary>
        /// Removes every row from Products with no filter. It returns true when the statement ran
        /// and false when any exception was thrown; the exception itself is not passed on.
        /// </summary>
        public static bool Delete()
        {
            try
            {
                string deleteCommand = string.Empty;
                // A fixed statement with no parameters, run as plain text rather than through a
                // stored procedure.
                deleteCommand = @"DELETE FROM Products";

                SQLHelper.ExecuteQueryStatement(deleteCommand.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
