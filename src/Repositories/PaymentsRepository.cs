/*
 * Stores and reads Payments rows and builds the filtered payment list. Insert, GetById and Delete
 * take the caller's connection and transaction, so they can share one transaction with the
 * PaymentDetailsRepository calls. Search opens its own connection and joins each payment with its
 * student, the student's newest enrollment, class, academic year and payment method.
 */
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Models;
using System.Collections.Generic;

namespace Tornevex.Repositories
{
    internal class PaymentsRepository
    {
        public long Insert(Payment p, SqliteConnection conn, SqliteTransaction tran)
        {
            // last_insert_rowid() runs on the same connection right after the INSERT, so it
            // returns the new PaymentID.
            return conn.ExecuteScalar<long>(@"
            INSERT INTO Payments (StudentID, PaymentDate, TotalAmount, PaymentMethodID)
            VALUES (@StudentID, @PaymentDate, @TotalAmount, @PaymentMethodID);
            SELECT last_insert_rowid();", p, tran);
        }

        public Payment GetById(int paymentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Returns null when no payment has this id.
            return conn.QueryFirstOrDefault<Payment>(@"
            SELECT PaymentID,
                   StudentID,
                   PaymentDate,
                   TotalAmount,
                   PaymentMethodID
            FROM Payments
            WHERE PaymentID = @PaymentID", new { PaymentID = paymentId }, tran);
        }

        public void Delete(int paymentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Removes only the Payments row and leaves its PaymentDetails rows untouched;
            // PaymentDetailsRepository.DeleteByPaymentId deletes those.
            conn.Execute(@"
            DELETE FROM Payments
            WHERE PaymentID = @PaymentID", new { PaymentID = paymentId }, tran);
        }

        public IEnumerable<PaymentManagementItem> Search(string? paymentDateFrom, string? paymentDateTo, string? searchText)
        {
            using var c = Tornevex.Data.DbConnectionFactory.Create();
            // Class and year come from the student's enrollment with the highest EnrollmentID,
            // falling back to Students.ClassID when there is none. The INNER JOIN on Classes drops
            // a payment whose resolved class row is missing. A null bound or blank search text
            // turns its filter off. date() compares calendar days only, so a PaymentDate with a
            // time part still matches a To bound on the same day. A payment with no matching
            // method shows a fixed fallback label.
            return c.Query<PaymentManagementItem>(@"
                SELECT p.PaymentID,
                       p.StudentID,
                       s.FullName AS StudentName,
                       IFNULL(s.Phone, '') AS Phone,
                       c.ClassName,
                       IFNULL(ay.YearName, '') AS AcademicYearName,
                       IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       p.PaymentDate,
                       p.TotalAmount
                FROM Payments p
                INNER JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN AcademicYears ay ON ay.AcademicYearID = se.AcademicYearID
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE (@PaymentDateFrom IS NULL OR date(p.PaymentDate) >= date(@PaymentDateFrom))
                  AND (@PaymentDateTo IS NULL OR date(p.PaymentDate) <= date(@PaymentDateTo))
                  AND (
                      @SearchText IS NULL
                      OR trim(@SearchText) = ''
                      OR s.FullName LIKE '%' || @SearchText || '%'
                      OR IFNULL(s.Phone, '') LIKE '%' || @SearchText || '%')
                ORDER BY date(p.PaymentDate) DESC, p.PaymentID DESC;", new { PaymentDateFrom = paymentDateFrom, PaymentDateTo = paymentDateTo, SearchText = searchText });
        }
    }
}
