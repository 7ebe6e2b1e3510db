/*
 * Reads and updates StudentEnrollments rows, each tying a student to a class in one academic year.
 * Several methods come in pairs. One overload opens its own connection from DbConnectionFactory
 * and passes a null transaction. The other runs on a caller's connection and optional transaction,
 * so it sees changes made earlier in that transaction. The later-year checks compare
 * AcademicYearID numerically, so "later" means a higher id.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Models;

namespace Tornevex.Repositories;

public class StudentEnrollmentsRepository
{
    public IEnumerable<StudentEnrollment> GetByAcademicYear(int academicYearId)
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();
        // The connection is disposed when this method returns; by then Dapper's default buffering
        // has already read every row into memory.
        return GetByAcademicYear(academicYearId, c, null);
    }

    public IEnumerable<StudentEnrollment> GetByAcademicYear(int academicYearId, SqliteConnection conn, SqliteTransaction? tran)
    {
        // Enrollments without a matching Students row are dropped by the INNER JOIN, while a
        // missing class gives an empty ClassName. DiscountAmount comes from the student, not the
        // enrollment. A null PromotionStatus reads as 0.
        return conn.Query<StudentEnrollment>(@"
                SELECT se.EnrollmentID,
                       se.StudentID,
                       s.FullName AS StudentName,
                       se.ClassID,
                       IFNULL(c.ClassName, '') AS ClassName,
                       se.AcademicYearID,
                       se.Status,
                       IFNULL(se.PromotionStatus, 0) AS PromotionStatus,
                       IFNULL(s.DiscountAmount, 0) AS DiscountAmount
                FROM StudentEnrollments se
                INNER JOIN Students s ON s.StudentID = se.StudentID
                LEFT JOIN Classes c ON c.ClassID = se.ClassID
                WHERE se.AcademicYearID = @AcademicYearID
                ORDER BY s.FullName, se.EnrollmentID;", new { AcademicYearID = academicYearId }, tran);
    }

    public void UpdatePromotionStatus(int enrollmentId, int status)
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();
        UpdatePromotionStatus(enrollmentId, status, c, null);
    }

    public void UpdatePromotionStatus(int enrollmentId, int status, SqliteConnection conn, SqliteTransaction? tran)
    {
        // Only PromotionStatus changes, and the status value is stored as given with no range
        // check here.
        conn.Execute(@"
                UPDATE StudentEnrollments
                SET PromotionStatus = @Status
                WHERE EnrollmentID = @EnrollmentID;", new { EnrollmentID = enrollmentId, Status = status }, tran);
    }

    public long Insert(StudentEnrollment enrollment, SqliteConnection conn, SqliteTransaction tran)
    {
        // ExecuteScalar returns last_insert_rowid() from the same connection, which is the new
        // EnrollmentID.
        return conn.ExecuteScalar<long>(@"
                INSERT INTO StudentEnrollments (StudentID, ClassID, AcademicYearID, Status, PromotionStatus)
                VALUES (@StudentID, @ClassID, @AcademicYearID, @Status, @PromotionStatus);
                SELECT last_insert_rowid();", enrollment, tran);
    }

    public bool ExistsForStudentAndAcademicYear(int studentId, int academicYearId, SqliteConnection conn, SqliteTransaction? tran)
    {
        // COUNT(1) always yields one row, so the result is 0 rather than null when the student has
        // no enrollment in that year.
        var count = conn.ExecuteScalar<long>(@"
                SELECT COUNT(1)
                FROM StudentEnrollments
                WHERE StudentID = @StudentID
                  AND AcademicYearID = @AcademicYearID;",
            new { StudentID = studentId, AcademicYearID = academicYearId },
            tran);
        return count > 0;
    }

    public HashSet<int> GetStudentIdsByAcademicYear(int academicYearId)
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();
        return GetStudentIdsByAcademicYear(academicYearId, c, null);
    }

    public HashSet<int> GetStudentIdsByAcademicYear(int academicYearId, SqliteConnection conn, SqliteTransaction? tran)
    {
        // DISTINCT plus ToHashSet gives quick membership tests, and a student enrolled twice in
        // the year appears once.
        return conn.Query<int>(@"
                SELECT DISTINCT StudentID
                FROM StudentEnrollments
                WHERE AcademicYearID = @AcademicYearID;",
            new { AcademicYearID = academicYearId },
            tran).ToHashSet();
    }

    public bool ExistsForStudentInLaterAcademicYear(int studentId, int academicYearId, SqliteConnection conn, SqliteTransaction? tran)
    {
        // Example: a student with enrollments in years 3 and 5 returns true when asked about year
        // 3 and false when asked about year 5.
        var count = conn.ExecuteScalar<long>(@"
                SELECT COUNT(1)
                FROM StudentEnrollments
                WHERE StudentID = @StudentID
                  AND AcademicYearID > @AcademicYearID;",
            new { StudentID = studentId, AcademicYearID = academicYearId },
            tran);
        return count > 0;
    }

    public HashSet<int> GetStudentIdsInLaterAcademicYears(int academicYearId, SqliteConnection conn, SqliteTransaction? tran)
    {
        return conn.Query<int>(@"
                SELECT DISTINCT StudentID
                FROM StudentEnrollments
                WHERE AcademicYearID > @AcademicYearID;",
            new { AcademicYearID = academicYearId },
            tran).ToHashSet();
    }
}
