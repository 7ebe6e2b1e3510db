/*
 * Records student payments and spreads each one across the student's unpaid installments. It also
 * undoes a payment by handing its amounts back to those installments, searches payments and
 * assembles receipt data. Pay and ReversePayment each open one connection and transaction and pass
 * both to every repository call, so their balance checks, payment rows, installment updates and
 * detail rows commit or roll back together. The detail rows written by Pay are what ReversePayment
 * later reads to know how much to return to each installment. Audit entries are written only after
 * a commit.
 */
using Dapper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tornevex.Data;
using Tornevex.DAL.Entities;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Repositories;

namespace Tornevex.Services
{
    internal class PaymentService
    {
        private readonly PaymentsRepository _paymentsRepo = new PaymentsRepository();
        private readonly PaymentDetailsRepository _detailsRepo = new PaymentDetailsRepository();
        private readonly InstallmentsRepository _installmentsRepo = new InstallmentsRepository();
        private readonly AuditLogService _auditLogService = new AuditLogService();

        /// <summary>
        /// The amount must be positive and no larger than the student's remaining balance, which is
        /// read inside the same transaction. The method ID is passed on as given.
        /// </summary>
        public void Pay(int studentId, double amount, int paymentMethodId)
        {
            if (amount <= 0)
                throw new Exception("المبلغ غير صحيح");

            using var conn = DbConnectionFactory.Create();
            using var tran = conn.BeginTransaction();

            try
            {
                double remainingBalance =
                    _installmentsRepo.GetRemainingBalance(studentId, conn, tran);

                if (remainingBalance <= 0)
                    throw new Exception("لا يوجد رصيد على الطالب");

                if (amount > remainingBalance)
                    throw new Exception($"المبلغ أكبر من الرصيد المتبقي ({remainingBalance})");

                // The payment row is written first so that its returned ID can be attached to each
                // detail row below.
                var paymentId = _paymentsRepo.Insert(new Payment
                {
                    StudentID = studentId,
                    PaymentDate = DateTime.Now.ToString("yyyy-MM-dd"),
                    TotalAmount = amount,
                    PaymentMethodID = paymentMethodId
                }, conn, tran);

                var unpaidInstallments =
                    _installmentsRepo.GetUnpaid(studentId, conn, tran).ToList();

                double remainingAmount = amount;

                // Installments are used in the order GetUnpaid returns them: for 150 against
                // unpaid remainders of 100 and 80, the first gets 100, the second 50, and the loop
                // stops once nothing is left.
                foreach (var installment in unpaidInstallments)
                {
                    if (remainingAmount <= 0)
                        break;

                    double installmentRemaining =
                        installment.Amount - installment.PaidAmount;

                    double paidNow =
                        Math.Min(remainingAmount, installmentRemaining);

                    // Each allocation updates the installment and records a matching detail row,
                    // and ReversePayment depends on these rows to undo exactly these amounts.
                    _installmentsRepo.UpdatePayment(
                        installment.InstallmentID,
                        paidNow,
                        conn,
                        tran);

                    _detailsRepo.Insert(new PaymentDetail
                    {
                        PaymentID = (int)paymentId,
                        InstallmentID = installment.InstallmentID,
                        Amount = paidNow
                    }, conn, tran);

                    remainingAmount -= paidNow;
                }

                tran.Commit();

                // Logging runs after the commit, so a rolled-back payment leaves no audit entry.
                _auditLogService.Log(
                    "دفع",
                    "دفعة",
                    (int)paymentId,
                    $"تنفيذ دفعة للطالب رقم {studentId} بقيمة {amount:N2}");
            }
            catch
            {
                // Roll back, then rethrow so the caller still sees the original exception. A
                // committed transaction has no connection left and is not rolled back.
                if (tran.Connection != null)
                    tran.Rollback();
                throw;
            }
        }

