using Dapper;
using Microsoft.Data.Sqlite;

namespace Tornevex.Repositories
{
    /// <summary>
    /// Key/value settings. Every method runs on the caller's connection and transaction.
    /// </summary>
    public class SystemSettingsRepository
    {
        public bool IsInitializationImportCompleted(SqliteConnection conn, SqliteTransaction? tran)
        {
            return GetBool("InitializationImportCompleted", conn, tran);
        }

        /// <summary>
        /// A missing key reads as false.
        /// </summary>
        public bool GetBool(string key, SqliteConnection conn, SqliteTransaction? tran)
        {
            var value = conn.ExecuteScalar<string?>(
                "SELECT SettingValue FROM SystemSettings WHERE SettingKey = @Key;",
                new { Key = key }, tran);
            return value == "1";
        }

        /// <summary>
        /// Stored as "1" or "0"; an existing key is overwritten.
        /// </summary>
        public void SetBool(string key, bool value, SqliteConnection conn, SqliteTransaction? tran)
        {
            conn.Execute(@"
                INSERT INTO SystemSettings (SettingKey, SettingValue)
                VALUES (@Key, @Value)
                ON CONFLICT(SettingKey) DO UPDATE SET SettingValue = excluded.SettingValue;",
                new { Key = key, Value = value ? "1" : "0" }, tran);
        }
    }
}
