/*
 * Builds a per-student fee summary from that student's installments, and lets the due date of one
 * installment be changed. GetStudentDashboard reads the name and the installment rows on one
 * connection. It totals amounts and counts statuses from the raw rows, then maps each row to a
 * display item sorted by due date. UpdateInstallmentDueDate confirms inside a transaction that the
 * installment belongs to the student, then writes the new date. It logs the change only after
 * commit.
 */
using Tornevex.Models;
using Tornevex.Repositories;
using Tornevex.Data;
using Dapper;
using Tornevex.DAL.Entities;

namespace Tornevex.Services
{
    public class DashboardService
    {
        private readonly InstallmentsRepository _installmentsRepo = new();
        private readonly AuditLogService _auditLogService = new();

        public StudentDashboard GetStudentDashboard(int studentId)
        {
            using var conn = DbConnectionFactory.Create();

            // An unknown student gives an empty name rather than an exception, and the
            // installments are still read.
            var studentName = conn.ExecuteScalar<string>(
                "SELECT FullName FROM Students WHERE StudentID=@ID",
                new { ID = studentId }) ?? string.Empty;

            var installmentsRaw = _installmentsRepo.GetByStudentId(studentId, conn, null).ToList();

            // Totals use the raw, unrounded amounts. With Amount 100 and PaidAmount 120, that row
            // lowers Remaining by 20, while its item below shows 0.
            var totalFees = installmentsRaw.Sum(x => x.Amount);
            var totalPaid = installmentsRaw.Sum(x => x.PaidAmount);
            var remaining = installmentsRaw.Sum(x => x.Amount - x.PaidAmount);

            var installments = installmentsRaw
                .Select(x => new InstallmentPaymentItem
                {
                    InstallmentID = x.InstallmentID,
                    EnrollmentID = x.EnrollmentID,
                    DueDate = x.DueDate,
                    AcademicYearName = string.IsNullOrWhiteSpace(x.AcademicYearName)
                        ? "غير محددة"
                        : x.AcademicYearName!,
                    Amount = x.Amount,
                    PaidAmount = x.PaidAmount,
                    RemainingAmount = Math.Max(
                        0,
                        Math.Round(x.Amount - x.PaidAmount, 2)),
                    StatusText = x.Status switch
                    {
                        0 => "غير مدفوع",
                        1 => "مدفوع جزئياً",
                        2 => "مكتمل",
                        _ => "غير معروف"
                    }
                })
                .OrderBy(x => x.DueDate)
                .ThenBy(x => x.InstallmentID)
                .ToList();

            return new StudentDashboard
            {
                StudentName = studentName,
                TotalFees = totalFees,
                TotalPaid = totalPaid,
                Remaining = remaining,

                TotalInstallments = installmentsRaw.Count,
                PaidInstallments = installmentsRaw.Count(x => x.Status == 2),
                PartialInstallments = installmentsRaw.Count(x => x.Status == 1),
                PendingInstallments = installmentsRaw.Count(x => x.Status == 0),

                Installments = installments
            };
        }

        public void UpdateInstallmentDueDate(int studentId, int installmentId, DateTime dueDate)
        {
            if (studentId <= 0)
                throw new Exception("الطالب غير صحيح");

            if (installmentId <= 0)
                throw new Exception("القسط غير صحيح");

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();

            try
            {
                var installments = _installmentsRepo.GetByStudentId(studentId, conn, tx).ToList();

                if (installments.Count == 0)
                    throw new Exception("لا توجد أقساط لهذا الطالب");

                // The installment must be one of this student's rows, so an id belonging to
                // another student is rejected before anything is written.
                if (!installments.Any(x => x.InstallmentID == installmentId))
                    throw new Exception("القسط المحدد غير موجود");

                // Only the day is stored, as yyyy-MM-dd, and the time of dueDate is dropped.
                _installmentsRepo.UpdateDueDate(installmentId, dueDate.ToString("yyyy-MM-dd"), conn, tx);

                tx.Commit();
                _auditLogService.Log(
                    "تعديل",
                    "قسط",
                    installmentId,
                    $"تعديل تاريخ استحقاق القسط رقم {installmentId} للطالب رقم {studentId} إلى {dueDate:yyyy-MM-dd}");
            }
            catch
            {
                // A committed transaction has no connection left, so a failure after the commit is
                // rethrown as it is instead of a rollback error.
                if (tx.Connection != null)
                    tx.Rollback();
                throw;
            }
        }
    }
}
