// Stand-in for the SQL Server client (System.Data.SqlClient): the members the DAL calls,
// handing on to MySqlConnector against MariaDB.
using System.Collections.ObjectModel;

namespace System.Data.SqlClient
{
    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class SqlParameterCollection : Collection<SqlParameter>
    {
    }
}
