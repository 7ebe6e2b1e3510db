/*
 * Reads and writes the Users table with Dapper. Each method opens its own connection from
 * DbConnectionFactory and disposes it on return. The calls therefore share no connection or
 * transaction, and each statement commits on its own.
 */
using System.Collections.Generic;
using Dapper;
using Tornevex.Data;
using Tornevex.Models;

namespace Tornevex.Repositories
{
    public class UsersRepository
    {
        /// <summary>
        /// Returns null when no user has this name.
        /// </summary>
        public User? GetByUsername(string username)
        {
            using var c = DbConnectionFactory.Create();
            return c.QueryFirstOrDefault<User>(
                "SELECT * FROM Users WHERE Username = @Username;",
                new { Username = username });
        }

        public IEnumerable<User> GetAll()
        {
            using var c = DbConnectionFactory.Create();
            // Dapper buffers results by default, so the rows are fully read before the connection
            // is disposed.
            return c.Query<User>("SELECT * FROM Users ORDER BY UserID;");
        }

        /// <summary>
        /// Returns the new UserID from last_insert_rowid() in the same command.
        /// </summary>
        public long Insert(User user)
        {
            using var c = DbConnectionFactory.Create();
            // The insert and the SELECT run as one command on one connection, so
            // last_insert_rowid() returns this row's ID.
            return c.ExecuteScalar<long>(@"
                INSERT INTO Users (Username, PasswordHash, Role, IsActive, CanAccessReports, CanAccessPayments,
                                   CanAccessExpenses, CanEditStudentData, CanAddStudentData)
                VALUES (@Username, @PasswordHash, @Role, @IsActive, @CanAccessReports, @CanAccessPayments,
                        @CanAccessExpenses, @CanEditStudentData, @CanAddStudentData);
                SELECT last_insert_rowid();", user);
        }

        /// <summary>
        /// Username and password are not changed here; UpdatePassword sets the password.
        /// </summary>
        public void Update(User user)
        {
            using var c = DbConnectionFactory.Create();
            // If no row has this UserID, nothing changes and no error is raised, because the
            // affected count is ignored.
            c.Execute(@"
                UPDATE Users
                SET Role = @Role,
                    IsActive = @IsActive,
                    CanAccessReports = @CanAccessReports,
                    CanAccessPayments = @CanAccessPayments,
                    CanAccessExpenses = @CanAccessExpenses,
                    CanEditStudentData = @CanEditStudentData,
                    CanAddStudentData = @CanAddStudentData
                WHERE UserID = @UserID;", user);
        }

        public void UpdatePassword(int userId, string passwordHash)
        {
            using var c = DbConnectionFactory.Create();
            // Stores the given string as it is; any hashing has to happen before this call.
            c.Execute("UPDATE Users SET PasswordHash = @PasswordHash WHERE UserID = @UserID;",
                new { PasswordHash = passwordHash, UserID = userId });
        }

        public void Delete(int userId)
        {
            using var c = DbConnectionFactory.Create();
            // An unknown ID likewise deletes nothing without an error.
            c.Execute("DELETE FROM Users WHERE UserID = @UserID;", new { UserID = userId });
        }
    }
}
