/*
 * Stores and looks up contact-us enquiries through spGetContactUs and spAddOrUpdateContactUs,
 * using SQLHelper for every database call. GetItem, GetList, GetDataTable and GetDataSet all send
 * an ID and a keyword filter to the same procedure and differ only in the shape of what they
 * return. Save classifies the enquiry as new or existing by its UniqueID and fills in an
 * identifier and the active flag for new ones. It then sends each form field as a parameter. Empty
 * IDs and null or empty strings are passed as DBNull throughout.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// There are no fields and every member is static, and each call builds its own parameter list,
    /// so calls share no state.
    /// </summary>
    public class ContactUsDB
    {

        public static Entities.ContactUs GetItem
            (Guid contactUsID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ContactUsID", contactUsID != System.Guid.Empty ? (object)contactUsID : System.DBNull.Value));
            // IsNullOrEmpty treats null and an empty string alike, so a blank search box and no
            // keyword both send NULL. A keyword made of a single space is not empty and is sent as
            // is.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveObject<Entities.ContactUs>("spGetContactUs", myParameters);
        }

        public static List<Entities.ContactUs> GetList
            (Guid contactUsID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ContactUsID", contactUsID != System.Guid.Empty ? (object)contactUsID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveList<Entities.ContactUs>("spGetContactUs", myParameters);
        }

        public static DataTable GetDataTable
            (Guid contactUsID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ContactUsID", contactUsID != System.Guid.Empty ? (object)contactUsID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetContactUs", myParameters);
        }

        public static DataSet GetDataSet
            (Guid contactUsID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ContactUsID", contactUsID != System.Guid.Empty ? (object)contactUsID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetContactUs", myParameters);
        }

        /// <summary>
        /// The enquiry is modified in place: Mode, UniqueID and, for new records, IsActive are
        /// set before the procedure runs.
        /// </summary>
        public static void Save
            (Entities.ContactUs myContactUs
            )
        {
            // Mode is taken from UniqueID before that ID is overwritten on the next line, and
            // reversing the two lines would mark every enquiry as Edit. For example, a newly
            // submitted form with an empty UniqueID gets Mode Add, a new Guid and IsActive true.
            // Re-saving a loaded enquiry gets Mode Edit and keeps its ID.
            myContactUs.Mode = myContactUs.UniqueID == Guid.Empty ? Utilities.GlobalConfigurations.Mode.Add : Utilities.GlobalConfigurations.Mode.Edit;
            myContactUs.UniqueID = myContactUs.UniqueID == Guid.Empty ? Guid.NewGuid() : myContactUs.UniqueID;

            if (myContactUs.Mode == Utilities.GlobalConfigurations.Mode.Add)
            {
                myContactUs.IsActive = true;
            }

            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();
            // No empty check is needed here, since UniqueID was filled just above and is never
            // empty at this point.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ContactUsID", myContactUs.UniqueID));
            // Every text field below follows the same rule: null or empty goes as DBNull. So a
            // form saved with a blank CompanyName sends NULL rather than an empty string.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Name", !string.IsNullOrEmpty(myContactUs.Name) ? (object)myContactUs.Name : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CAddress", !string.IsNullOrEmpty(myContactUs.CAddress) ? (object)myContactUs.CAddress : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CompanyName", !string.IsNullOrEmpty(myContactUs.CompanyName) ? (object)myContactUs.CompanyName : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@City", !string.IsNullOrEmpty(myContactUs.City) ? (object)myContactUs.City : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@PhoneNo", !string.IsNullOrEmpty(myContactUs.PhoneNo) ? (object)myContactUs.PhoneNo : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Country", !string.IsNullOrEmpty(myContactUs.Country) ? (object)myContactUs.Country : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Email", !string.IsNullOrEmpty(myContactUs.Email) ? (object)myContactUs.Email : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CSubject", !string.IsNullOrEmpty(myContactUs.CSubject) ? (object)myContactUs.CSubject : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CMessage", !string.IsNullOrEmpty(myContactUs.CMessage) ? (object)myContactUs.CMessage : System.DBNull.Value));
            // IsActive is the only column sent without a null mapping, since it is a bool. For new
            // enquiries it was set to true above.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@IsActive", myContactUs.IsActive));

            // Insert and update share this single call. Mode stays on the entity and is not
            // passed, and the entity keeps the UniqueID assigned above once the call returns.
            SQLHelper.ExecuteQuery("spAddOrUpdateContactUs", myParameters);
        }
    }
}
