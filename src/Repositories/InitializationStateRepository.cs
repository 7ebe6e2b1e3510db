/*
 * Reports a first run only when both Students and AcademicYears are empty. It reads through the
 * caller's transaction, so uncommitted rows inside it are counted.
 */
using Dapper;
using Microsoft.Data.Sqlite;

namespace Tornevex.Repositories
{
    public class InitializationStateRepository
    {
        public bool IsFirstRun(SqliteConnection conn, SqliteTransaction tran)
        {
            long studentsCount = conn.ExecuteScalar<long>("SELECT COUNT(1) FROM Students;", transaction: tran);
            long academicYearsCount = conn.ExecuteScalar<long>("SELECT COUNT(1) FROM AcademicYears;", transaction: tran);
            return studentsCount == 0 && academicYearsCount == 0;
        }
    }
}
