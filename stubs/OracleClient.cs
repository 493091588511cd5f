// Stand-in for System.Data.OracleClient and the Oracle server, which can't be had here:
// each call is handed on to SQLite through Microsoft.Data.Sqlite, so the connection string is SQLite's.
using Microsoft.Data.Sqlite;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        VarChar = SqliteType.Text,
        Int32 = SqliteType.Integer,
        DateTime = SqliteType.Text
    }

    public class OracleConnection : SqliteConnection
    {
        public OracleConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public class OracleCommand : SqliteCommand
    {
    }

    public static class OracleParameters
    {
        public static SqliteParameter Add(this SqliteParameterCollection parameters, string name, OracleType type)
        {
            return parameters.Add(name, (SqliteType)type);
        }
    }
}
