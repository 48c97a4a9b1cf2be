// Stand-in for the SQL Server client (System.Data.SqlClient): the members the DAL calls,
// handing on to MySqlConnector against MariaDB.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter : IDisposable
    {
        private readonly SqlCommand command;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            command.Prepare();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command.Inner))
                return adapter.Fill(dataSet);
        }

        public void Dispose()
        {
        }
    }
}
