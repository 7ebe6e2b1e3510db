using Microsoft.Data.Sqlite;

namespace Tornevex.Data
{
    public static class DbConnectionFactory
    {
        /// <summary>
        /// Returns an open connection to the application database. foreign_keys is a
        /// per-connection SQLite setting, so every connection turns it on here.
        /// </summary>
        public static SqliteConnection Create()
        {
            var connection = new SqliteConnection(DatabaseInitializer.GetConnectionString());
            connection.Open();

            using var command = connection.CreateCommand();
            command.CommandText = "PRAGMA foreign_keys = ON;";
            command.ExecuteNonQuery();

            return connection;
        }
    }
}
