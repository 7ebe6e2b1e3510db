/*
 * Reads and writes academic-year rows in SQLite through Dapper. Methods without a connection
 * parameter open their own connection from the factory and dispose it on return. Overloads that
 * take a connection and transaction run inside the caller's unit of work, so they can be combined
 * with other repositories' writes before one commit.
 */
using System.Collections.Generic;
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Data;
using Tornevex.Models;

namespace Tornevex.Repositories
{
    public class AcademicYearsRepository
    {
        public IEnumerable<AcademicYear> GetAll(bool includeInactive)
        {
            using var c = DbConnectionFactory.Create();

            // Both branches sort by AcademicYearID descending, so the most recently inserted year
            // comes first. The flag only decides whether rows with IsActive = 0 are kept.
            if (includeInactive)
                return c.Query<AcademicYear>("SELECT * FROM AcademicYears ORDER BY AcademicYearID DESC;");

            return c.Query<AcademicYear>("SELECT * FROM AcademicYears WHERE IsActive = 1 ORDER BY AcademicYearID DESC;");
        }

        public long Insert(AcademicYear academicYear)
        {
            using var c = DbConnectionFactory.Create();
            return Insert(academicYear, c, null);
        }

        public long Insert(AcademicYear academicYear, SqliteConnection conn, SqliteTransaction tran)
        {
            // The INSERT and last_insert_rowid() run as one command on the same connection, so the
            // returned number is the new AcademicYearID.
            return conn.ExecuteScalar<long>(@"
                INSERT INTO AcademicYears (YearName, IsActive)
                VALUES (@YearName, @IsActive);
                SELECT last_insert_rowid();", academicYear, tran);
        }

        /// <summary>
        /// Picks the highest ID, not a year chosen by name or date, and returns null when the table
        /// is empty.
        /// </summary>
        public int? GetLatestAcademicYearId(SqliteConnection conn, SqliteTransaction tran)
        {
            return conn.ExecuteScalar<int?>(@"
                SELECT AcademicYearID
                FROM AcademicYears
                ORDER BY AcademicYearID DESC
                LIMIT 1;", transaction: tran);
        }

        public AcademicYear? GetById(int id, SqliteConnection conn, SqliteTransaction tran)
        {
            return conn.QueryFirstOrDefault<AcademicYear>(@"
                SELECT *
                FROM AcademicYears
                WHERE AcademicYearID = @ID;",
                new { ID = id }, tran);
        }

        public void Update(AcademicYear academicYear)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                UPDATE AcademicYears
                SET YearName = @YearName,
                    IsActive = @IsActive
                WHERE AcademicYearID = @AcademicYearID", academicYear);
        }

        /// <summary>
        /// This is a soft removal: the row stays and only drops out of GetAll(false). Delete below
        /// removes the row and needs the caller's transaction.
        /// </summary>
        public void Deactivate(int id)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                UPDATE AcademicYears
                SET IsActive = 0
                WHERE AcademicYearID = @ID",
                new { ID = id });
        }

        public void Delete(int id, SqliteConnection conn, SqliteTransaction tran)
        {
            conn.Execute(@"
                DELETE FROM AcademicYears
                WHERE AcademicYearID = @ID",
                new { ID = id }, tran);
        }
    }
}
