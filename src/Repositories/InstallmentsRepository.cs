/*
 * Handles per-student installment rows: listing them with their academic year, inserting, applying
 * and reversing payments, and computing the outstanding balance. Every method except the short
 * GetByStudentId takes a connection and transaction from the caller, so payment changes can commit
 * together with related writes. After each payment change, Status is recomputed from PaidAmount
 * against Amount: 0 when nothing is paid, 1 when partly paid, 2 when fully paid.
 */
using System.Collections.Generic;
using Dapper;
using Tornevex.Data;
using Tornevex.DAL.Entities;
using Microsoft.Data.Sqlite;

namespace Tornevex.Repositories
{
    public class InstallmentsRepository
    {
        public IEnumerable<Installment> GetByStudentId(int studentId)
        {
            using var c = DbConnectionFactory.Create();

            return GetByStudentId(studentId, c, null);
        }

        public IEnumerable<Installment> GetByStudentId(
            int studentId,
            SqliteConnection conn,
            SqliteTransaction tran)
        {
            // Installments reach a year only through their enrollment. With a null EnrollmentID,
            // the LEFT JOINs give a null AcademicYearID and an empty AcademicYearName, and the row
            // is still returned.
            return conn.Query<Installment>(@"
                SELECT i.InstallmentID,
                       i.StudentID,
                       i.EnrollmentID,
                       i.DueDate,
                       i.Amount,
                       i.PaidAmount,
                       i.Status,
                       ay.AcademicYearID,
                       IFNULL(ay.YearName, '') AS AcademicYearName
                FROM Installments i
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = i.EnrollmentID
                LEFT JOIN AcademicYears ay ON ay.AcademicYearID = se.AcademicYearID
                WHERE i.StudentID = @StudentID
                ORDER BY i.DueDate, i.InstallmentID;",
                new { StudentID = studentId }, tran);
        }

        public void Insert(Installment i, SqliteConnection conn, SqliteTransaction tran)
        {
            conn.Execute(@"
            INSERT INTO Installments 
            (StudentID, EnrollmentID, DueDate, Amount, PaidAmount, Status)
            VALUES (@StudentID, @EnrollmentID, @DueDate, @Amount, @PaidAmount, @Status)", i, tran);
        }

        public string? GetFirstDueDateForEnrollment(
            int studentId,
            int enrollmentId,
            SqliteConnection conn,
            SqliteTransaction tran)
        {
            // Prefers installments tagged with this enrollment and falls back to untagged rows
            // (null EnrollmentID) only when the student has none tagged. For example, if tagged
            // due dates exist for enrollment 5, untagged rows are ignored; if none are tagged, the
            // earliest untagged due date is returned. MIN over no rows yields null.
            return conn.ExecuteScalar<string>(@"
                SELECT MIN(i.DueDate)
                FROM Installments i
                WHERE i.StudentID = @StudentID
                  AND (
                      i.EnrollmentID = @EnrollmentID
                      OR (
                          i.EnrollmentID IS NULL
                          AND NOT EXISTS (
                              SELECT 1
                              FROM Installments tagged
                              WHERE tagged.StudentID = @StudentID
                                AND tagged.EnrollmentID = @EnrollmentID)));
                ",
                new { StudentID = studentId, EnrollmentID = enrollmentId },
                tran);
        }

        public void DeleteByStudentId(int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            conn.Execute("DELETE FROM Installments WHERE StudentID = @StudentID", new { StudentID = studentId }, tran);
        }

        public bool HasPaidInstallmentsByAcademicYearId(int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // The INNER JOIN skips installments with no EnrollmentID, so only year-linked rows
            // with any payment are counted.
            return conn.ExecuteScalar<long>(@"
                SELECT COUNT(1)
                FROM Installments i
                INNER JOIN StudentEnrollments se ON se.EnrollmentID = i.EnrollmentID
                WHERE se.AcademicYearID = @AcademicYearID
                  AND i.PaidAmount > 0;",
                new { AcademicYearID = academicYearId }, tran) > 0;
        }

        public void DeleteByAcademicYearId(int academicYearId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Untagged installments (null EnrollmentID) are not matched by the IN subquery, so
            // they stay.
            conn.Execute(@"
                DELETE FROM Installments
                WHERE EnrollmentID IN (
                    SELECT EnrollmentID
                    FROM StudentEnrollments
                    WHERE AcademicYearID = @AcademicYearID);",
                new { AcademicYearID = academicYearId }, tran);
        }

        public IEnumerable<Installment> GetUnpaid(
            int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Returns unpaid and partly paid rows, earliest due date first.
            return conn.Query<Installment>(@"
        SELECT * FROM Installments
        WHERE StudentID=@StudentID AND PaidAmount < Amount
        ORDER BY DueDate", new { StudentID = studentId }, tran);
        }

        public void UpdatePayment(
            int id, double amount,
            SqliteConnection conn, SqliteTransaction tran)
        {
            // The increment must run before the status update, because the status CASE reads the
            // new PaidAmount. For example, with Amount 100 and PaidAmount 40, paying 60 gives
            // PaidAmount 100 and Status 2, while paying 20 gives 60 and Status 1.
            conn.Execute(@"
        UPDATE Installments
        SET PaidAmount = PaidAmount + @Amount
        WHERE InstallmentID = @ID",
                new { Amount = amount, ID = id }, tran);

            conn.Execute(@"
        UPDATE Installments
        SET Status =
            CASE
                WHEN PaidAmount = 0 THEN 0
                WHEN PaidAmount < Amount THEN 1
                WHEN PaidAmount >= Amount THEN 2
            END
        WHERE InstallmentID = @ID",
                new { ID = id }, tran);
        }

        public void ReversePayment(
            int id, double amount,
            SqliteConnection conn, SqliteTransaction tran)
        {
            // The subtraction is clamped at zero: PaidAmount 30 reversed by 50 becomes 0, and the
            // status step then sets Status to 0.
            conn.Execute(@"
        UPDATE Installments
        SET PaidAmount = CASE
                WHEN PaidAmount - @Amount < 0 THEN 0
                ELSE PaidAmount - @Amount
            END
        WHERE InstallmentID = @ID",
                new { Amount = amount, ID = id }, tran);

            conn.Execute(@"
        UPDATE Installments
        SET Status =
            CASE
                WHEN PaidAmount = 0 THEN 0
                WHEN PaidAmount < Amount THEN 1
                WHEN PaidAmount >= Amount THEN 2
            END
        WHERE InstallmentID = @ID",
                new { ID = id }, tran);
        }

        public void UpdateDueDate(int installmentId, string dueDate, SqliteConnection conn, SqliteTransaction tran)
        {
            conn.Execute(@"
        UPDATE Installments
        SET DueDate = @DueDate
        WHERE InstallmentID = @InstallmentID",
                new { DueDate = dueDate, InstallmentID = installmentId }, tran);
        }

        public double GetRemainingBalance(
            int studentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Sums Amount minus PaidAmount over all of the student's installments; IFNULL turns
            // the null SUM of no rows into 0.
            return conn.ExecuteScalar<double>(@"
        SELECT IFNULL(SUM(Amount - PaidAmount), 0)
        FROM Installments
        WHERE StudentID = @StudentID",
                new { StudentID = studentId }, tran);
        }
    }
}
