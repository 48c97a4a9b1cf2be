#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

#endregion

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// A helper class which is used to load, save and delete taxes
    /// and the taxes applied to orders within the PrideRa application.
    /// </summary>
    public class TaxDB
    {
        #region GETMember

        /// <summary>
        /// This method is used to get an instance of Tax datatype.
        ///, the corresponding record in the underlying Data Storage will be returned if it exists.
        /// </summary>
        /// <param name="TaxID">the TaxID of the <see cref="Tax"/>which needs to be loaded</param>
        /// <returns>a <see cref="Tax"/> item.</returns>
        public static Tax GetItem(Guid TaxID, string keyword)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            parameterList.Add(new SqlParameter("@TaxID", TaxID == Guid.Empty ? DBNull.Value : (object)TaxID));
            parameterList.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? DBNull.Value : (object)keyword));
            return SQLHelper.RetrieveObject<Tax>("spGetTaxes", parameterList);
        }

        /// <summary>
        /// This method is used to Get List of Tax based on search filter.
        /// </summary>
        /// <param name="TaxID">the TaxID of the <see cref="Tax"/>which needs to be loaded</param>
        /// <param name="keyword">the keyword of the <see cref="Tax"/>which needs to be loaded</param>
        /// <returns>a list of <see cref="Tax"/> items.</returns>
        public static List<Tax> GetList(Guid TaxID, string keyword)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            parameterList.Add(new SqlParameter("@TaxID", TaxID == Guid.Empty ? DBNull.Value : (object)TaxID));
            parameterList.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? DBNull.Value : (object)keyword));
            return SQLHelper.RetrieveList<Tax>("spGetTaxes", parameterList);
        }
        #endregion

        #region SAVEMember
        /// <summary>
        /// This method Save the Tax
        /// </summary>
        /// <param name="TaxItem">Tax object which need to be saved.</param>
        public static void Save(Tax TaxItem)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();

            if (TaxItem.TaxID == Guid.Empty)
            {
                TaxItem.TaxID = Guid.NewGuid();
                TaxItem.IsActive = true;
            }
            parameterList.Add(new SqlParameter("@TaxID", TaxItem.TaxID));
            parameterList.Add(new SqlParameter("@TaxName", (TaxItem.TaxName == null || string.IsNullOrEmpty(TaxItem.TaxName)) ? DBNull.Value : (object)TaxItem.TaxName));
            parameterList.Add(new SqlParameter("@TaxDescription", (TaxItem.TaxDescription == null || string.IsNullOrEmpty(TaxItem.TaxDescription)) ? DBNull.Value : (object)TaxItem.TaxDescription));
            parameterList.Add(new SqlParameter("@TaxType", (TaxItem.TaxType == null || string.IsNullOrEmpty(TaxItem.TaxType)) ? DBNull.Value : (object)TaxItem.TaxType));
            parameterList.Add(new SqlParameter("@TaxValue", TaxItem.TaxValue == decimal.MinValue ? DBNull.Value : (object)TaxItem.TaxValue));
            parameterList.Add(new SqlParameter("@CreatedBy", TaxItem.CreatedBy == Guid.Empty ? DBNull.Value : (object)TaxItem.CreatedBy));
            parameterList.Add(new SqlParameter("@IsActive", TaxItem.IsActive));
            parameterList.Add(new SqlParameter("@ApplyTaxAsDefault", TaxItem.ApplyTaxAsDefault));
            SQLHelper.ExecuteQuery("spAddOrUpdateTax", parameterList);
        }
        #endregion

        #region DeleteMember

        /// <summary>
        /// Deletes the Tax object from the system.
        /// </summary>
        /// <param name="TaxID">ID of the Tax which need to be Deleted.</param>
        public static void Delete(Guid TaxID)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            parameterList.Add(new SqlParameter("@TaxID", TaxID == Guid.Empty ? DBNull.Value : (object)TaxID));
            SQLHelper.ExecuteQuery("spRemoveTax", parameterList);
        }
        #endregion

        #region TaxOrderMember

        /// <summary>
        /// Save or update the OrderTaxing for the order.
        /// </summary>
        /// <param name="OrderTaxing">List of OrdersTax object</param>
        /// <param name="OrderID">Order ID</param>
        public static void SaveOrderTaxation(List<OrdersTax> OrderTaxing, Guid OrderID)
        {
            List<SqlParameter> parameterList;

            foreach (OrdersTax taxing in OrderTaxing)
            {
                parameterList = new List<SqlParameter>();
                parameterList.Add(new SqlParameter("@TaxID", taxing.TaxID == Guid.Empty ? DBNull.Value : (object)taxing.TaxID));
                parameterList.Add(new SqlParameter("@OrdersID", OrderID == Guid.Empty ? DBNull.Value : (object)OrderID));
                parameterList.Add(new SqlParameter("@TaxName", (taxing.TaxName == null || taxing.TaxName == string.Empty) ? DBNull.Value : (object)taxing.TaxName));
                parameterList.Add(new SqlParameter("@TaxType", (taxing.TaxType == null || taxing.TaxType == string.Empty) ? DBNull.Value : (object)taxing.TaxType));
                parameterList.Add(new SqlParameter("@TaxValue", taxing.TaxValue == decimal.MinValue ? DBNull.Value : (object)taxing.TaxValue));
                parameterList.Add(new SqlParameter("@TaxAmount", taxing.TaxAmount == decimal.MinValue ? DBNull.Value : (object)taxing.TaxAmount));
                SQLHelper.ExecuteQuery("spAddOrUpdateOrderTaxing", parameterList);
            }

        }

        /// <summary>
        /// get tax of the order
        /// </summary>
        /// <param name="OrderID">order ID</param>
        /// <returns>List of the taxes</returns>
        public static List<OrdersTax> GetOrderTaxing(Guid OrderID)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            parameterList.Add(new SqlParameter("@OrderID", OrderID == Guid.Empty ? DBNull.Value : (object)OrderID));
            return SQLHelper.RetrieveList<OrdersTax>("spGetOrderTaxing", parameterList);
        }
        #endregion 

    }
}
