/*
 * Handles promotion from one academic year to the next. It lists a year's enrollments with overdue
 * and already-promoted flags, records each enrollment's promotion decision, and then carries
 * students into a new year. PromoteStudents runs in one transaction: it creates new enrollments
 * only for successful or failed students, choosing the next class in the same section or repeating
 * the current one. It then generates each new enrollment's installments from the class fees minus
 * the old enrollment's discount, starting one year after the old enrollment's first due date. Any
 * exception rolls back everything created in that run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tornevex.Data;
using Tornevex.DAL.Entities;
using Tornevex.Models;
using Tornevex.Repositories;

namespace Tornevex.Services
{
    public class PromotionService
    {
        private readonly StudentEnrollmentsRepository _studentEnrollmentsRepo = new StudentEnrollmentsRepository();
        private readonly AcademicYearsRepository _academicYearsRepo = new AcademicYearsRepository();
        private readonly ClassesRepository _classesRepo = new ClassesRepository();
        private readonly InstallmentsRepository _installmentsRepo = new InstallmentsRepository();
        private readonly AuditLogService _auditLogService = new AuditLogService();

        public IEnumerable<StudentEnrollment> GetByAcademicYear(int academicYearId)
        {
            if (academicYearId <= 0)
                throw new Exception("السنة الدراسية غير صحيحة");

            var enrollments = _studentEnrollmentsRepo
                .GetByAcademicYear(academicYearId)
                .ToList();

            var promotedStudentIds = GetPromotedStudentIds(academicYearId);

            foreach (var enrollment in enrollments)
            {
                // An enrollment counts as overdue when any of the student's installments, from any
                // enrollment, is not fully paid and has a due date that DateTime.TryParse can read
                // and that falls before today; unparsable dates never count. Installments are
                // fetched once per enrollment.
                enrollment.HasOverdueInstallments = _installmentsRepo
                    .GetByStudentId(enrollment.StudentID)
                    .Any(installment =>
                        installment.PaidAmount < installment.Amount &&
                        DateTime.TryParse(installment.DueDate, out var dueDate) &&
                        dueDate.Date < DateTime.Today);

                // Students found in any academic year later than this one are flagged, using the
                // set built once above.
                enrollment.IsAlreadyPromoted = promotedStudentIds.Contains(enrollment.StudentID);
            }

            return enrollments;
        }

        public void UpdatePromotionStatus(int enrollmentId, int status)
        {
            // With allowNotDecided false, the status must fall numerically between Successful and
            // Graduated, and it is checked before the enrollment ID.
            ValidatePromotionStatus(status, false);

            if (enrollmentId <= 0)
                throw new Exception("رقم القيد غير صحيح");

            _studentEnrollmentsRepo.UpdatePromotionStatus(enrollmentId, status);

            _auditLogService.Log(
                "تعديل",
                "حالة الترفيع",
                enrollmentId,
                $"تحديث حالة الترفيع إلى {GetPromotionStatusName(status)}");
        }

        public int PromoteStudents(int oldYearId, int newYearId)
        {
            if (oldYearId <= 0 || newYearId <= 0)
                throw new Exception("السنة الدراسية غير صحيحة");

            if (oldYearId == newYearId)
                throw new Exception("يجب أن تختلف السنة الدراسية الجديدة عن السنة الحالية");

            using var conn = DbConnectionFactory.Create();
            using var tran = conn.BeginTransaction();

            try
            {
                var oldYear = _academicYearsRepo.GetById(oldYearId, conn, tran);
                var newYear = _academicYearsRepo.GetById(newYearId, conn, tran);

                if (oldYear == null || newYear == null)
                    throw new Exception("تعذر العثور على السنة الدراسية");

                var classes = _classesRepo.GetAll(conn, tran).ToList();
                // ToDictionary throws if two classes share a ClassID.
                var classLookup = classes.ToDictionary(x => x.ClassID);

                var students = _studentEnrollmentsRepo
                    .GetByAcademicYear(oldYearId, conn, tran)
                    .ToList();

                int promoted = 0;
                int skipped = 0;

                foreach (var enrollment in students)
                {
                    // Only successful or failed enrollments go on; all others are passed over
                    // without being counted as skipped.
                    if (!ShouldCreateEnrollment(enrollment.PromotionStatus))
                        continue;

                    // A student already enrolled in a year later than the old one is counted as
                    // skipped, which keeps a repeated run from enrolling the student twice.
                    if (_studentEnrollmentsRepo.ExistsForStudentInLaterAcademicYear(enrollment.StudentID, oldYearId, conn, tran))
                    {
                        skipped++;
                        continue;
                    }

                    // A class ID missing from the lookup aborts the whole run rather than skipping
                    // the student.
                    if (!classLookup.TryGetValue(enrollment.ClassID, out var currentClass))
                        throw new Exception("تعذر العثور على الصف الدراسي الحالي لبعض الطلبة");

                    var targetClass = ResolveTargetClass(enrollment, currentClass, classes);
                    // A successful student with no higher class in the section gets no new
                    // enrollment and counts as neither promoted nor skipped.
                    if (targetClass == null)
                        continue;

                    // The new enrollment starts with status 1 and an undecided promotion status,
                    // ready for the next year's decision.
                    int newEnrollmentId = (int)_studentEnrollmentsRepo.Insert(new StudentEnrollment
                    {
                        StudentID = enrollment.StudentID,
                        ClassID = targetClass.ClassID,
                        AcademicYearID = newYearId,
                        Status = 1,
                        PromotionStatus = (int)PromotionStatus.NotDecided
                    }, conn, tran);

                    var firstDueDate = ResolveFirstInstallmentDate(enrollment.StudentID, enrollment.EnrollmentID, conn, tran);

                    CreateInstallments(enrollment.StudentID, newEnrollmentId, targetClass, enrollment.DiscountAmount, firstDueDate, conn, tran);
                    promoted++;
                }

                // When every eligible student was already carried forward, the run fails and rolls
                // back; a year with no eligible students at all commits and returns 0.
                if (promoted == 0 && skipped > 0)
                    throw new Exception("تم ترحيل الطلاب من هذه السنة إلى السنة المختارة مسبقاً، لذلك لا يمكن تكرار الترحيل مرة أخرى.");

                tran.Commit();

                _auditLogService.Log(
                    "ترقية",
                    "الطلبة",
                    newYearId,
                    $"ترقية {promoted} طالب من السنة {oldYear.YearName} إلى السنة {newYear.YearName}");

                return promoted;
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

        private static bool ShouldCreateEnrollment(int promotionStatus)
            => promotionStatus == (int)PromotionStatus.Successful ||
               promotionStatus == (int)PromotionStatus.Failed;

        private static void ValidatePromotionStatus(int status, bool allowNotDecided)
        {
            if (allowNotDecided && status == (int)PromotionStatus.NotDecided)
                return;

            // The check relies on the numeric order of PromotionStatus, so any value below
            // Successful or above Graduated is rejected.
            if (status < (int)PromotionStatus.Successful || status > (int)PromotionStatus.Graduated)
                throw new Exception("حالة الترفيع غير صحيحة");
        }

        /// <summary>
        /// Any value outside the four named statuses gets the generic label.
        /// </summary>
        private static string GetPromotionStatusName(int status)
        {
            return status switch
            {
                (int)PromotionStatus.Successful => "ناجح",
                (int)PromotionStatus.Failed => "راسب",
                (int)PromotionStatus.Withdrawn => "منسحب",
                (int)PromotionStatus.Graduated => "متخرج",
                _ => "غير محدد"
            };
        }

        /// <summary>
        /// Failed students repeat their current class, and successful ones move to the lowest
        /// higher Level in the same section, with ties broken by ClassID. With levels 3, 4 and 5 in
        /// a section and current level 3, level 4 is chosen; from level 5 the result is null. Any
        /// other status also yields null.
        /// </summary>
        private static Class? ResolveTargetClass(StudentEnrollment enrollment, Class currentClass, List<Class> classes)
        {
            if (enrollment.PromotionStatus == (int)PromotionStatus.Failed)
                return currentClass;

            if (enrollment.PromotionStatus != (int)PromotionStatus.Successful)
                return null;

            return classes
                .Where(c => c.SectionID == currentClass.SectionID && c.Level > currentClass.Level)
                .OrderBy(c => c.Level)
                .ThenBy(c => c.ClassID)
                .FirstOrDefault();
        }

        private HashSet<int> GetPromotedStudentIds(int oldYearId)
        {
            // Uses its own connection with no transaction, separate from any promotion run.
            using var conn = DbConnectionFactory.Create();

            return _studentEnrollmentsRepo.GetStudentIdsInLaterAcademicYears(oldYearId, conn, null);
        }

        private DateTime ResolveFirstInstallmentDate(
            int studentId,
            int sourceEnrollmentId,
            Microsoft.Data.Sqlite.SqliteConnection conn,
            Microsoft.Data.Sqlite.SqliteTransaction tran)
        {
            var firstDueDateText = _installmentsRepo.GetFirstDueDateForEnrollment(studentId, sourceEnrollmentId, conn, tran);

            // Only exact yyyy-MM-dd text is accepted, and the parsed date moves one year ahead;
            // anything missing or unparsable starts the schedule today.
            if (DateTime.TryParseExact(
                    firstDueDateText,
                    "yyyy-MM-dd",
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out var parsedDueDate))
            {
                return parsedDueDate.AddYears(1);
            }

            return DateTime.Today;
        }

        private void CreateInstallments(
            int studentId,
            int enrollmentId,
            Class cls,
            double discountAmount,
            DateTime firstDueDate,
            Microsoft.Data.Sqlite.SqliteConnection conn,
            Microsoft.Data.Sqlite.SqliteTransaction tran)
        {
            // Zero or negative installment counts are rejected before they can be used as a
            // divisor.
            if (cls.NumberOfInstallments <= 0)
                throw new Exception("عدد الأقساط غير صحيح في الصف الدراسي");

            // Net fees never go below 0. Each installment is the per-installment share cut down to
            // whole cents, and the last one also takes the leftover: fees of 1000 over 3
            // installments give 333.33, 333.33 and 333.34.
            var netFees = Math.Max(0, Math.Round(cls.Fees - discountAmount, 2));
            var baseInstallmentAmount = Math.Floor((netFees / cls.NumberOfInstallments) * 100) / 100;
            var totalBase = baseInstallmentAmount * cls.NumberOfInstallments;
            var remainder = Math.Round(netFees - totalBase, 2);

            for (int i = 0; i < cls.NumberOfInstallments; i++)
            {
                var amount = baseInstallmentAmount;

                if (i == cls.NumberOfInstallments - 1)
                    amount = Math.Round(amount + remainder, 2);

                // Due dates step one month at a time from the first due date, and every
                // installment starts unpaid.
                _installmentsRepo.Insert(new Installment
                {
                    StudentID = studentId,
                    EnrollmentID = enrollmentId,
                    DueDate = firstDueDate.AddMonths(i).ToString("yyyy-MM-dd"),
                    Amount = amount,
                    PaidAmount = 0,
                    Status = 0
                }, conn, tran);
            }
        }
    }
}
