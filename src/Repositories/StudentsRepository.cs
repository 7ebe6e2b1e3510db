/*
 * Manages Students rows together with their StudentEnrollments history. A student's current class
 * and year come from the enrollment with the highest EnrollmentID, falling back to
 * Students.ClassID when no enrollment exists. Write methods take the caller's connection and
 * transaction, so inserting a student, adding the first enrollment, and later updates or deletes
 * can commit or roll back together. List, count and check methods open their own connection.
 * Deleting a student and deleting that student's enrollments are separate calls.
 */
using System.Collections.Generic;
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.DAL.Entities;
using Tornevex.Models;
using Tornevex.Data;

namespace Tornevex.Repositories
{
    public class StudentsRepository
    {
        public long Insert(Student s, SqliteConnection conn, SqliteTransaction tran)
        {
            // Status is written as the literal 1, so whatever s.Status holds is ignored on insert.
            // last_insert_rowid() then returns the new StudentID.
            return conn.ExecuteScalar<long>(@"
            INSERT INTO Students (FullName, ClassID, DiscountAmount, Phone, RegistrationDate, Status)
            VALUES (@FullName, @ClassID, @DiscountAmount, @Phone, @RegistrationDate, 1);
            SELECT last_insert_rowid();", s, tran);
        }

        public IEnumerable<StudentListItem> GetAll()
        {
            using var c = DbConnectionFactory.Create();
            // The INNER JOIN on Classes drops any student whose resolved class row is missing. A
            // student with no enrollment shows AcademicYearID 0 and an empty year name. Example:
            // enrollments 4 (class 2) and 7 (class 5) give class 5.
            return c.Query<StudentListItem>(@"
                SELECT s.StudentID,
                       s.FullName,
                       COALESCE(se.ClassID, s.ClassID) AS ClassID,
                       c.ClassName,
                       IFNULL(c.SectionID, 0) AS SectionID,
                       IFNULL(sec.SectionName, '') AS SectionName,
                       COALESCE(se.AcademicYearID, 0) AS AcademicYearID,
                       IFNULL(ay.YearName, '') AS AcademicYearName,
                       IFNULL(s.DiscountAmount, 0) AS DiscountAmount,
                       s.Phone,
                       s.RegistrationDate,
                       s.Status
                FROM Students s
                 LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                     SELECT se2.EnrollmentID
                     FROM StudentEnrollments se2
                     WHERE se2.StudentID = s.StudentID
                     ORDER BY se2.EnrollmentID DESC
                     LIMIT 1)
                 INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                 LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                 LEFT JOIN AcademicYears ay ON ay.AcademicYearID = se.AcademicYearID
                ORDER BY s.StudentID DESC;");
        }

        public int GetCount()
        {
            using var c = DbConnectionFactory.Create();

            // Counts every student row regardless of Status.
            return c.ExecuteScalar<int>("SELECT COUNT(*) FROM Students");
        }

        public long InsertEnrollment(int studentId, int classId, int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // New enrollments start with Status 1 and PromotionStatus 0.
            return conn.ExecuteScalar<long>(@"
            INSERT INTO StudentEnrollments (StudentID, ClassID, AcademicYearID, Status, PromotionStatus)
            VALUES (@StudentID, @ClassID, @AcademicYearID, 1, 0);
            SELECT last_insert_rowid();", new
            {
                StudentID = studentId,
                ClassID = classId,
                AcademicYearID = academicYearId
            }, tran);
        }

        public int? GetLatestEnrollmentId(int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Returns null when the student has no enrollment. "Latest" means the highest
            // EnrollmentID, the same rule the list queries use.
            return conn.ExecuteScalar<int?>(@"
            SELECT EnrollmentID
            FROM StudentEnrollments
            WHERE StudentID = @StudentID
            ORDER BY EnrollmentID DESC
            LIMIT 1", new { StudentID = studentId }, tran);
        }

        public IEnumerable<StudentEnrollmentMigrationItem> GetLatestEnrollmentsByAcademicYear(int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Keeps a student only if their newest enrollment is in the requested year. Example: a
            // student with enrollment 5 in year 2 and enrollment 9 in year 3 is listed for year 3
            // but not for year 2. So a student who has already moved forward is not picked up
            // again for the earlier year.
            return conn.Query<StudentEnrollmentMigrationItem>(@"
                SELECT se.EnrollmentID,
                       se.StudentID,
                       se.ClassID,
                       s.FullName,
                       IFNULL(s.DiscountAmount, 0) AS DiscountAmount
                FROM StudentEnrollments se
                INNER JOIN Students s ON s.StudentID = se.StudentID
                WHERE se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = se.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                  AND se.AcademicYearID = @AcademicYearID
                ORDER BY se.StudentID;", new { AcademicYearID = academicYearId }, tran);
        }

        public void UpdateEnrollment(int enrollmentId, int classId, int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Moves an existing enrollment to another class and year and resets Status to 1.
            // PromotionStatus is left unchanged.
            conn.Execute(@"
            UPDATE StudentEnrollments
            SET ClassID = @ClassID,
                AcademicYearID = @AcademicYearID,
                Status = 1
            WHERE EnrollmentID = @EnrollmentID", new
            {
                EnrollmentID = enrollmentId,
                ClassID = classId,
                AcademicYearID = academicYearId
            }, tran);
        }

        public void Delete(int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            var param = new { StudentID = studentId };
            // Removes only the Students row; DeleteEnrollmentsByStudentId removes that student's
            // StudentEnrollments rows, not this method.
            conn.Execute("DELETE FROM Students WHERE StudentID = @StudentID", param, tran);
        }

        public void DeleteEnrollmentsByStudentId(int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            var param = new { StudentID = studentId };
            conn.Execute("DELETE FROM StudentEnrollments WHERE StudentID = @StudentID", param, tran);
        }

        public void DeleteEnrollmentsByAcademicYearId(int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Deletes every enrollment in the year, even one that is a student's only or newest
            // enrollment. GetAll then falls back to Students.ClassID for that student.
            conn.Execute(@"
                DELETE FROM StudentEnrollments
                WHERE AcademicYearID = @AcademicYearID",
                new { AcademicYearID = academicYearId }, tran);
        }

        public void Update(Student s)
        {
            using var c = DbConnectionFactory.Create();
            // Runs on a fresh connection with no transaction, so the update stands on its own.
            Update(s, c, null);
        }

        public void Update(Student s, SqliteConnection conn, SqliteTransaction tran)
        {
            // Status is not in the SET list, so updating details never activates or deactivates a
            // student.
            conn.Execute(@"
                UPDATE Students
                SET FullName = @FullName,
                    ClassID = @ClassID,
                    DiscountAmount = @DiscountAmount,
                    Phone = @Phone,
                    RegistrationDate = @RegistrationDate
                WHERE StudentID = @StudentID", s, tran);
        }

        public bool HasStudentsBySectionId(int sectionId)
        {
            using var c = DbConnectionFactory.Create();
            // A section counts as in use when any enrollment, or any student's own ClassID, points
            // at one of its classes. The enrollment check runs first, and the second query is
            // skipped when it finds a row.
            var count = c.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM StudentEnrollments se
                    INNER JOIN Classes c ON c.ClassID = se.ClassID
                    WHERE c.SectionID = @SectionID;", new { SectionID = sectionId });

            if (count > 0)
                return true;

            return c.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM Students s
                    INNER JOIN Classes c ON c.ClassID = s.ClassID
                    WHERE c.SectionID = @SectionID;", new { SectionID = sectionId }) > 0;
        }

        public bool HasEnrollmentsByAcademicYearId(int academicYearId)
        {
            using var c = DbConnectionFactory.Create();
            // Counts all enrollments in the year regardless of Status or PromotionStatus.
            var count = c.ExecuteScalar<long>(@"
                    SELECT COUNT(1)
                    FROM StudentEnrollments
                    WHERE AcademicYearID = @AcademicYearID;", new { AcademicYearID = academicYearId });

            return count > 0;
        }
    }
}
