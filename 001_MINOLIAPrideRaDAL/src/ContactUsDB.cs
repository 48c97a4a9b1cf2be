#region UsingDirectives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
//MY DEPENDENCIES
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
#endregion UsingDirectives

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Static data-access wrapper for contact-form messages. All reads use spGetContactUs with the
    /// same two filters, and saving goes through spAddOrUpdateContactUs.
    /// </summary>
    public class ContactUsDB
    {
        #region Utility Methods
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="contactUsID">The contact us ID.</param>
        /// <param name="keyword">The keyword.</param>
        public static ContactUs GetItem(Guid contactUsID,  string keyword)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            // An empty ID and a null or empty keyword are each sent as DBNull, so passing
            // Guid.Empty with no keyword asks the procedure with no filter at all.
            myParamList.Add(new SqlParameter("@ContactUsID", (contactUsID == Guid.Empty) ? (object)DBNull.Value : contactUsID));
            // An empty string is treated the same as null here, so a search for "" cannot be told
            // apart from no keyword search.
            myParamList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? (object)keyword : DBNull.Value));

            return (SQLHelper.RetrieveObject<ContactUs>("spGetContactUs", myParamList));
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="contactUsID">The contact us ID.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns></returns>
        public static List<ContactUs> GetList(Guid contactUsID,  string keyword)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@ContactUsID", (contactUsID == Guid.Empty) ? (object)DBNull.Value : contactUsID));
            myParamList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? (object)keyword : DBNull.Value));

            // Filters are built the same way as in GetItem, so any change to how the keyword is
            // passed must be copied to every getter.
            return (SQLHelper.RetrieveList<ContactUs>("spGetContactUs", myParamList));
        }

        /// <summary>
        /// Gets a dataset based on the parameters passed.
        /// </summary>
        /// <param name="contactUsID">The contact us ID.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns></returns>
        public static DataTable GetDataTable(Guid contactUsID,  string keyword)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@ContactUsID", (contactUsID == Guid.Empty) ? (object)DBNull.Value : contactUsID));
            myParamList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? (object)keyword : DBNull.Value));

            return (SQLHelper.ExecuteDataTable("spGetContactUs", myParamList));
        }

        /// <summary>
        /// Gets a dataset based on the parameters passed.
        /// </summary>
        /// <param name="contactUsID">The contact us ID.</param>
        /// <param name="keyword">The keyword.</param>
        /// <returns></returns>
        public static DataSet GetDataSet(Guid contactUsID,  string keyword)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@ContactUsID", (contactUsID == Guid.Empty) ? (object)DBNull.Value : contactUsID));
            myParamList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? (object)keyword : DBNull.Value));

            return (SQLHelper.ExecuteDataSet("spGetContactUs", myParamList));
        }

        /// <summary>
        /// Saves the specified contact us entry.
        /// </summary>
        /// <param name="myNewsLetter">The contact us entry.</param>
        public static void Save(ContactUs myNewsLetter)
        {
            // Mode is taken from whether UniqueID is still empty, so it has to be set before the
            // next line gives the record an ID.
            myNewsLetter.Mode = (myNewsLetter.UniqueID == Guid.Empty) ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Update;
            // New entries get their key from this code rather than from the database, and the
            // caller's object keeps that new ID once the method returns.
            myNewsLetter.UniqueID = (myNewsLetter.UniqueID == Guid.Empty) ? Guid.NewGuid() : myNewsLetter.UniqueID;

            // Only new entries are forced active; an update saves whatever IsActive value the
            // caller has set.
            if (myNewsLetter.Mode == GlobalConfigurations.Mode.Add)
                myNewsLetter.IsActive = true;

            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@ContactUsID", myNewsLetter.UniqueID));
            // Each text field turns null or empty into DBNull, so fields left blank on the form
            // are stored as null and never as empty strings.
            myParamList.Add(new SqlParameter("@Name", (!string.IsNullOrEmpty(myNewsLetter.Name)) ? (object)myNewsLetter.Name : DBNull.Value));
            myParamList.Add(new SqlParameter("@CAddress", (!string.IsNullOrEmpty(myNewsLetter.CAddress)) ? (object)myNewsLetter.CAddress : DBNull.Value));
            myParamList.Add(new SqlParameter("@CompanyName", (!string.IsNullOrEmpty(myNewsLetter.CompanyName)) ? (object)myNewsLetter.CompanyName : DBNull.Value));
            myParamList.Add(new SqlParameter("@City", (!string.IsNullOrEmpty(myNewsLetter.City)) ? (object)myNewsLetter.City : DBNull.Value));
            myParamList.Add(new SqlParameter("@PhoneNo", (!string.IsNullOrEmpty(myNewsLetter.PhoneNo)) ? (object)myNewsLetter.PhoneNo : DBNull.Value));
            myParamList.Add(new SqlParameter("@Country", (!string.IsNullOrEmpty(myNewsLetter.Country)) ? (object)myNewsLetter.Country : DBNull.Value));
            myParamList.Add(new SqlParameter("@Email", (!string.IsNullOrEmpty(myNewsLetter.Email)) ? (object)myNewsLetter.Email : DBNull.Value));
            myParamList.Add(new SqlParameter("@CSubject", (!string.IsNullOrEmpty(myNewsLetter.CSubject)) ? (object)myNewsLetter.CSubject : DBNull.Value));
            myParamList.Add(new SqlParameter("@CMessage", (!string.IsNullOrEmpty(myNewsLetter.CMessage)) ? (object)myNewsLetter.CMessage : DBNull.Value));
            // IsActive is sent as a plain bool and is never null, unlike the text fields above.
            myParamList.Add(new SqlParameter("@IsActive", myNewsLetter.IsActive));
            // No result is read back, so nothing here shows whether the insert or update touched
            // any row.
            SQLHelper.ExecuteQuery("spAddOrUpdateContactUs", myParamList);
        }

        #endregion Utility Methods
    }
}