        public IEnumerable<Installment> GetInstallments(int studentId)
        {
            // A nonpositive student ID yields an empty sequence without touching the database.
            if (studentId <= 0)
                return Enumerable.Empty<Installment>();

            return _installmentsRepo.GetByStudentId(studentId);
        }

        /// <summary>
        /// Sums Amount minus PaidAmount over all of the student's installments on a fresh
        /// connection outside any transaction; IFNULL makes the result 0 when the student has no
        /// installments.
        /// </summary>
        public double GetRemainingBalance(int studentId)
        {
            using var conn = DbConnectionFactory.Create();

            return conn.ExecuteScalar<double>(@"
            SELECT IFNULL(SUM(Amount - PaidAmount), 0)
            FROM Installments
            WHERE StudentID = @StudentID",
                new { StudentID = studentId }
            );
        }

        public IEnumerable<PaymentManagementItem> SearchPayments(
            DateTime? paymentDateFrom,
            DateTime? paymentDateTo,
            string? searchText)
        {
            // Each bound is cut to its date part and formatted with the invariant culture in the
            // same yyyy-MM-dd form Pay stores, and a null bound stays null.
            string? dateFromText = paymentDateFrom?.Date.ToString(
                "yyyy-MM-dd",
                CultureInfo.InvariantCulture);

            string? dateToText = paymentDateTo?.Date.ToString(
                "yyyy-MM-dd",
                CultureInfo.InvariantCulture);

            // Search text is trimmed, and null stays null.
            return _paymentsRepo.Search(
                dateFromText,
                dateToText,
                searchText?.Trim());
        }

        public void ReversePayment(int paymentId)
        {
            if (paymentId <= 0)
                throw new Exception("الدفعة غير صحيحة");

            using var conn = DbConnectionFactory.Create();
            using var tran = conn.BeginTransaction();

            try
            {
                // The payment and its details are read inside the transaction, and a payment
                // without detail rows is rejected, so nothing is deleted that could not be handed
                // back.
                var payment = _paymentsRepo.GetById(paymentId, conn, tran);
                if (payment == null)
                    throw new Exception("الدفعة غير موجودة");

                var details = _detailsRepo.GetByPaymentId(paymentId, conn, tran).ToList();
                if (details.Count == 0)
                    throw new Exception("لا توجد تفاصيل مرتبطة بهذه الدفعة");

                // Each detail's amount goes back to its own installment, the reverse of the
                // allocation Pay made.
                foreach (var detail in details)
                {
                    _installmentsRepo.ReversePayment(
                        detail.InstallmentID,
                        detail.Amount,
                        conn,
                        tran);
                }

                // Detail rows are removed before the payment they belong to, both within the same
                // transaction.
                _detailsRepo.DeleteByPaymentId(paymentId, conn, tran);
                _paymentsRepo.Delete(paymentId, conn, tran);

                tran.Commit();

                // The payment loaded before deletion supplies the student and total for the log
                // text after its rows are gone.
                _auditLogService.Log(
                    "حذف",
                    "دفعة",
                    paymentId,
                    $"التراجع عن دفعة للطالب رقم {payment.StudentID} بقيمة {payment.TotalAmount:N2}");
            }
            catch
            {
                // A committed transaction has no connection left, so a failure after the commit is
                // rethrown as it is instead of a rollback error.
                if (tran.Connection != null)
                    tran.Rollback();
                throw;
            }
        }

