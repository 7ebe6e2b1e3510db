/*
 * Validates academic years and saves them through AcademicYearsRepository, writing one audit entry
 * after each successful add, update or delete. Add and Delete each open their own connection and
 * transaction and pass them to the repository calls that take them, so their reads, checks and
 * writes commit or roll back together. Update calls the repository without a transaction. In every
 * method the audit entry is written only after the data is saved, so a rejected or failed change
 * leaves no audit row.
 */
using Tornevex.Models;
using Tornevex.Repositories;
using Tornevex.Data;

namespace Tornevex.Services
{
    public class AcademicYearService
    {
        private readonly AcademicYearsRepository _repo = new();
        private readonly StudentsRepository _studentsRepo = new();
        private readonly InstallmentsRepository _installmentsRepo = new();
        private readonly AuditLogService _auditLogService = new();

        public IEnumerable<AcademicYear> GetAll(bool includeInactive = true)
            => _repo.GetAll(includeInactive);

        public void Add(AcademicYear academicYear)
        {
            if (string.IsNullOrWhiteSpace(academicYear.YearName))
                throw new Exception("اسم السنة الدراسية مطلوب");

            // Any nonzero IsActive becomes 1 and zero stays 0, so for example 5 is stored as 1.
            academicYear.IsActive = academicYear.IsActive == 0 ? 0 : 1;

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();

            try
            {
                // The latest id is read before the insert, so it names the year that was newest
                // before this one. It is used only in the audit text, which has no suffix when no
                // year existed yet.
                var latestAcademicYearId = _repo.GetLatestAcademicYearId(conn, tx);
                // The new key is written back onto the caller's object, so after Add returns the
                // caller holds the saved id.
                var id = (int)_repo.Insert(academicYear, conn, tx);
                academicYear.AcademicYearID = id;
                tx.Commit();
                var relativeToText = latestAcademicYearId.HasValue
                    ? $" بعد السنة رقم {latestAcademicYearId.Value}"
                    : string.Empty;
                _auditLogService.Log("إضافة", "سنة دراسية", id, $"إضافة السنة الدراسية {academicYear.YearName}{relativeToText}");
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

        public void Update(AcademicYear academicYear)
        {
            if (academicYear.AcademicYearID <= 0)
                throw new Exception("رقم السنة الدراسية غير صحيح");

            if (string.IsNullOrWhiteSpace(academicYear.YearName))
                throw new Exception("اسم السنة الدراسية مطلوب");

            academicYear.IsActive = academicYear.IsActive == 0 ? 0 : 1;
            _repo.Update(academicYear);

            _auditLogService.Log("تعديل", "سنة دراسية", academicYear.AcademicYearID, $"تعديل السنة الدراسية {academicYear.YearName}");
        }

        public void Delete(int id)
        {
            if (id <= 0)
                throw new Exception("رقم السنة الدراسية غير صحيح");

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();

            try
            {
                var current = _repo.GetById(id, conn, tx);

                if (current == null)
                    throw new Exception("السنة الدراسية غير موجودة");

                var latestAcademicYearId = _repo.GetLatestAcademicYearId(conn, tx);

                // Only the newest year can be removed: with years 3, 4 and 5, deleting 4 throws. A
                // null latest id also differs from id, so this throws when no year exists.
                if (latestAcademicYearId != id)
                    throw new Exception("يمكن حذف آخر سنة دراسية فقط حتى يتم التراجع عن الترحيل والترقية بشكل صحيح");

                if (_installmentsRepo.HasPaidInstallmentsByAcademicYearId(id, conn, tx))
                    throw new Exception("لا يمكن حذف السنة الدراسية لأن هناك أقساطاً مدفوعة فيها");

                if (_studentsRepo.HasEnrollmentsByAcademicYearId(id))
                    throw new Exception("لا يمكن حذف هذه السنة الدراسية لأنه يوجد طلاب مسجلون فيها");

                // The three deletes run in this order inside the one transaction, so a failure at
                // any step rolls back all of them.
                _installmentsRepo.DeleteByAcademicYearId(id, conn, tx);
                _studentsRepo.DeleteEnrollmentsByAcademicYearId(id, conn, tx);
                _repo.Delete(id, conn, tx);

                tx.Commit();
                // The name comes from the row read before deletion, because the row no longer
                // exists at this point.
                _auditLogService.Log("حذف", "سنة دراسية", id, $"حذف السنة الدراسية {current.YearName}");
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
