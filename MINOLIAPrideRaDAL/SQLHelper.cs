/*
 * Runs stored procedures and plain SQL against SQL Server and returns either nothing, a scalar, a
 * DataTable, a DataSet, one typed object or a list of typed objects. Every public method opens its
 * own connection, sets a zero command timeout, attaches the caller's parameters through
 * AddParameters, and disposes the command and connection before returning, so calls share no
 * connection state. The Offline methods and ExecuteQueryStatement use LocalConnectionString(), and
 * the rest use AppConfiguration.ConnectionString. Typed reads go through LoadData, which either
 * converts a lone column with TryParse or passes the reader to a constructor of T.
 */
using static MINOLIA.PrideRa.Utilities.GlobalConfigurations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MINOLIA.PrideRa.DAL
{
    public static class SQLHelper
    {
        /// <summary>
        /// Runs the procedure only for its side effects, so row counts and result sets are
        /// discarded; exceptions propagate after the using blocks close the connection.
        /// </summary>
        public static void ExecuteQuery(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the command run with no time limit, and every method
                    // below uses the same setting.
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void ExecuteOfflineQuery(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.LocalConnectionString()))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Runs the given text batch unchanged on the local database, with no parameters.
        /// </summary>
        public static void ExecuteQueryStatement(string Query)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.LocalConnectionString()))
            {
                using (SqlCommand cmd = new SqlCommand(Query, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row; no rows gives null, and a database NULL comes
        /// back as DBNull.Value.
        /// </summary>
        public static object ExecuteScalar(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    return cmd.ExecuteScalar();
                }
            }
        }
        
        public static DataTable ExecuteDataTable(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    var dataTable = new DataTable();
                    // Load reads every row of the first result set before the connection is
                    // disposed, so the table stays usable after return.
                    dataTable.Load(cmd.ExecuteReader());
                    return dataTable;
                }
            }
        }

        public static DataSet ExecuteDataSet(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    var dataSetData = new DataSet();
                    // Fill builds one table per result set, so three selects give three tables,
                    // and it leaves the already-open connection for the outer using to close.
                    using (var SqlData = new SqlDataAdapter(cmd))
                        SqlData.Fill(dataSetData);
                    return dataSetData;
                }
            }
        }

        public static T RetrieveObject<T>(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    // Only the first row is mapped and any further rows are ignored; an empty
                    // result gives default(T), which is null for a class.
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        return reader.Read() ? LoadData<T>(reader) : default(T);
                }
            }
        }

        public static List<T> RetrieveList<T>(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        List<T> mList = new List<T>();
                        // Rows are mapped in order, and an empty result returns an empty list,
                        // never null.
                        while (reader.Read())
                            mList.Add(LoadData<T>(reader));
                        return mList;
                    }
                }
            }
        }

        public static List<T> RetrieveOfflineList<T>(string storedProcedure, List<SqlParameter> param)
        {
            using (SqlConnection connection = new SqlConnection(AppConfiguration.LocalConnectionString()))
            {
                using (SqlCommand cmd = new SqlCommand(storedProcedure, connection))
                {
                    connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    AddParameters(cmd.Parameters, param);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        List<T> mList = new List<T>();
                        while (reader.Read())
                            mList.Add(LoadData<T>(reader));
                        return mList;
                    }
                }
            }
        }

        #region Helper Methods

        /// <summary>
        /// A null list adds no parameters. A null Value is replaced in place with DBNull.Value, so
        /// the caller's SqlParameter objects are changed by this call.
        /// </summary>
        private static void AddParameters(SqlParameterCollection collection, List<SqlParameter> param)
        {
            if (param != null)
                foreach (SqlParameter p in param)
                {
                    if (p.Value == null)
                        p.Value = DBNull.Value;
                    collection.Add(p);
                }
        }
      
        /// <summary>
        /// The mapping depends on column count. A row with exactly one column is converted with
        /// TryParse even when T is an entity type, so it never reaches a constructor. With more
        /// columns, T needs a public constructor taking an IDataReader, which reads the current
        /// row.
        /// </summary>
        private static T LoadData<T>(IDataReader reader)
        {
            if (reader.FieldCount == 1)
                return TryParse<T>(reader[0]);

            Type t = typeof(T);

            ConstructorInfo constructorInfo = t.GetConstructor(new Type[] { typeof(IDataReader) });

            return (T)constructorInfo.Invoke(new object[] { reader });
        }

        /// <summary>
        /// Converts through the value's string form with T's TypeDescriptor converter: an int
        /// column holding 42 becomes "42", then 42. Any failure, including a null value, returns
        /// default(T), so 0 or null may mean a failed conversion.
        /// </summary>
        public static T TryParse<T>(object value)
        {
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(value.ToString());
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        #endregion Helper Methods
    }
}
