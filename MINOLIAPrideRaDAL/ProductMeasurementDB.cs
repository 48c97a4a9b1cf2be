/*
 * Reads and saves product measurement records through two stored procedures, handing each call to
 * SQLHelper as a procedure name plus a list of SqlParameter values. The four readers send the same
 * two parameters to spGetProductMeasurement and differ only in the shape of the result: one
 * object, a typed list, a DataTable or a DataSet. Save decides between adding and editing from the
 * entity's UniqueID, fills in the ID and the active flag, and sends every field to
 * spAddOrUpdateProductMeasurement. Empty Guids, empty strings and a zero sequence number are sent
 * as database NULL rather than as their literal values.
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
    /// Holds no fields and every member is static, building a fresh parameter list on each call, so
    /// nothing is shared between calls and they can run in any order.
    /// </summary>
    public class ProductMeasurementDB
    {
        //Gets single item
        public static ProductMeasurement GetItem(Guid productMeasurementID, string keyword)
        {
            var param = new List<SqlParameter>();
            // Guid.Empty is sent as NULL, so a caller passing no ID hands the procedure NULL for
            // this parameter instead of a zero Guid; a null or empty keyword on the next line is
            // treated the same way.
            param.Add(new SqlParameter("@ProductMeasurementID", productMeasurementID == Guid.Empty ? (object) DBNull.Value : productMeasurementID));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object) DBNull.Value : keyword));
            return SQLHelper.RetrieveObject<ProductMeasurement>("spGetProductMeasurement", param);
        }
        
        //Gets List
        public static List<ProductMeasurement> GetList(Guid productMeasurementID, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductMeasurementID", productMeasurementID == Guid.Empty ? (object)DBNull.Value : productMeasurementID));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.RetrieveList<ProductMeasurement>("spGetProductMeasurement", param);
        }

        //Gets Data Table
        public static DataTable GetDataTable(Guid productMeasurementID, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductMeasurementID", productMeasurementID == Guid.Empty ? (object)DBNull.Value : productMeasurementID));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.ExecuteDataTable("spGetProductMeasurement", param);
        }

        //Gets Dataset
        public static DataSet GetDataSet(Guid productMeasurementID, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductMeasurementID", productMeasurementID == Guid.Empty ? (object)DBNull.Value : productMeasurementID));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.ExecuteDataSet("spGetProductMeasurement", param);
        }

        //Save Single Record
        public static void Save(ProductMeasurement myProductMeasurement)
        {
            // An empty UniqueID marks a new record: for example, an entity arriving with
            // Guid.Empty gets Mode Add, a newly generated ID on the next line, and IsActive set to
            // true below.
            myProductMeasurement.Mode = myProductMeasurement.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
            myProductMeasurement.UniqueID = myProductMeasurement.UniqueID == Guid.Empty ? Guid.NewGuid() : myProductMeasurement.UniqueID;

            if (myProductMeasurement.Mode == GlobalConfigurations.Mode.Add)
            {
                // Only new records are forced active; on Edit the entity's own IsActive value is
                // sent unchanged.
                myProductMeasurement.IsActive = true;
            }
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@ProductMeasurementID", myProductMeasurement.UniqueID));
            param.Add(new SqlParameter("@MeasurementName", string.IsNullOrEmpty(myProductMeasurement.MeasurementName) ? (object) DBNull.Value : myProductMeasurement.MeasurementName));
            // A SequenceNo of 0 is sent as NULL, so zero cannot be stored as a literal sequence
            // number through this method.
            param.Add(new SqlParameter("@SequenceNo", myProductMeasurement.SequenceNo == 0 ? (object) DBNull.Value : myProductMeasurement.SequenceNo));
            param.Add(new SqlParameter("@CreatedBy", myProductMeasurement.UserAccountID == Guid.Empty ? (object) DBNull.Value : myProductMeasurement.UserAccountID));
            param.Add(new SqlParameter("@IsActive", myProductMeasurement.IsActive));
            param.Add(new SqlParameter("@Mode", myProductMeasurement.Mode));
            SQLHelper.ExecuteQuery("spAddOrUpdateProductMeasurement", param);
        }
    }
}
