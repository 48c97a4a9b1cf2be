/*
 * Reads and writes newsletter rows through two stored procedures, handing the procedure name and a
 * parameter list to SQLHelper. The four read methods build the same two optional filters. An empty
 * Guid and a null or empty keyword are each sent as DBNull. The read methods differ only in what
 * they return: one entity, a list of entities, a DataTable or a DataSet. Save fills in the
 * entity's Mode and UniqueID before sending its fields, so after the call the caller can read the
 * new key off the same object.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{
    public class NewsLettersDB
    {
        #region Public Methods
        /// <summary>
        /// Passing Guid.Empty and a null keyword leaves both filters unset. The result is whatever
        /// SQLHelper.RetrieveObject maps from spGetNewsLetters.
        /// </summary>
        public static MINOLIA.PrideRa.Entities.NewsLetters GetItem(System.Guid newsLettersID, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            // Guid.Empty stands for no ID filter and is sent as DBNull, not as a Guid value.
            cmdParms.Add(new SqlParameter("@NewsLettersID", newsLettersID != System.Guid.Empty ? (object)newsLettersID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveObject<MINOLIA.PrideRa.Entities.NewsLetters>("spGetNewsLetters", cmdParms);
        }

        public static List<MINOLIA.PrideRa.Entities.NewsLetters> GetList(System.Guid newsLettersID, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@NewsLettersID", newsLettersID != System.Guid.Empty ? (object)newsLettersID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveList<MINOLIA.PrideRa.Entities.NewsLetters>("spGetNewsLetters", cmdParms);
        }

        public static DataTable GetDataTable(System.Guid newsLettersID, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@NewsLettersID", newsLettersID != System.Guid.Empty ? (object)newsLettersID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetNewsLetters", cmdParms);
        }

        public static DataSet GetDataSet(System.Guid newsLettersID, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@NewsLettersID", newsLettersID != System.Guid.Empty ? (object)newsLettersID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetNewsLetters", cmdParms);
        }

        /// <summary>
        /// Changes the passed entity itself. An empty UniqueID marks an insert, so Mode becomes Add
        /// and a fresh Guid is assigned. A non-empty UniqueID marks an edit and is kept.
        /// </summary>
        public static void Save(MINOLIA.PrideRa.Entities.NewsLetters myNewsLetter)
        {
            // Mode is set first because the next statement replaces an empty UniqueID. After that,
            // the Add case could no longer be detected.
            myNewsLetter.Mode = myNewsLetter.UniqueID == System.Guid.Empty ? MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add : MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Edit;
            myNewsLetter.UniqueID = myNewsLetter.UniqueID == System.Guid.Empty ? System.Guid.NewGuid() : myNewsLetter.UniqueID;

            if (myNewsLetter.Mode == MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add)
            {
                // New newsletters start active. On Edit the caller's IsActive is sent unchanged,
                // so an edit can deactivate a row.
                myNewsLetter.IsActive = true;
            }

            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@NewsLettersID", myNewsLetter.UniqueID));
            cmdParms.Add(new SqlParameter("@EmailSubject", !string.IsNullOrEmpty(myNewsLetter.EmailSubject) ? (object)myNewsLetter.EmailSubject : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@EmailMessage", !string.IsNullOrEmpty(myNewsLetter.EmailMessage) ? (object)myNewsLetter.EmailMessage : System.DBNull.Value));
            // IsNewsLetterSent is a plain flag, passed as-is with no NULL mapping.
            cmdParms.Add(new SqlParameter("@IsNewsLetterSent", myNewsLetter.IsNewsLetterSent));
            // UserAccountID supplies @CreatedBy, and an empty one is sent as NULL.
            cmdParms.Add(new SqlParameter("@CreatedBy", myNewsLetter.UserAccountID != System.Guid.Empty ? (object)myNewsLetter.UserAccountID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@IsActive", myNewsLetter.IsActive));            

            // Insert and update share one procedure, and unlike the promo code save no @Mode
            // parameter is passed here.
            SQLHelper.ExecuteQuery("spAddOrUpdateNewsLetters", cmdParms);
        }
        #endregion Public Methods
    }
}