        public ReceiptData GetReceiptData(int paymentId)
        {
            using var conn = DbConnectionFactory.Create();

            // The student's latest enrollment is the one with the highest EnrollmentID; its class
            // is used, falling back to the class on the student row. Because Classes is an inner
            // join, a payment whose student resolves to no class returns no row and is reported as
            // not found. A missing method, phone, year or section becomes a default or empty text.
            var payment = conn.QueryFirstOrDefault<PaymentReceiptRow>(@"
                SELECT p.PaymentID,
                       p.StudentID,
                       p.PaymentDate,
                       p.TotalAmount,
                       IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       s.FullName AS StudentName,
                       IFNULL(s.Phone, '') AS Phone,
                       c.ClassName,
                       IFNULL(ay.YearName, '') AS AcademicYearName,
                          IFNULL(sec.SectionName, '') AS SectionName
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
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE p.PaymentID = @PaymentID;",
                new { PaymentID = paymentId });

            if (payment == null)
                throw new Exception("الدفعة غير موجودة");

            // School details come from the row with SchoolInfoID 1, and when that row is absent an
            // empty SchoolInfo is used so the receipt still builds.
            var school = conn.QueryFirstOrDefault<SchoolInfo>(@"
                SELECT SchoolInfoID,
                       SchoolName,
                       PhoneNumber,
                       MobileNumber,
                       Email,
                       Address
                FROM SchoolInfo
                WHERE SchoolInfoID = 1;") ?? new SchoolInfo();

            // The landline is preferred, and the mobile number is used when it is blank.
            var schoolPhone = !string.IsNullOrWhiteSpace(school.PhoneNumber)
                ? school.PhoneNumber
                : school.MobileNumber;

            // This is the student's balance at the time of the call, so it also reflects any
            // payments made after this one.
            double remainingBalanceAfterPayment = conn.ExecuteScalar<double>(@"
                SELECT IFNULL(SUM(Amount - PaidAmount), 0)
                FROM Installments
                WHERE StudentID = @StudentID",
                new { StudentID = payment.StudentID });

            // The stored date text is parsed with the invariant culture, and an unparsable value
            // falls back to the current time.
            var paymentDate =
                DateTime.TryParse(payment.PaymentDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedPaymentDate)
                    ? parsedPaymentDate
                    : DateTime.Now;

            // TotalBalance adds the payment back to the current balance: with 300 remaining after
            // a 200 payment, the receipt shows 500 and 300. The user field takes the username,
            // then the user ID as text, then empty text when there is no current user.
            return new ReceiptData
            {
                SchoolName = school.SchoolName,
                SchoolPhone = schoolPhone,
                StudentName = payment.StudentName,
                Description =
                    $"وذلك عن الصف: {(string.IsNullOrWhiteSpace(payment.ClassName) ? "غير محدد" : payment.ClassName)}" +
                    $" - للسنة الدراسية: {(string.IsNullOrWhiteSpace(payment.AcademicYearName) ? "غير محدد" : payment.AcademicYearName)}" +
                    $" - القسم: {(string.IsNullOrWhiteSpace(payment.SectionName) ? "غير محدد" : payment.SectionName)}",
                Amount = payment.TotalAmount,
                AmountString = LibyanCurrencyHelper.ToWords(payment.TotalAmount),
                TotalBalance = remainingBalanceAfterPayment + payment.TotalAmount,
                RemainingBalance = remainingBalanceAfterPayment,
                PaymentMethodName = payment.PaymentMethodName,
                PaymentDate = paymentDate,
                UserId = Session.CurrentUser?.Username ?? Session.CurrentUser?.UserID.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
                ReceiptTitle = "إيصال قبض",
                HideBalances = false
            };
        }

        /// <summary>
        /// Dapper fills this row by matching the query's column names and aliases, such as
        /// PaymentMethodName and StudentName, to these properties. PaymentDate stays text and is
        /// parsed afterwards.
        /// </summary>
        private sealed class PaymentReceiptRow
        {
            public int PaymentID { get; set; }
            public int StudentID { get; set; }
            public string StudentName { get; set; } = string.Empty;
            public string PaymentDate { get; set; } = string.Empty;
            public double TotalAmount { get; set; }
            public string PaymentMethodName { get; set; } = string.Empty;
            public string Phone { get; set; } = string.Empty;
            public string ClassName { get; set; } = string.Empty;
            public string AcademicYearName { get; set; } = string.Empty;
            public string SectionName { get; set; } = string.Empty;
        }
    }
}
