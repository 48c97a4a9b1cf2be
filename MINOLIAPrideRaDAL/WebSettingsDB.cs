/*
 * Reads and saves web settings records through the SQLHelper utility, using stored procedures with
 * SqlParameter lists. Every read method sends the same procedure and the same single @SettingsID
 * parameter, and they differ only in the shape of the result: one mapped entity, a list of
 * entities, a DataTable or a DataSet. Save first updates the passed entity itself, setting its
 * mode, ID and possibly its active flag, and only then builds the parameter list and runs the
 * add-or-update procedure. The class is static and holds no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using MINOLIA.PrideRa.Utilities;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class WebSettingsDB
    {
        #region Get Methods
        /// <summary>
        /// Returns one WebSettings object mapped by SQLHelper.RetrieveObject from the result of
        /// spGetSettings.
        /// </summary>
        public static WebSettings GetItem(Guid settingsID)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>();
            // Guid.Empty is sent as database NULL rather than as the all-zero GUID, so callers
            // have no way to ask for that literal ID.
            lstParameters.Add(new SqlParameter("@SettingsID", (settingsID != Guid.Empty) ? settingsID : (System.Object)DBNull.Value));
            return SQLHelper.RetrieveObject<WebSettings>("spGetSettings", lstParameters);
        }
        /// <summary>
        /// Same procedure and parameter as GetItem, but SQLHelper.RetrieveList maps every returned
        /// row into the list.
        /// </summary>
        public static List<WebSettings> GetList(Guid settingsID)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>();
            lstParameters.Add(new SqlParameter("@SettingsID", (settingsID != Guid.Empty) ? settingsID : (System.Object)DBNull.Value));
            return SQLHelper.RetrieveList<WebSettings>("spGetSettings", lstParameters);
        }

        /// <summary>
        /// Returns the raw rows as a DataTable, for callers that bind data without the entity type.
        /// </summary>
        public static DataTable GetDataTable(Guid settingsID)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>();
            lstParameters.Add(new SqlParameter("@SettingsID", (settingsID != Guid.Empty) ? settingsID : (System.Object)DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetSettings", lstParameters);
        }

        /// <summary>
        /// Returns a DataSet, which can hold every result set the procedure produces.
        /// </summary>
        public static DataSet GetDataSet(Guid settingsID)
        {
            List<SqlParameter> lstParameters = new List<SqlParameter>();
            lstParameters.Add(new SqlParameter("@SettingsID", (settingsID != Guid.Empty) ? settingsID : (System.Object)DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetSettings", lstParameters);
        }
        #endregion


        #region Save Methods
        public static void Save(WebSettings myWebSettings)
        {
            // Mode must be decided before UniqueID is filled in on the next line; if the two were
            // swapped, a new record would already have a GUID and would be marked Edit.
            myWebSettings.Mode = (myWebSettings.UniqueID != Guid.Empty) ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            myWebSettings.UniqueID = (myWebSettings.UniqueID != Guid.Empty) ? myWebSettings.UniqueID : Guid.NewGuid();
            // IsActive is forced to true only for new records; on Edit the caller's value is sent
            // unchanged.
            if (myWebSettings.Mode == GlobalConfigurations.Mode.Add)
                myWebSettings.IsActive = true;

            List<SqlParameter> lstParameters = new List<SqlParameter>();
            lstParameters.Add(new SqlParameter("@SettingsID", myWebSettings.UniqueID));
            // Both null and empty strings become DBNull, so an empty string is never stored as
            // such.
            lstParameters.Add(new SqlParameter("@SMTPserver", (!string.IsNullOrEmpty(myWebSettings.SMTPserver)) ? myWebSettings.SMTPserver : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@SMTPUserName", (!string.IsNullOrEmpty(myWebSettings.SMTPUserName)) ? myWebSettings.SMTPUserName : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@SMTPpassword", (!string.IsNullOrEmpty(myWebSettings.SMTPpassword)) ? myWebSettings.SMTPpassword : (object)DBNull.Value));
            // A port of 0 is sent as NULL, while any other value such as 587 passes through as is.
            lstParameters.Add(new SqlParameter("@SMTPPort", (myWebSettings.SMTPPort == 0) ? (object)DBNull.Value : myWebSettings.SMTPPort));
            lstParameters.Add(new SqlParameter("@ContactEmailAddress", (!string.IsNullOrEmpty(myWebSettings.ContactEmailAddress)) ? myWebSettings.ContactEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@SalesEmailAddress", (!string.IsNullOrEmpty(myWebSettings.SalesEmailAddress)) ? myWebSettings.SalesEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@FromEmailAddress", (!string.IsNullOrEmpty(myWebSettings.FromEmailAddress)) ? myWebSettings.FromEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@ToEmailAddress", (!string.IsNullOrEmpty(myWebSettings.ToEmailAddress)) ? myWebSettings.ToEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@CCEmailAddress", (!string.IsNullOrEmpty(myWebSettings.CCEmailAddress)) ? myWebSettings.CCEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@BCCEmailAddress", (!string.IsNullOrEmpty(myWebSettings.BCCEmailAddress)) ? myWebSettings.BCCEmailAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@CompanyAddress", (!string.IsNullOrEmpty(myWebSettings.CompanyAddress)) ? myWebSettings.CompanyAddress : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@CompanyFullName", (!string.IsNullOrEmpty(myWebSettings.CompanyFullName)) ? myWebSettings.CompanyFullName : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@CompanyShortName", (!string.IsNullOrEmpty(myWebSettings.CompanyShortName)) ? myWebSettings.CompanyShortName : (object)DBNull.Value));
            lstParameters.Add(new SqlParameter("@IsActive", myWebSettings.IsActive));
            
            // Nothing is returned, but the changes to Mode, UniqueID and IsActive stay on the
            // caller's object, so a new record's generated ID can be read from it afterwards.
            SQLHelper.ExecuteQuery("spAddOrUpdateWebSettings", lstParameters);
        }
        #endregion
    }
}
