/*
 * Application services check input, tidy it, pass it to repositories and write an audit entry once
 * a change succeeds. Student, section and enrollment writes run on one connection and transaction,
 * which are handed to every repository call. They commit before logging, and on any error they
 * roll back if the transaction is still open and rethrow. School info is kept as a single record
 * with ID 1. Users get hashed passwords and permission flags that depend on their role. Each
 * service builds its own repositories and audit logger as fields, and bad input throws a plain
 * Exception with a user-facing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tornevex.Data;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Repositories;
using Student = Tornevex.DAL.Entities.Student;
using Installment = Tornevex.DAL.Entities.Installment;

namespace Tornevex.Services
{
    public class SchoolInfoService
    {
        private readonly SchoolInfoRepository _repo = new();
        private readonly AuditLogService _auditLogService = new();

        public SchoolInfo? Get()
            => _repo.Get();

        public void Save(SchoolInfo schoolInfo)
        {
            if (string.IsNullOrWhiteSpace(schoolInfo.SchoolName))
                throw new Exception("اسم المدرسة مطلوب");

            // The ID is forced to 1 on every save, so each call targets the same single school
            // record, and the audit entry uses that same ID.
            schoolInfo.SchoolInfoID = 1;
            schoolInfo.SchoolName = schoolInfo.SchoolName.Trim();
            // Optional contact fields are trimmed, and a null value becomes an empty string, so
            // the repository never receives null for them.
            schoolInfo.PhoneNumber = schoolInfo.PhoneNumber?.Trim() ?? string.Empty;
            schoolInfo.MobileNumber = schoolInfo.MobileNumber?.Trim() ?? string.Empty;
            schoolInfo.Email = schoolInfo.Email?.Trim() ?? string.Empty;
            schoolInfo.Address = schoolInfo.Address?.Trim() ?? string.Empty;

            _repo.Save(schoolInfo);
            // The audit entry is written only after the save returns; if the repository throws,
            // nothing is logged.
            _auditLogService.Log("تعديل", "بيانات المدرسة", 1, $"تم حفظ بيانات المدرسة: {schoolInfo.SchoolName}");
        }
    }

    public class SectionService
    {
        private readonly SectionsRepository _repo = new();
        private readonly StudentsRepository _studentsRepo = new();
        private readonly AuditLogService _auditLogService = new();

        public IEnumerable<Section> GetAll() => _repo.GetAll();

        /// <summary>
        /// The repository call takes the name as given, while the audit message uses the trimmed
        /// name; the ID it returns is what the caller receives.
        /// </summary>
        public long Ensure(string sectionName)
        {
            if (string.IsNullOrWhiteSpace(sectionName))
            {
                throw new Exception("اسم القسم مطلوب");
            }

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();
            try
            {
                long id = _repo.Ensure(sectionName, conn, tx);

                tx.Commit();
                _auditLogService.Log("إضافة", "قسم", (int)id, $"إضافة أو اعتماد القسم {sectionName.Trim()}");
                return id;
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

    public class StudentService
    {
        private readonly StudentsRepository _studentsRepo = new();
        private readonly ClassesRepository _classesRepo = new();
        private readonly InstallmentsRepository _installmentsRepo = new();
        private readonly StudentEnrollmentsRepository _studentEnrollmentsRepo = new();
        private readonly AuditLogService _auditLogService = new();

        public IEnumerable<StudentListItem> GetAll()
            => _studentsRepo.GetAll();

        /// <summary>
        /// The steps run in this order: trial limit, field checks, due date parsing, then one
        /// transaction that inserts the student, the enrollment and every installment.
        /// </summary>
        public long CreateStudent(Student student)
        {
            var licenseService = new LicenseService();

            if (licenseService.IsTrial())
            {
                // The count is read outside the transaction, and the limit is inclusive: with a
                // maximum of 50 and 50 students already stored, the next insert is refused.
                int currentStudents = _studentsRepo.GetCount();
                int maxStudents = licenseService.GetMaxStudents();

                if (currentStudents >= maxStudents)
                {
                    throw new Exception(
                        $"وصلت للحد الأقصى في النسخة التجريبية ({maxStudents} طلاب).\n" +
                        "يرجى تفعيل البرنامج للتمكن من إضافة المزيد من الطلاب.");
                }
            }

            if (string.IsNullOrWhiteSpace(student.FullName))
                throw new Exception("اسم الطالب مطلوب");

            if (student.ClassID <= 0)
                throw new Exception("الصف غير صحيح");

            if (student.AcademicYearID <= 0)
                throw new Exception("السنة الدراسية غير صحيحة");

            if (string.IsNullOrWhiteSpace(student.Phone))
                throw new Exception("رقم الهاتف مطلوب");

            if (string.IsNullOrWhiteSpace(student.RegistrationDate))
                throw new Exception("تاريخ التسجيل غير صحيح");

            if (string.IsNullOrWhiteSpace(student.FirstInstallmentDueDate))
                throw new Exception("تاريخ استحقاق أول قسط غير صحيح");

            if (student.DiscountAmount < 0)
                throw new Exception("قيمة التخفيض غير صحيحة");

            // Only the exact four-digit-year, two-digit-month, two-digit-day pattern is accepted,
            // so single-digit months or days fail the parse.
            if (!DateTime.TryParseExact(student.FirstInstallmentDueDate,
                "yyyy-MM-dd",
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out var firstDueDate))
            {
                throw new Exception("تاريخ استحقاق أول قسط غير صحيح");
            }

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();
            try
            {
                long studentId = _studentsRepo.Insert(student, conn, tx);

                // The new enrollment starts with Status 1 and PromotionStatus 0, and its ID is
                // cast to int so it can be stamped on each installment.
                int enrollmentId = (int)_studentEnrollmentsRepo.Insert(new StudentEnrollment
                {
                    StudentID = (int)studentId,
                    ClassID = student.ClassID,
                    AcademicYearID = student.AcademicYearID,
                    Status = 1,
                    PromotionStatus = 0
                }, conn, tx);

                // The class is read inside the same transaction after the inserts; a missing class
                // throws into the catch, which rolls back the student and enrollment rows.
                var schoolClass = _classesRepo.GetById(student.ClassID, conn, tx);
                if (schoolClass == null)
                    throw new Exception("الصف غير موجود");

                // Truncating to whole cents keeps every installment but the last equal. For
                // example, Fees 1000 with discount 100 gives 900; over 7 installments 900/7 =
                // 128.571…, floored to 128.57; 7 × 128.57 = 899.99 leaves 0.01, so the last
                // installment is 128.58. A discount larger than the fees clamps the total to 0.
                double remainingToInstall = Math.Max(0, System.Math.Round(schoolClass.Fees - student.DiscountAmount, 2));
                double amountPerInstallment = Math.Floor(remainingToInstall / schoolClass.NumberOfInstallments * 100.0) / 100.0;
                double distributedAmount = amountPerInstallment * schoolClass.NumberOfInstallments;
                double finalRemainder = Math.Round(remainingToInstall - distributedAmount, 2);

                // This range check (1 to 6 inclusive) runs after the student and enrollment
                // inserts, so a bad interval throws inside the try and those rows are rolled back.
                if (student.InstallmentIntervalMonths < 1 || student.InstallmentIntervalMonths > 6)
                    throw new Exception("الفترة بين الأقساط يجب أن تكون بين 1 و 6 أشهر");

                // When the class has zero installments the loop body never runs, and the student
                // is saved with no installment rows.
                for (int i = 0; i < schoolClass.NumberOfInstallments; i++)
                {
                    double installmentAmount = amountPerInstallment;
                    // Only the final installment absorbs the cent remainder, so the amounts always
                    // add up to the rounded total.
                    if (i == schoolClass.NumberOfInstallments - 1)
                        installmentAmount += finalRemainder;

                    var installment = new Installment
                    {
                        StudentID = (int)studentId,
                        EnrollmentID = enrollmentId,
                        DueDate = firstDueDate
                            .AddMonths(i * student.InstallmentIntervalMonths)
                            .ToString("yyyy-MM-dd"),
                        Amount = installmentAmount,
                        PaidAmount = 0,
                        Status = 0
                    };

                    _installmentsRepo.Insert(installment, conn, tx);
                }

                tx.Commit();
                _auditLogService.Log("إضافة", "طالب", (int)studentId, $"إضافة الطالب {student.FullName}");
                return studentId;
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

        /// <summary>
        /// The checks match CreateStudent except for the first due date and the trial limit, and
        /// existing installments are never touched here.
        /// </summary>
        public void UpdateStudent(Student student)
        {
            if (student.StudentID <= 0)
                throw new Exception("الطالب غير صحيح");

            if (string.IsNullOrWhiteSpace(student.FullName))
                throw new Exception("اسم الطالب مطلوب");

            if (student.ClassID <= 0)
                throw new Exception("الصف غير صحيح");

            if (student.AcademicYearID <= 0)
                throw new Exception("السنة الدراسية غير صحيحة");

            if (string.IsNullOrWhiteSpace(student.Phone))
                throw new Exception("رقم الهاتف مطلوب");

            if (string.IsNullOrWhiteSpace(student.RegistrationDate))
                throw new Exception("تاريخ التسجيل غير صحيح");

            if (student.DiscountAmount < 0)
                throw new Exception("قيمة التخفيض غير صحيحة");

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();
            try
            {
                // The class must exist before anything is written; otherwise the student update
                // would point at a missing class.
                var schoolClass = _classesRepo.GetById(student.ClassID, conn, tx);
                if (schoolClass == null)
                    throw new Exception("الصف غير موجود");

                _studentsRepo.Update(student, conn, tx);

                // Only the most recent enrollment is moved to the new class and year; if the
                // student has none, a new enrollment is created instead.
                int? latestEnrollmentId = _studentsRepo.GetLatestEnrollmentId(student.StudentID, conn, tx);

                if (latestEnrollmentId.HasValue)
                {
                    _studentsRepo.UpdateEnrollment(
                        latestEnrollmentId.Value,
                        student.ClassID,
                        student.AcademicYearID,
                        conn,
                        tx);
                }
                else
                {
                    _studentsRepo.InsertEnrollment(
                        student.StudentID,
                        student.ClassID,
                        student.AcademicYearID,
                        conn,
                        tx);
                }

                tx.Commit();
                _auditLogService.Log("تعديل", "طالب", student.StudentID, $"تعديل بيانات الطالب {student.FullName}");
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

        /// <summary>
        /// Installments go first, then enrollments, then the student, so rows that carry the
        /// student's ID are removed before the student row itself, all in one transaction.
        /// </summary>
        public void DeleteStudent(int studentId)
        {
            if (studentId <= 0)
                throw new Exception("الطالب غير صحيح");

            using var conn = DbConnectionFactory.Create();
            using var tx = conn.BeginTransaction();
            try
            {
                _installmentsRepo.DeleteByStudentId(studentId, conn, tx);
                _studentsRepo.DeleteEnrollmentsByStudentId(studentId, conn, tx);
                _studentsRepo.Delete(studentId, conn, tx);

                tx.Commit();
                _auditLogService.Log("حذف", "طالب", studentId, $"حذف الطالب رقم {studentId}");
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

    public class UserService
    {
        private readonly UsersRepository _repo = new();
        private readonly AuditLogsRepository _auditLogsRepo = new();
        private readonly AuditLogService _auditLogService = new();

        /// <summary>
        /// The duplicate check and the insert are separate calls outside any transaction, and the
        /// username is stored untrimmed, so a name with surrounding spaces is treated as a
        /// different name.
        /// </summary>
        public void AddUser(
            string username,
            string password,
            string role,
            bool canAccessReports,
            bool canAccessPayments,
            bool canAccessExpenses,
            bool canEditStudentData,
            bool canAddStudentData)
        {
            if (string.IsNullOrWhiteSpace(username))
                throw new Exception("اسم المستخدم مطلوب");

            if (string.IsNullOrWhiteSpace(password))
                throw new Exception("كلمة المرور مطلوبة");

            var existing = _repo.GetByUsername(username);
            if (existing != null)
                throw new Exception("اسم المستخدم موجود مسبقًا");

            string normalizedRole = NormalizeRole(role);
            // An Admin gets every permission flag set to 1 whatever flags were passed in; for the
            // User role each flag follows its argument.
            bool isAdmin = normalizedRole == "Admin";

            var user = new User
            {
                Username = username,
                PasswordHash = PasswordHelper.Hash(password),
                Role = normalizedRole,
                IsActive = 1,
                CanAccessReports = isAdmin || canAccessReports ? 1 : 0,
                CanAccessPayments = isAdmin || canAccessPayments ? 1 : 0,
                CanAccessExpenses = isAdmin || canAccessExpenses ? 1 : 0,
                CanEditStudentData = isAdmin || canEditStudentData ? 1 : 0,
                CanAddStudentData = isAdmin || canAddStudentData ? 1 : 0
            };

            long id = _repo.Insert(user);
            _auditLogService.Log("إضافة", "مستخدم", (int)id, $"إضافة المستخدم {username}");
        }

        /// <summary>
        /// The user object is saved as given, apart from the role being normalised and, for Admin,
        /// every permission being forced to 1; non-admin flags are kept as passed.
        /// </summary>
        public void UpdateUser(User user)
        {
            user.Role = NormalizeRole(user.Role);

            if (user.Role == "Admin")
            {
                user.CanAccessReports = 1;
                user.CanAccessPayments = 1;
                user.CanAccessExpenses = 1;
                user.CanEditStudentData = 1;
                user.CanAddStudentData = 1;
            }

            _repo.Update(user);
            _auditLogService.Log("تعديل", "مستخدم", user.UserID, $"تعديل بيانات المستخدم {user.Username}");
        }

        public void ChangePassword(int userId, string newPassword)
        {
            // The new password is hashed before storage, and the audit message names the user by
            // ID only.
            string hashedPassword = PasswordHelper.Hash(newPassword);
            _repo.UpdatePassword(userId, hashedPassword);
            _auditLogService.Log("تعديل", "مستخدم", userId, $"تغيير كلمة مرور المستخدم رقم {userId}");
        }

        public void ToggleActive(int userId, bool isActive)
        {
            // The user is found by scanning the full list, then written back whole with only
            // IsActive changed; an unknown ID throws before any write.
            var user = _repo.GetAll().FirstOrDefault(x => x.UserID == userId);
            if (user == null)
                throw new Exception("المستخدم غير موجود");

            user.IsActive = isActive ? 1 : 0;
            _repo.Update(user);
            _auditLogService.Log("تعديل", "مستخدم", userId, $"تغيير حالة المستخدم {user.Username} إلى {(isActive ? "مفعل" : "غير مفعل")}");
        }

        public IEnumerable<User> GetAll()
            => _repo.GetAll();

        public void Delete(int id)
        {
            // The user is read before deletion so the audit message can show the username; if no
            // match is found, the message falls back to the numeric ID.
            var user = _repo.GetAll().FirstOrDefault(x => x.UserID == id);
            // Audit references to the user are cleared before the user row is deleted, and the
            // audit entry for the deletion is written afterwards.
            _auditLogsRepo.ClearUserReference(id);
            _repo.Delete(id);
            _auditLogService.Log("حذف", "مستخدم", id, $"حذف المستخدم {user?.Username ?? id.ToString()}");
        }

        /// <summary>
        /// Comparison is case-insensitive after trimming, so " admin " becomes "Admin", while null,
        /// empty or any other text becomes "User".
        /// </summary>
        private static string NormalizeRole(string? role)
        {
            return string.Equals(role?.Trim(), "Admin", StringComparison.OrdinalIgnoreCase)
                ? "Admin"
                : "User";
        }

    }
}
