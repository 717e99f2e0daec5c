// Stand-in for SQL Server Compact's ADO.NET provider, with only the members that Jasper's table
// adapters call. The database file is an SQLite database here, and Mono.Data.Sqlite does the work.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataAdapter
    {
        internal SqliteDataAdapter adapter;

        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
        {
            adapter = new SqliteDataAdapter(selectCommandText, selectConnectionString);
        }

        public int Fill(DataTable dataTable)
        {
            return adapter.Fill(dataTable);
        }

        public int Update(DataTable dataTable)
        {
            return adapter.Update(dataTable);
        }
    }

    /// <summary>
    /// Gives the adapter the INSERT, UPDATE and DELETE commands, with parameters, for its SELECT.
    /// </summary>
    public class SqlCeCommandBuilder
    {
        public SqlCeCommandBuilder(SqlCeDataAdapter dataAdapter)
        {
            new SqliteCommandBuilder(dataAdapter.adapter);
        }
    }
}
