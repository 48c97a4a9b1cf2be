using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class UserAccountBL
    {
        public static UserAccount GetItem(Guid userAccountID)
        {
            return GetItem(userAccountID, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
        }

        public static UserAccount GetItem(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            return UserAccountDB.GetItem(userAccountID, userName, password, keyword, fromDate, toDate);
        }

        /// <summary>
        /// The active staff account with this name and password; null for a customer, an inactive
        /// account or a wrong pair. An empty name or password would remove that filter, so it fails.
        /// </summary>
        public static UserAccount SignIn(string userName, string password)
        {
            UserAccount user = userName.Length > 0 && password.Length > 0 ? GetItem(Guid.Empty, userName, password, string.Empty, DateTime.MinValue, DateTime.MinValue) : null;
            return user == null || !user.IsActive || user.UserRoleType.Trim().ToLower() == "user" ? null : user;
        }

        public static List<UserAccount> GetList()
        {
            return GetList(Guid.Empty, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
        }

        public static List<UserAccount> GetList(Guid userAccountID, string userName, string password, string keyword, DateTime fromDate, DateTime toDate)
        {
            return UserAccountDB.GetList(userAccountID, userName, password, keyword, fromDate, toDate);
        }

        public static void Save(UserAccount userAccount)
        {
            UserAccountDB.Save(userAccount);
        }

        public static void SaveLocal(UserAccount userAccount)
        {
            UserAccountDB.SaveLocal(userAccount);
        }

        /// <summary>
        /// Removes the customer accounts from the local database.
        /// </summary>
        public static void DeleteLocal()
        {
            UserAccountDB.DeleteLocal();
        }
    }
}
