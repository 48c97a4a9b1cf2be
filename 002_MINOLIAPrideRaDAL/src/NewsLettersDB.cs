using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for newsletters through spGetNewsLetters and spAddOrUpdateNewsLetters.
    /// Guid.Empty and null or empty strings are passed as DBNull so the procedure can skip that
    /// filter.
    /// </summary>
    public class NewsLettersDB
    {
        /// <summary>
        /// Looks up a newsletter by ID, by keyword, or by both. If both are empty, which row comes
        /// back depends on the procedure.
        /// </summary>
        public static NewsLetters GetItem(Guid newsLettersID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@NewsLettersID", newsLettersID != Guid.Empty ? newsLettersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return SQLHelper.RetrieveObject<NewsLetters>("spGetNewsLetters",myParams);
        }
        /// <summary>
        /// Returns every newsletter matching the optional ID and keyword filters.
        /// </summary>
        public static List<NewsLetters> GetList(Guid newsLettersID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@NewsLettersID", newsLettersID != Guid.Empty ? newsLettersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return SQLHelper.RetrieveList<NewsLetters>("spGetNewsLetters", myParams);
        }
        public static DataTable GetDataTable(Guid newsLettersID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@NewsLettersID", newsLettersID != Guid.Empty ? newsLettersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetNewsLetters", myParams);
        }
        public static DataSet GetDataSet(Guid newsLettersID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@NewsLettersID", newsLettersID != Guid.Empty ? newsLettersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetNewsLetters", myParams);
        }
        /// <summary>
        /// Inserts when UniqueID is Guid.Empty and updates otherwise. Mode is taken before a new
        /// Guid is assigned, so a new record is still seen as an insert.
        /// </summary>
        public static void Save(NewsLetters myNewsLetter)
        {
            myNewsLetter.Mode = myNewsLetter.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Update : GlobalConfigurations.Mode.Insert;
            myNewsLetter.UniqueID = myNewsLetter.UniqueID != Guid.Empty ? myNewsLetter.UniqueID : Guid.NewGuid();
            if (myNewsLetter.Mode == GlobalConfigurations.Mode.Insert)
            {
                // New newsletters are always active. On update, the caller's IsActive value is
                // kept.
                myNewsLetter.IsActive = true;
            }
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@NewsLettersID", myNewsLetter.UniqueID));
            myParams.Add(new SqlParameter("@EmailSubject", !string.IsNullOrEmpty(myNewsLetter.EmailSubject) ? myNewsLetter.EmailSubject : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@EmailMessage", !string.IsNullOrEmpty(myNewsLetter.EmailMessage) ? myNewsLetter.EmailMessage : (object)DBNull.Value));
            // IsNewsLetterSent is sent as given on both insert and update. It is never turned into
            // NULL the way the empty strings are.
            myParams.Add(new SqlParameter("@IsNewsLetterSent", myNewsLetter.IsNewsLetterSent));
            myParams.Add(new SqlParameter("@CreatedBy", myNewsLetter.UserAccountID != Guid.Empty ? myNewsLetter.UserAccountID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@IsActive", myNewsLetter.IsActive));
            SQLHelper.ExecuteQuery("spAddOrUpdateNewsLetters", myParams);
        }
    }
}
