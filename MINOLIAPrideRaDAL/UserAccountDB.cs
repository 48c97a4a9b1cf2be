/*
 * Builds SqlParameter lists for the user-account stored procedures and hands them to SQLHelper,
 * which runs them and shapes the results. The five read methods send the same six filter
 * parameters to "spGetUserAccount". Each maps Guid.Empty, null or empty strings, and
 * DateTime.MinValue to DBNull, and they differ only in which SQLHelper call shapes the result: a
 * single object, a list, an offline list, a DataTable or a DataSet. Save and SaveLocal share
 * SetSqlParameterList, which changes the passed UserAccount before reading it: it picks Add or
 * Edit from UniqueID, assigns a new Guid and forces IsActive on add. Delete sends one ID to
 * "spRemoveUserAccount", while DeleteLocal runs an inline DELETE limited to rows whose
 * UserRoleType is 'User'.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

#endregion

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// A helper class which is used to perform user administration and managing
    /// of users within the PrideRa application.
    /// This class could be used to load, save and delete user accounts.
    /// </summary>
    public class UserAccountDB
    {
        #region GetMember
        /// <summary>
        /// This method is used to get a user account in the system.
        /// </summary>
        /// <returns>the matching <see cref="UserAccount"/></returns>
        public static UserAccount GetItem(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // A caller passes Guid.Empty to leave the ID unset, and it reaches the procedure as
            // DBNull rather than as a Guid value.
            parameterList.Add(new SqlParameter("@UserAccountID", userAccountID == Guid.Empty ? DBNull.Value : (object)userAccountID));
            // Null and "" are treated alike, so both become DBNull and the procedure cannot tell
            // them apart.
            parameterList.Add(new SqlParameter("@UserName", !string.IsNullOrEmpty(userName) ? (object)userName : DBNull.Value));
            parameterList.Add(new SqlParameter("@UPassword", !string.IsNullOrEmpty(password) ? (object)password : DBNull.Value));
            // DateTime.MinValue is what default(DateTime) holds, so passing default(DateTime) for
            // either date sends NULL for that bound.
            parameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            parameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            parameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // The parameter names and order match the other read methods, and only this final
            // SQLHelper call decides that a single UserAccount is returned.
            return SQLHelper.RetrieveObject<UserAccount>("spGetUserAccount", parameterList);
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Deletes the UserAccount object from the system.
        /// </summary>
        /// <param name="UserAccID">ID of the UserAccount which need to be Deleted.</param>
        public static void Delete(Guid UserAccID)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // No check is made here, so Guid.Empty is still sent, as DBNull, and how the procedure
            // handles a NULL ID decides what, if anything, is removed.
            parameterList.Add(new SqlParameter("@UserAccountID", UserAccID == Guid.Empty ? DBNull.Value : (object)UserAccID));
            SQLHelper.ExecuteQuery("spRemoveUserAccount", parameterList);
        }

        /// <summary>
        /// This method is used to Delete all the user accounts in the Local Database.
        /// </summary>
        /// <returns>This method is used to Delete all the user accounts in the Local Database.</returns>
        public static void DeleteLocal()
        {
            // This is an inline SQL statement rather than a stored procedure, and only rows whose
            // UserRoleType equals 'User' are deleted; accounts with any other role type stay in
            // the table.
            SQLHelper.ExecuteQueryStatement("DELETE FROM UserAccount Where UserRoleType='User'");
        }
        #endregion

        #region GetDataList
        /// <summary>
        /// This method is used to get all the user accounts in the system.
        /// </summary>
        /// <returns>a list of<see cref="UserAccount"/>containing all the users,
        ///  or <c>empty list</c> if there is none</returns>
        public static List<UserAccount> GetList(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // Same six filters with the same DBNull mapping as GetItem, so one set of arguments
            // gives matching results across the read methods.
            parameterList.Add(new SqlParameter("@UserAccountID", userAccountID == Guid.Empty ? DBNull.Value : (object)userAccountID));
            parameterList.Add(new SqlParameter("@UserName", !string.IsNullOrEmpty(userName) ? (object)userName : DBNull.Value));
            parameterList.Add(new SqlParameter("@UPassword", !string.IsNullOrEmpty(password) ? (object)password : DBNull.Value));
            parameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            parameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            parameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // RetrieveList maps the rows of "spGetUserAccount" into UserAccount objects instead of
            // taking a single one.
            return SQLHelper.RetrieveList<UserAccount>("spGetUserAccount", parameterList);
        }

        /// <summary>
        /// This method is used to get all the user accounts from Offline
        /// </summary>
        /// <returns>UserAccount List</returns>
        public static List<UserAccount> GetOfflineList(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // Same filters as GetList; only the SQLHelper call below differs.
            parameterList.Add(new SqlParameter("@UserAccountID", userAccountID == Guid.Empty ? DBNull.Value : (object)userAccountID));
            parameterList.Add(new SqlParameter("@UserName", !string.IsNullOrEmpty(userName) ? (object)userName : DBNull.Value));
            parameterList.Add(new SqlParameter("@UPassword", !string.IsNullOrEmpty(password) ? (object)password : DBNull.Value));
            parameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            parameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            parameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // Uses RetrieveOfflineList with the same procedure name, so the offline store needs a
            // procedure called "spGetUserAccount" taking these parameters.
            return SQLHelper.RetrieveOfflineList<UserAccount>("spGetUserAccount", parameterList);
        }

        #endregion

        #region ReportMember
        /// <summary>
        /// This method is used to get all the user accounts in the system.
        /// </summary>
        /// <returns>a <see cref="DataTable"/> containing the users</returns>
        public static DataTable GetDataTable(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // Same filter mapping as the list methods, for callers that want untyped rows for
            // reports.
            parameterList.Add(new SqlParameter("@UserAccountID", userAccountID == Guid.Empty ? DBNull.Value : (object)userAccountID));
            parameterList.Add(new SqlParameter("@UserName", !string.IsNullOrEmpty(userName) ? (object)userName : DBNull.Value));
            parameterList.Add(new SqlParameter("@UPassword", !string.IsNullOrEmpty(password) ? (object)password : DBNull.Value));
            parameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            parameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            parameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // ExecuteDataTable returns the raw rows of "spGetUserAccount" rather than UserAccount
            // objects.
            return SQLHelper.ExecuteDataTable("spGetUserAccount", parameterList);
        }

        /// <summary>
        /// This method is used to get all the user accounts in the system.
        /// </summary>
        /// <returns>a <see cref="DataSet"/> containing the users</returns>
        public static DataSet GetDataSet(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // Same filter mapping again, with the result wrapped as a DataSet.
            parameterList.Add(new SqlParameter("@UserAccountID", userAccountID == Guid.Empty ? DBNull.Value : (object)userAccountID));
            parameterList.Add(new SqlParameter("@UserName", !string.IsNullOrEmpty(userName) ? (object)userName : DBNull.Value));
            parameterList.Add(new SqlParameter("@UPassword", !string.IsNullOrEmpty(password) ? (object)password : DBNull.Value));
            parameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            parameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            parameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // ExecuteDataSet returns the raw result of "spGetUserAccount" as a DataSet rather than
            // UserAccount objects.
            return SQLHelper.ExecuteDataSet("spGetUserAccount", parameterList);
        }
        #endregion

        #region Save Member
        /// <summary>
        /// This method is used to Save or Update a UserAccount.
        /// </summary>
        public static void Save(UserAccount myUser)
        {
            // SetSqlParameterList runs before the query and changes myUser, so after Save the
            // caller's object already holds its new UniqueID, Mode and, for new accounts, IsActive
            // = true.
            SQLHelper.ExecuteQuery("spAddOrUpdateUserAccount", SetSqlParameterList(myUser));
        }

        /// <summary>
        /// Saves the account to the till's local database instead.
        /// </summary>
        public static void SaveLocal(UserAccount myUser)
        {
            // Builds the parameters the same way as Save but sends them through
            // ExecuteOfflineQuery, so SaveLocal also changes myUser before the query runs.
            SQLHelper.ExecuteOfflineQuery("spAddOrUpdateUserAccount", SetSqlParameterList(myUser));
        }

        /// <summary>
        /// Shared parameter builder for both save paths; it has side effects on myUser, so calling
        /// it twice on a new account gives Add the first time and Edit the second.
        /// </summary>
        private static List<SqlParameter> SetSqlParameterList(UserAccount myUser)
        {
            // Mode must be computed before UniqueID is filled in on the next line. For example, a
            // new user with UniqueID = Guid.Empty gets Mode.Add; if the two lines were swapped,
            // UniqueID would already be set and every save would become Edit.
            myUser.Mode = myUser.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
            // Existing IDs are kept unchanged, and only an empty ID is replaced by a fresh Guid.
            myUser.UniqueID = myUser.UniqueID == Guid.Empty ? Guid.NewGuid() : myUser.UniqueID;
            // New accounts are always saved as active whatever the caller set, while edits keep
            // the caller's IsActive value.
            if (myUser.Mode == GlobalConfigurations.Mode.Add)
            {
                myUser.IsActive = true;
            }
            List<SqlParameter> parameterList = new List<SqlParameter>();
            // UniqueID is never Guid.Empty at this point, so it is sent directly without the
            // DBNull mapping used for reads.
            parameterList.Add(new SqlParameter("@UserAccountID", myUser.UniqueID));
            // UserName and UPassword are passed as they stand, without the empty-to-DBNull mapping
            // applied to the optional fields below.
            parameterList.Add(new SqlParameter("@UserName", myUser.UserName));
            parameterList.Add(new SqlParameter("@UPassword", myUser.UPassword));
            // Each optional text field sends DBNull when null or empty, so an empty string is
            // stored the same way as an unset field.
            parameterList.Add(new SqlParameter("@Email", !string.IsNullOrEmpty(myUser.Email) ? (object)myUser.Email : DBNull.Value));
            parameterList.Add(new SqlParameter("@Salutation", !string.IsNullOrEmpty(myUser.Salutation) ? (object)myUser.Salutation : DBNull.Value));
            parameterList.Add(new SqlParameter("@FirstName", !string.IsNullOrEmpty(myUser.FirstName) ? (object)myUser.FirstName : DBNull.Value));
            parameterList.Add(new SqlParameter("@LastName", !string.IsNullOrEmpty(myUser.LastName) ? (object)myUser.LastName : DBNull.Value));
            parameterList.Add(new SqlParameter("@Gender", !string.IsNullOrEmpty(myUser.Gender) ? (object)myUser.Gender : DBNull.Value));
            parameterList.Add(new SqlParameter("@MobileNo", !string.IsNullOrEmpty(myUser.MobileNo) ? (object)myUser.MobileNo : DBNull.Value));
            parameterList.Add(new SqlParameter("@PhoneNo", !string.IsNullOrEmpty(myUser.PhoneNo) ? (object)myUser.PhoneNo : DBNull.Value));
            // A DOB left at DateTime.MinValue, the default for an unset date, is sent as NULL.
            parameterList.Add(new SqlParameter("@DOB", myUser.DOB == DateTime.MinValue ? DBNull.Value : (object)myUser.DOB));
            parameterList.Add(new SqlParameter("@Occupation", !string.IsNullOrEmpty(myUser.Occupation) ? (object)myUser.Occupation : DBNull.Value));
            parameterList.Add(new SqlParameter("@Address1", !string.IsNullOrEmpty(myUser.Address1) ? (object)myUser.Address1 : DBNull.Value));
            parameterList.Add(new SqlParameter("@Address2", !string.IsNullOrEmpty(myUser.Address2) ? (object)myUser.Address2 : DBNull.Value));
            parameterList.Add(new SqlParameter("@City", !string.IsNullOrEmpty(myUser.City) ? (object)myUser.City : DBNull.Value));
            parameterList.Add(new SqlParameter("@StateProvince", !string.IsNullOrEmpty(myUser.StateProvince) ? (object)myUser.StateProvince : DBNull.Value));
            parameterList.Add(new SqlParameter("@Country", !string.IsNullOrEmpty(myUser.Country) ? (object)myUser.Country : DBNull.Value));
            parameterList.Add(new SqlParameter("@PostalCode", !string.IsNullOrEmpty(myUser.PostalCode) ? (object)myUser.PostalCode : DBNull.Value));
            parameterList.Add(new SqlParameter("@CustomerType", !string.IsNullOrEmpty(myUser.CustomerType) ? (object)myUser.CustomerType : DBNull.Value));
            parameterList.Add(new SqlParameter("@DiscountType", !string.IsNullOrEmpty(myUser.DiscountType) ? (object)myUser.DiscountType : DBNull.Value));
            // A DiscountValue of 0 becomes DBNull, so a zero discount and no discount are stored
            // the same way.
            parameterList.Add(new SqlParameter("@DiscountValue", myUser.DiscountValue == 0 ? DBNull.Value : (object)myUser.DiscountValue));
            parameterList.Add(new SqlParameter("@UserRoleType", !string.IsNullOrEmpty(myUser.UserRoleType) ? (object)myUser.UserRoleType : DBNull.Value));
            // Both flags are sent as they stand; for a new account IsActive has already been
            // forced to true above.
            parameterList.Add(new SqlParameter("@IsApproved", myUser.IsApproved));
            parameterList.Add(new SqlParameter("@IsActive", myUser.IsActive));
            // An unset admin account ID, Guid.Empty, is sent as NULL.
            parameterList.Add(new SqlParameter("@AdminUserAccountID", myUser.AdminUserAccountID == Guid.Empty ? DBNull.Value : (object)myUser.AdminUserAccountID));
            // Passes the Add or Edit decision made at the top of this method so the procedure
            // receives it together with the row data.
            parameterList.Add(new SqlParameter("@Mode", myUser.Mode));
            return parameterList;
        }
        #endregion
    }
}
