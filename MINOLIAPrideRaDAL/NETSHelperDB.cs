/*
 * Persists and reads NETS terminal transaction responses tied to order payments, through
 * spGetOrdersPaymentNETS and spAddOrUpdateOrdersPaymentNETS via SQLHelper. The four getters send
 * the same two ID filters and return the result as one TransactionResponse, a list, a DataTable or
 * a DataSet. Save marks the response as new or existing from its UniqueID and assigns an ID and
 * the active flag when it is new. It then maps each field of the entity to a procedure parameter.
 * Missing values are signalled in three ways that all become DBNull: empty Guids, null or empty
 * strings, and decimal.MinValue or DateTime.MinValue for amounts and dates.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Stateless and all static, so nothing has to be called before these methods and calls share
    /// no data.
    /// </summary>
    public class NETSHelperDB
    {

        public static Entities.NETSHelper.TransactionResponse GetItem
            (Guid NETSTransactionResponseID
            , Guid ordersPaymentID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            // The NETSTransactionResponseID argument is sent under the name @OrdersPaymentNETSID,
            // the same parameter name Save fills from the record's UniqueID.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != System.Guid.Empty ? (object)NETSTransactionResponseID : System.DBNull.Value));
            // Filtering by payment alone means passing Guid.Empty as the first argument. That
            // sends NULL for @OrdersPaymentNETSID and the payment ID as given.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));

            return SQLHelper.RetrieveObject<Entities.NETSHelper.TransactionResponse>("spGetOrdersPaymentNETS", myParameters);
        }

        public static List<Entities.NETSHelper.TransactionResponse> GetList
            (Guid NETSTransactionResponseID
            , Guid ordersPaymentID
            , string keyword
            )
        {
            // Uses the same procedure and parameters as GetItem; only the SQLHelper call differs.
            // Changing a filter therefore means editing all four getters alike.
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != System.Guid.Empty ? (object)NETSTransactionResponseID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));

            return SQLHelper.RetrieveList<Entities.NETSHelper.TransactionResponse>("spGetOrdersPaymentNETS", myParameters);
        }

        public static DataTable GetDataTable
            (Guid NETSTransactionResponseID
            , Guid ordersPaymentID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != System.Guid.Empty ? (object)NETSTransactionResponseID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetOrdersPaymentNETS", myParameters);
        }

        public static DataSet GetDataSet
            (Guid NETSTransactionResponseID
            , Guid ordersPaymentID
            , string keyword
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != System.Guid.Empty ? (object)NETSTransactionResponseID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetOrdersPaymentNETS", myParameters);
        }

        public static void Save
            (Entities.NETSHelper.TransactionResponse myTransaction
            )
        {
            // Mode is decided before UniqueID is replaced on the next line; swapping them would
            // make every response an Edit. A response with an empty UniqueID gets Mode Add, a new
            // Guid and IsActive true. One with an existing ID gets Mode Edit, keeps the ID and
            // keeps the caller's IsActive.
            myTransaction.Mode = myTransaction.UniqueID == Guid.Empty ? Utilities.GlobalConfigurations.Mode.Add : Utilities.GlobalConfigurations.Mode.Edit;
            myTransaction.UniqueID = myTransaction.UniqueID == Guid.Empty ? Guid.NewGuid() : myTransaction.UniqueID;

            if (myTransaction.Mode == Utilities.GlobalConfigurations.Mode.Add)
            {
                myTransaction.IsActive = true;
            }

            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentNETSID", myTransaction.UniqueID));
            // Unlike the ID filters in the getters, OrdersPaymentID has no DBNull substitution, so
            // an empty Guid reaches the procedure as that value rather than NULL.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@OrdersPaymentID", myTransaction.OrdersPaymentID));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceRequest", !string.IsNullOrEmpty(myTransaction.DeviceRequest) ? (object)myTransaction.DeviceRequest : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@DeviceResponse", !string.IsNullOrEmpty(myTransaction.DeviceResponse) ? (object)myTransaction.DeviceResponse : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TransactionType", !string.IsNullOrEmpty(myTransaction.TransactionTypeVal.ToString()) ? (object)myTransaction.TransactionTypeVal.ToString() : System.DBNull.Value));
            // IsApproved is a plain value sent without any null mapping.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@IsApproved", myTransaction.IsApproved));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ResponseText", !string.IsNullOrEmpty(myTransaction.ResponseText) ? (object)myTransaction.ResponseText : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@MerchantName", !string.IsNullOrEmpty(myTransaction.MerchantName) ? (object)myTransaction.MerchantName : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@BatchNumber", !string.IsNullOrEmpty(myTransaction.BatchNumber) ? (object)myTransaction.BatchNumber : System.DBNull.Value));
            // The entity's STANval property feeds the @STAN parameter.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@STAN", !string.IsNullOrEmpty(myTransaction.STANval) ? (object)myTransaction.STANval : System.DBNull.Value));
            // decimal.MinValue marks an amount that was never set. A TransactionAmount left at
            // decimal.MinValue is sent as DBNull, while 0m is a real zero and is sent as 0. The
            // same rule covers every fee, balance and auto-load amount below.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TransactionAmount", myTransaction.TransactionAmount == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TransactionAmount));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TotalFee", myTransaction.TotalFee == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TotalFee));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@FeeDueToMerchant", myTransaction.FeeDueToMerchant == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.FeeDueToMerchant));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@FeeDueFromMerchant", myTransaction.FeeDueFromMerchant == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.FeeDueFromMerchant));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CardNumber", !string.IsNullOrEmpty(myTransaction.CardNumber) ? (object)myTransaction.CardNumber : System.DBNull.Value));
            // DateTime.MinValue plays the same role for dates: an ExpiryDate of DateTime.MinValue
            // becomes DBNull and any other value is sent as is. TDTransactionDate follows this
            // rule further down.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ExpiryDate", myTransaction.ExpiryDate == DateTime.MinValue ? System.DBNull.Value : (object)myTransaction.ExpiryDate));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@RespMessage1", !string.IsNullOrEmpty(myTransaction.RespMessage1) ? (object)myTransaction.RespMessage1 : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@RespMessage2", !string.IsNullOrEmpty(myTransaction.RespMessage2) ? (object)myTransaction.RespMessage2 : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@PurchaseFee", myTransaction.PurchaseFee == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.PurchaseFee));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ApprovalCode", !string.IsNullOrEmpty(myTransaction.ApprovalCode) ? (object)myTransaction.ApprovalCode : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CardIssuerName", !string.IsNullOrEmpty(myTransaction.CardIssuerName) ? (object)myTransaction.CardIssuerName : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AdditionalTransactionInfo", !string.IsNullOrEmpty(myTransaction.AdditionalTransactionInfo) ? (object)myTransaction.AdditionalTransactionInfo : System.DBNull.Value));
            // The property RetreivalReferenceNo and the parameter @RetrievalRefNumber have
            // different names here, so searching for either name alone finds only one side of the
            // mapping.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@RetrievalRefNumber", !string.IsNullOrEmpty(myTransaction.RetreivalReferenceNo) ? (object)myTransaction.RetreivalReferenceNo : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CEPASVersion", !string.IsNullOrEmpty(myTransaction.CEPASVersion) ? (object)myTransaction.CEPASVersion : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDTransactionType", !string.IsNullOrEmpty(myTransaction.TDTransactionType) ? (object)myTransaction.TDTransactionType : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDPostCardStatus", !string.IsNullOrEmpty(myTransaction.TDPostCardStatus) ? (object)myTransaction.TDPostCardStatus : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDTransactionAmount", myTransaction.TDTransactionAmount == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TDTransactionAmount));
            // The property TDTransactionDate feeds the parameter @TDTransactionDateTime.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDTransactionDateTime", myTransaction.TDTransactionDate == DateTime.MinValue ? System.DBNull.Value : (object)myTransaction.TDTransactionDate));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDPriorBalance", myTransaction.TDPriorBalance == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TDPriorBalance));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDPostBalance", myTransaction.TDPostBalance == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TDPostBalance));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TDPostAutoLoad", myTransaction.TDPostAutoLoad == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.TDPostAutoLoad));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CardName", !string.IsNullOrEmpty(myTransaction.CardName) ? (object)myTransaction.CardName : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@POSMessages", !string.IsNullOrEmpty(myTransaction.POSMessages) ? (object)myTransaction.POSMessages : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceFee", myTransaction.ServiceFee == decimal.MinValue ? System.DBNull.Value : (object)myTransaction.ServiceFee));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@MerchantID", !string.IsNullOrEmpty(myTransaction.MerchantID) ? (object)myTransaction.MerchantID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@TerminalID", !string.IsNullOrEmpty(myTransaction.TerminalID) ? (object)myTransaction.TerminalID : System.DBNull.Value));
            // @CreatedBy is filled from AdminUserAccountID, and an empty admin ID sends NULL.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", myTransaction.AdminUserAccountID != Guid.Empty ? (object)myTransaction.AdminUserAccountID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@IsActive", myTransaction.IsActive));
            // One procedure receives both new and existing responses. Mode is set on the entity
            // but not passed, and the UniqueID assigned above stays on the entity after the call,
            // so the caller can read it.
            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersPaymentNETS", myParameters);
        }
    }
}
