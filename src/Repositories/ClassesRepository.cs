/*
 * Manages class rows, each joined to its section name, and runs checks used before saving or
 * deleting a class. Read methods come in pairs: the short form opens and disposes its own
 * connection and delegates to the overload that accepts an existing connection and transaction, so
 * the SQL lives in one place. ExistsLevelInSection and HasStudentsByClassId only count rows and
 * report whether the count is above zero.
 */
using Dapper;
using Tornevex.Data;
using Tornevex.Models;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace Tornevex.Repositories
{
    public class ClassesRepository
    {
        public IEnumerable<Class> GetAll()
        {
            using var c = DbConnectionFactory.Create();
            return GetAll(c, null);
        }

        public IEnumerable<Class> GetAll(SqliteConnection conn, SqliteTransaction tran)
        {
            // The LEFT JOIN keeps classes whose SectionID matches no section. Their SectionName
            // comes back as an empty string, so they sort ahead of named sections; rows are then
            // ordered by Level, name and ID.
            return conn.Query<Class>(@"
                SELECT c.ClassID,
                       c.ClassName,
                       c.SectionID,
                       IFNULL(s.SectionName, '') AS SectionName,
                       c.Level,
                       c.Fees,
                       c.NumberOfInstallments
                FROM Classes c
                LEFT JOIN Sections s ON s.SectionID = c.SectionID
                ORDER BY IFNULL(s.SectionName, ''), c.Level, c.ClassName, c.ClassID;", transaction: tran);
        }

        public Class GetById(int id)
        {
            using var c = DbConnectionFactory.Create();
            return GetById(id, c, null);
        }

        public Class GetById(int id, SqliteConnection conn, SqliteTransaction tran)
        {
            // QueryFirstOrDefault yields null when no class has this ID, even though the return
            // type is not marked nullable.
            return conn.QueryFirstOrDefault<Class>(
                @"SELECT c.ClassID,
                         c.ClassName,
                         c.SectionID,
                         IFNULL(s.SectionName, '') AS SectionName,
                         c.Level,
                         c.Fees,
                         c.NumberOfInstallments
                  FROM Classes c
                  LEFT JOIN Sections s ON s.SectionID = c.SectionID
                  WHERE c.ClassID=@ID ",
                new { ID = id }, tran);
        }

        public long Insert(Class c)
        {
            using var conn = DbConnectionFactory.Create();
            return conn.ExecuteScalar<long>(@"
                INSERT INTO Classes (ClassName, SectionID, Level, Fees, NumberOfInstallments)
                VALUES (@ClassName, @SectionID, @Level, @Fees, @NumberOfInstallments);
                SELECT last_insert_rowid();", c);
        }

        public void Update(Class c)
        {
            using var conn = DbConnectionFactory.Create();
            conn.Execute(@"
                UPDATE Classes 
                SET ClassName=@ClassName, SectionID=@SectionID, Level=@Level, Fees=@Fees, NumberOfInstallments=@NumberOfInstallments
                WHERE ClassID=@ClassID", c);
        }

        /// <summary>
        /// Pass excludeClassId when editing, so the class being saved does not count against
        /// itself. For example, if class 7 sits at level 2 in section 3, ExistsLevelInSection(3, 2,
        /// 7) returns false, while ExistsLevelInSection(3, 2) returns true.
        /// </summary>
        public bool ExistsLevelInSection(int sectionId, int level, int? excludeClassId = null)
        {
            using var c = DbConnectionFactory.Create();
            return c.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM Classes
                    WHERE SectionID = @SectionID
                      AND Level = @Level
                      AND (@ExcludeClassID IS NULL OR ClassID <> @ExcludeClassID);",
                new { SectionID = sectionId, Level = level, ExcludeClassID = excludeClassId }) > 0;
        }

        public void Delete(int id)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute("DELETE FROM Classes WHERE ClassID=@ID",new { ID = id });
        }

        /// <summary>
        /// Checks both Students and StudentEnrollments on one connection; the second query runs
        /// only when the first finds no rows.
        /// </summary>
        public bool HasStudentsByClassId(int classId)
        {
            using var conn = DbConnectionFactory.Create();
            bool hasStudentRows = conn.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM Students
                    WHERE ClassID = @ClassID;",
                new { ClassID = classId }) > 0;
            if (hasStudentRows)
                return true;

            return conn.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM StudentEnrollments
                    WHERE ClassID = @ClassID;",
                new { ClassID = classId }) > 0;
        }
    }
}
