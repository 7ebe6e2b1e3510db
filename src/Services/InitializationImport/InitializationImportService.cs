/*
 * Loads a school's starting data from an Excel workbook with sheets for the academic year, classes
 * and students, and writes it into SQLite once, during the first run. ValidateAndPreview reads all
 * three sheets, collects every validation error and returns summary counts without touching the
 * database. ExecuteImport repeats that check inside one transaction and then inserts the year, the
 * sections and classes, and the students with their enrollments, installments and opening
 * balances. At the end it sets the InitializationImportCompleted setting.
 * CanRunInitializationImport checks that setting and the first-run state, so a finished or skipped
 * import blocks any later attempt.
 */
using ClosedXML.Excel;
using Dapper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Tornevex.Data;
using Tornevex.Models;
using Tornevex.Repositories;

namespace Tornevex.Services.InitializationImport
{
    public class InitializationImportService
    {
        /// <summary>
        /// Each repository is created with the service, but every public method opens its own
        /// connection through DbConnectionFactory and passes that connection and its transaction to
        /// the repositories.
        /// </summary>
        private readonly SystemSettingsRepository _settingsRepo = new SystemSettingsRepository();
        private readonly InitializationStateRepository _stateRepo = new InitializationStateRepository();
        private readonly SectionsRepository _sectionsRepo = new SectionsRepository();
        private readonly AcademicYearsRepository _academicYearsRepo = new AcademicYearsRepository();
        private readonly StudentEnrollmentsRepository _enrollmentsRepo = new StudentEnrollmentsRepository();
        private readonly AuditLogService _auditLogService = new AuditLogService();

        /// <summary>
        /// Worksheets are found by these names without regard to case, so a sheet named "students"
        /// is also accepted.
        /// </summary>
        private const string AcademicYearSheetName = "AcademicYear";
        private const string ClassesSheetName = "Classes";
        private const string StudentsSheetName = "Students";

        /// <summary>
        /// Opens a short-lived connection and runs the check below with no transaction.
        /// </summary>
        public bool CanRunInitializationImport()
        {
            using var conn = DbConnectionFactory.Create();
            return CanRunInitializationImport(conn, null);
        }

        /// <summary>
        /// Both conditions must hold: the state repository must report a first run, and the
        /// completed flag must not be set yet. ExecuteImport calls this overload with its own
        /// transaction, so the check and the inserts happen in the same unit of work.
        /// </summary>
        public bool CanRunInitializationImport(SqliteConnection conn, SqliteTransaction? tran)
        {
            if (!_stateRepo.IsFirstRun(conn, tran))
                return false;

            bool completed = _settingsRepo.IsInitializationImportCompleted(conn, tran);
            if (completed)
                return false;

            return true;
        }

        /// <summary>
        /// Setting the same completed flag that a real import sets makes CanRunInitializationImport
        /// return false from now on. Outside the first run, nothing is written and the empty
        /// transaction is just committed.
        /// </summary>
        public void MarkInitializationImportSkipped()
        {
            using var conn = DbConnectionFactory.Create();
            using var tran = conn.BeginTransaction();

            if (!_stateRepo.IsFirstRun(conn, tran))
            {
                tran.Commit();
                return;
            }

            _settingsRepo.SetBool("InitializationImportCompleted", true, conn, tran);

            tran.Commit();
        }

        /// <summary>
        /// Errors come back in three ways: a missing file returns one message, a read failure
        /// returns only the message of the first exception, and rule violations from ValidateRows
        /// are all collected together. The preview is still filled in when there are validation
        /// errors, so the caller decides what to do with a non-empty error list.
        /// </summary>
        public (InitializationImportPreview preview, List<string> errors) ValidateAndPreview(string excelPath)
        {
            var errors = new List<string>();

            try
            {
                if (string.IsNullOrWhiteSpace(excelPath) || !File.Exists(excelPath))
                    return (new InitializationImportPreview(), new List<string>() { "ملف الإكسل غير موجود." });

                using var wb = new XLWorkbook(excelPath);

                AcademicYearRow year;
                List<ClassRow> classes;
                List<StudentRow> students;

                // The readers throw on a missing sheet, a missing required column or a bad
                // required cell. Stopping here skips rule validation, because the row lists would
                // be incomplete.
                try
                {
                    year = ReadAcademicYear(wb);
                    classes = ReadClasses(wb);
                    students = ReadStudents(wb);
                }
                catch (Exception ex)
                {
                    errors.Add(ex.Message);
                    return (new InitializationImportPreview(), errors);
                }

                errors.AddRange(ValidateRows(year, classes, students));

                // Sections are counted as distinct non-blank names, ignoring case. Only positive
                // balances count toward the opening total, so three students with 100, 0 and
                // 50.505 give 2 students and Math.Round(150.505, 2).
                var preview = new InitializationImportPreview
                {
                    TotalSections = classes
                        .Select(x => x.SectionName.Trim())
                        .Where(x => !string.IsNullOrWhiteSpace(x))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .Count(),
                    TotalClasses = classes.Count,
                    TotalStudents = students.Count,
                    StudentsWithPreviousBalance = students.Count(x => x.PreviousBalance > 0),
                    TotalOpeningBalance = Math.Round(
                        students.Where(x => x.PreviousBalance > 0).Sum(x => x.PreviousBalance),
                        2)
                };

                return (preview, errors);
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
                return (new InitializationImportPreview(), errors);
            }
        }

        /// <summary>
        /// Each insert uses the transaction opened here, so a failure at any student leaves the
        /// database as it was before the call. Validation runs before any insert, and its errors
        /// are joined one per line into the thrown exception.
        /// </summary>
        public void ExecuteImport(string excelPath)
        {
            using var conn = DbConnectionFactory.Create();
            using var tran = conn.BeginTransaction();

            if (!CanRunInitializationImport(conn, tran))
                throw new Exception("تم تعطيل الاستيراد أو أن النظام ليس في أول تشغيل.");

            var (preview, errors) = ValidateAndPreview(excelPath);
            if (errors.Count > 0)
                throw new Exception(string.Join(Environment.NewLine, errors));

            try
            {
                // The workbook is opened and parsed again here, after the validation pass, so the
                // rows inserted below come from a fresh read of the same file.
                using var wb = new XLWorkbook(excelPath);

                var year = ReadAcademicYear(wb);
                var classes = ReadClasses(wb);
                var students = ReadStudents(wb);

                int yearId = (int)_academicYearsRepo.Insert(new AcademicYear
                {
                    YearName = year.YearName,
                    IsActive = year.IsActive
                }, conn, tran);

                // This ensures the fallback section exists, the same literal ReadClasses uses for
                // a blank or missing SectionName, even when no class row refers to it.
                _sectionsRepo.Ensure("عام", conn, tran);

                // There are two lookups: one by lower-cased (section, class) pair, and one by
                // class name alone. The second holds only names that appear in exactly one
                // section, each starting at 0 and filled in with the real ID once that class is
                // inserted.
                var classIdByKey = new Dictionary<(string sectionKey, string classKey), int>();
                var classIdByNameIfUnique = classes
                    .GroupBy(x => x.ClassName.Trim(), StringComparer.OrdinalIgnoreCase)
                    .Where(g => g.Select(x => x.SectionName.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).Count() == 1)
                    .ToDictionary(g => g.Key, _ => 0, StringComparer.OrdinalIgnoreCase);

                foreach (var cls in classes)
                {
                    // Ensure returns the ID of the named section and creates it if needed, so
                    // classes that share a section name share one row.
                    int sectionId = (int)_sectionsRepo.Ensure(cls.SectionName, conn, tran);

                    // The insert and last_insert_rowid() run as one command on the same
                    // connection, so the scalar returned is the ID of this class row.
                    long classId = conn.ExecuteScalar<long>(@"
                        INSERT INTO Classes (ClassName, SectionID, Level, Fees, NumberOfInstallments)
                        VALUES (@ClassName, @SectionID, @Level, @Fees, @NumberOfInstallments);
                        SELECT last_insert_rowid();", new
                    {
                        ClassName = cls.ClassName,
                        SectionID = sectionId,
                        Level = cls.Level,
                        Fees = cls.Fees,
                        NumberOfInstallments = (int)cls.NumberOfInstallments
                    }, tran);

                    var sectionKey = (cls.SectionName ?? string.Empty).Trim().ToLowerInvariant();
                    var classKey = (cls.ClassName ?? string.Empty).Trim().ToLowerInvariant();
                    classIdByKey[(sectionKey, classKey)] = (int)classId;

                    // A name that appears in more than one section was left out of this
                    // dictionary, so for such names the name-only lookup stays empty and students
                    // must give a section.
                    if (classIdByNameIfUnique.ContainsKey(cls.ClassName.Trim()))
                        classIdByNameIfUnique[cls.ClassName.Trim()] = (int)classId;
                }

                foreach (var s in students)
                {
                    // Returns null when the student gives no class name, or when the section/class
                    // pair or the name alone cannot be matched. That aborts the whole import.
                    var classId = ResolveClassId(classIdByKey, classIdByNameIfUnique, s.SectionName, s.ClassName);
                    if (classId == null)
                        throw new Exception("الصف غير موجود للطالب: " + s.FullName);

                    // Each student gets today's date, as invariant yyyy-MM-dd text, for
                    // registration. The same date is used as the first installment due date below.
                    string today = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                    long studentId = conn.ExecuteScalar<long>(@"
                        INSERT INTO Students (FullName, ClassID, DiscountAmount, Phone, RegistrationDate, Status, StudentCode, Notes)
                        VALUES (@FullName, @ClassID, 0, @Phone, @RegistrationDate, 1, @StudentCode, @Notes);
                        SELECT last_insert_rowid();", new
                    {
                        FullName = s.FullName,
                        ClassID = classId.Value,
                        Phone = string.IsNullOrWhiteSpace(s.Phone) ? null : s.Phone,
                        RegistrationDate = today,
                        StudentCode = s.StudentCode,
                        Notes = s.Notes
                    }, tran);

                    // The enrollment ties the student to the new academic year and the resolved
                    // class. Its ID is needed before the installments can be created.
                    int enrollmentId = (int)_enrollmentsRepo.Insert(new StudentEnrollment
                    {
                        StudentID = (int)studentId,
                        ClassID = classId.Value,
                        AcademicYearID = yearId,
                        Status = 1,
                        PromotionStatus = 0
                    }, conn, tran);

                    // Fees and the installment count come from the matching ClassRow in the sheet,
                    // not from the database row just inserted.
                    var cls = ResolveClassInfo(classes, s.SectionName, s.ClassName);
                    CreateInstallments((int)studentId, enrollmentId, cls, DateTime.Today, conn, tran);

                    // An opening balance row is written only for a positive balance, with
                    // PaidAmount starting at 0. Zero balances create no row.
                    if (s.PreviousBalance > 0)
                    {
                        conn.Execute(@"
                            INSERT INTO OpeningBalances (StudentID, AcademicYearID, Amount, PaidAmount)
                            VALUES (@StudentID, @AcademicYearID, @Amount, 0);", new
                        {
                            StudentID = (int)studentId,
                            AcademicYearID = yearId,
                            Amount = Math.Round(s.PreviousBalance, 2)
                        }, tran);
                    }
                }

                _settingsRepo.SetBool("InitializationImportCompleted", true, conn, tran);

                // The commit comes before the audit log call, so an error while logging can no
                // longer undo the import.
                tran.Commit();

                _auditLogService.Log(
                    actionType: "Import",
                    entityName: "Initialization",
                    entityId: null,
                    details: $"تم استيراد البيانات الأولية من ملف Excel. Classes={preview.TotalClasses}, Students={preview.TotalStudents}");
            }
            catch
            {
                // This undoes every insert, including the academic year, sections and the
                // completed flag. A committed transaction has no connection left, so a failure
                // after the commit is rethrown as it is instead of a rollback error.
                if (tran.Connection != null)
                    tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// With a section, only the exact lower-cased pair matches, with no fallback to the name
        /// alone. Without a section, the name-only dictionary is used, and an entry still at 0
        /// counts as not found.
        /// </summary>
        private static int? ResolveClassId(
            Dictionary<(string sectionKey, string classKey), int> classIdByKey,
            Dictionary<string, int> classIdByNameIfUnique,
            string sectionName,
            string className)
        {
            if (string.IsNullOrWhiteSpace(className))
                return null;

            if (!string.IsNullOrWhiteSpace(sectionName))
            {
                var key = (sectionName.Trim().ToLowerInvariant(), className.Trim().ToLowerInvariant());
                return classIdByKey.TryGetValue(key, out var id) ? id : null;
            }

            return classIdByNameIfUnique.TryGetValue(className.Trim(), out var id2) && id2 > 0 ? id2 : null;
        }

        /// <summary>
        /// The exact section and class match wins. If there is none, or no section is given, the
        /// first class row with that name is used. This returns the same row the ID lookup matched,
        /// because validation rejects duplicate pairs.
        /// </summary>
        private static ClassRow ResolveClassInfo(List<ClassRow> classRows, string sectionName, string className)
        {
            if (!string.IsNullOrWhiteSpace(sectionName))
            {
                var exact = classRows.FirstOrDefault(x =>
                    x.ClassName.Trim().Equals(className.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    x.SectionName.Trim().Equals(sectionName.Trim(), StringComparison.OrdinalIgnoreCase));
                if (exact != null)
                    return exact;
            }

            var byClass = classRows.FirstOrDefault(x => x.ClassName.Trim().Equals(className.Trim(), StringComparison.OrdinalIgnoreCase));
            if (byClass != null)
                return byClass;

            throw new Exception("تعذر تحديد الصف الدراسي: " + className);
        }

        /// <summary>
        /// Splits the class fees into monthly installments, with the rounding remainder added to
        /// the last one, so the installments add up to the rounded fee total.
        /// </summary>
        private static void CreateInstallments(
            int studentId,
            int enrollmentId,
            ClassRow cls,
            DateTime firstDueDate,
            SqliteConnection conn,
            SqliteTransaction tran)
        {
            // ValidateRows already rejects these rows. This check still guards the division and
            // loop below.
            if (cls.NumberOfInstallments <= 0)
                throw new Exception("عدد الأقساط غير صحيح في الصف الدراسي");

            // Negative fees are clamped to 0. Each part is floored to whole cents. Example: 1000
            // over 3 gives part 333.33, used 999.99 and remainder 0.01, so the amounts are 333.33,
            // 333.33 and 333.34.
            double total = Math.Max(0, Math.Round(cls.Fees, 2));
            double part = Math.Floor((total / cls.NumberOfInstallments) * 100) / 100.0;
            double used = part * cls.NumberOfInstallments;
            double remainder = Math.Round(total - used, 2);

            for (int i = 0; i < cls.NumberOfInstallments; i++)
            {
                double amount = part;
                // Only the last installment gets the remainder. Rounding again clears
                // floating-point noise such as 333.34000000000003.
                if (i == cls.NumberOfInstallments - 1)
                    amount = Math.Round(amount + remainder, 2);

                conn.Execute(@"
                    INSERT INTO Installments (StudentID, EnrollmentID, DueDate, Amount, PaidAmount, Status)
                    VALUES (@StudentID, @EnrollmentID, @DueDate, @Amount, 0, 0);", new
                {
                    StudentID = studentId,
                    EnrollmentID = enrollmentId,
                    DueDate = firstDueDate.AddMonths(i).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    Amount = amount
                }, tran);
            }
        }

        /// <summary>
        /// Checks the parsed rows against the business rules and returns every message instead of
        /// stopping at the first. An empty list means ExecuteImport may go ahead.
        /// </summary>
        private static List<string> ValidateRows(AcademicYearRow year, List<ClassRow> classes, List<StudentRow> students)
        {
            var errors = new List<string>();

            if (string.IsNullOrWhiteSpace(year.YearName))
                errors.Add("AcademicYear: YearName مطلوب.");

            if (classes.Count == 0)
                errors.Add("Classes: يجب إضافة صف واحد على الأقل.");

            // Only the first duplicated section and class pair is reported, even if there are
            // several. The pair is compared trimmed and lower-cased.
            var dupClassesKey = classes
                .GroupBy(x => (sec: x.SectionName.Trim().ToLowerInvariant(), cls: x.ClassName.Trim().ToLowerInvariant()))
                .FirstOrDefault(g => g.Count() > 1);
            if (dupClassesKey != null)
            {
                var first = dupClassesKey.First();
                errors.Add($"Classes: يوجد تكرار في ClassName داخل نفس القسم. القسم='{first.SectionName}', الصف='{first.ClassName}'");
            }

            // Within one section each Level must be unique. Two classes with Level 2 in the same
            // section produce one error, showing that level.
            var dupLevel = classes
                .GroupBy(x => (sec: x.SectionName.Trim().ToLowerInvariant(), level: x.Level))
                .FirstOrDefault(g => g.Count() > 1);
            if (dupLevel != null)
            {
                var sec = dupLevel.First().SectionName.Trim();
                errors.Add($"Classes: يوجد تكرار في Level داخل القسم '{sec}' (Level={dupLevel.Key.level})");
            }

            foreach (var c in classes)
            {
                if (string.IsNullOrWhiteSpace(c.SectionName))
                    errors.Add("Classes: SectionName مطلوب للصف " + c.ClassName + ".");

                if (string.IsNullOrWhiteSpace(c.ClassName))
                    errors.Add("Classes: ClassName مطلوب.");

                if (c.Level <= 0)
                    errors.Add("Classes: Level غير صحيح للصف " + c.ClassName + ".");

                if (c.Fees <= 0)
                    errors.Add("Classes: Fees يجب أن تكون > 0 للصف " + c.ClassName + ".");

                if (c.NumberOfInstallments <= 0)
                    errors.Add("Classes: NumberOfInstallments يجب أن تكون > 0 للصف " + c.ClassName + ".");
            }

            // The class-name set is used to check that each student's class exists. The count of
            // distinct sections per name decides whether a student must give a SectionName to
            // avoid an ambiguous match.
            var classNamesSet = classes.Select(x => x.ClassName.Trim()).ToHashSet(StringComparer.OrdinalIgnoreCase);
            var classNameSectionCount = classes
                .GroupBy(x => x.ClassName.Trim(), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(
                    g => g.Key,
                    g => g.Select(x => x.SectionName.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct(StringComparer.OrdinalIgnoreCase).Count(),
                    StringComparer.OrdinalIgnoreCase);

            // Student codes are compared trimmed and ignoring case, so "a1" and "A1 " collide.
            // Only the first duplicated code is named.
            var dupStudentCode = students
                .GroupBy(x => x.StudentCode.Trim(), StringComparer.OrdinalIgnoreCase)
                .FirstOrDefault(g => g.Count() > 1)?.Key;
            if (!string.IsNullOrWhiteSpace(dupStudentCode))
                errors.Add("Students: يوجد تكرار في StudentCode: " + dupStudentCode);

            foreach (var s in students)
            {
                if (string.IsNullOrWhiteSpace(s.StudentCode))
                    errors.Add("Students: StudentCode مطلوب (الطالب: " + s.FullName + ").");

                if (string.IsNullOrWhiteSpace(s.FullName))
                    errors.Add("Students: FullName مطلوب (StudentCode: " + s.StudentCode + ").");

                // A student whose class name is in no class row can get this error and also the
                // pair-mismatch error below.
                if (string.IsNullOrWhiteSpace(s.ClassName) || !classNamesSet.Contains(s.ClassName.Trim()))
                    errors.Add("Students: ClassName غير موجود (StudentCode: " + s.StudentCode + ").");

                if (!string.IsNullOrWhiteSpace(s.ClassName) &&
                    classNameSectionCount.TryGetValue(s.ClassName.Trim(), out var count) && count > 1 &&
                    string.IsNullOrWhiteSpace(s.SectionName))
                {
                    errors.Add($"Students: يجب تحديد SectionName لأن اسم الصف '{s.ClassName}' موجود في أكثر من قسم (StudentCode: {s.StudentCode}).");
                }

                // This check runs only when both section and class are given. The message lists
                // the sections that do contain the class, or says the class is missing entirely.
                if (!string.IsNullOrWhiteSpace(s.SectionName) &&
                    !string.IsNullOrWhiteSpace(s.ClassName) &&
                    !classes.Any(c => c.ClassName.Trim().Equals(s.ClassName.Trim(), StringComparison.OrdinalIgnoreCase) &&
                                      c.SectionName.Trim().Equals(s.SectionName.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    var normalizedClassName = s.ClassName.Trim();
                    var normalizedSectionName = s.SectionName.Trim();
                    var sectionsForClass = classes
                        .Where(c => c.ClassName.Trim().Equals(normalizedClassName, StringComparison.OrdinalIgnoreCase))
                        .Select(c => c.SectionName.Trim())
                        .Where(x => !string.IsNullOrWhiteSpace(x))
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .ToList();

                    if (sectionsForClass.Count > 0)
                    {
                        errors.Add($"Students: القسم/الصف غير مطابقين لـ Classes. المدخلات: SectionName='{normalizedSectionName}', ClassName='{normalizedClassName}'. الأقسام المتاحة لهذا الصف: {string.Join(", ", sectionsForClass)} (StudentCode: {s.StudentCode}).");
                    }
                    else
                    {
                        errors.Add($"Students: SectionName/ClassName غير موجودين في Classes. المدخلات: SectionName='{normalizedSectionName}', ClassName='{normalizedClassName}' (StudentCode: {s.StudentCode}).");
                    }
                }

                if (s.PreviousBalance < 0)
                    errors.Add("Students: PreviousBalance يجب أن يكون >= 0 (StudentCode: " + s.StudentCode + ").");
            }

            return errors;
        }

        /// <summary>
        /// The sheet must have a header row with YearName and exactly one data row. An IsActive
        /// value other than 0 or 1 falls back to 1, and so does a missing column.
        /// </summary>
        private static AcademicYearRow ReadAcademicYear(XLWorkbook workbook)
        {
            var ws = workbook.Worksheets.FirstOrDefault(x => x.Name.Equals(AcademicYearSheetName, StringComparison.OrdinalIgnoreCase))
                     ?? throw new Exception("لا يوجد Sheet باسم AcademicYear.");

            var headerRow = ws.FirstRowUsed();
            if (headerRow == null)
                throw new Exception("AcademicYear: لا يوجد بيانات.");

            var headers = GetHeaders(headerRow);

            int colYearName = GetRequiredColumn(headers, "YearName", AcademicYearSheetName);
            int? colIsActive = GetOptionalColumn(headers, "IsActive");

            var dataRows = ws.RowsUsed()
                .Where(r => r.RowNumber() > headerRow.RowNumber())
                .ToList();

            if (dataRows.Count != 1)
                throw new Exception("AcademicYear: يجب أن يحتوي على صف واحد فقط.");

            var row = dataRows[0];
            string yearName = CellParsing.GetRequiredString(AcademicYearSheetName, "YearName", row.Cell(colYearName).Value, row.RowNumber());
            // The cast truncates, so 0.9 becomes 0 and 1.7 becomes 1 before the range check.
            int isActive = colIsActive != null ? (int)CellParsing.GetOptionalDouble(row.Cell(colIsActive.Value).Value) : 1;
            if (isActive != 0 && isActive != 1) isActive = 1;

            return new AcademicYearRow(yearName, isActive);
        }

        /// <summary>
        /// An empty Classes sheet gives an empty list, which ValidateRows then reports. SectionName
        /// is optional, while the other four columns are required and parsed per row.
        /// </summary>
        private static List<ClassRow> ReadClasses(XLWorkbook workbook)
        {
            var ws = workbook.Worksheets.FirstOrDefault(x => x.Name.Equals(ClassesSheetName, StringComparison.OrdinalIgnoreCase))
                     ?? throw new Exception("لا يوجد Sheet باسم Classes.");

            var headerRow = ws.FirstRowUsed();
            if (headerRow == null) return new List<ClassRow>();

            var headers = GetHeaders(headerRow);

            int? colSection = GetOptionalColumn(headers, "SectionName");
            int colClassName = GetRequiredColumn(headers, "ClassName", ClassesSheetName);
            int colLevel = GetRequiredColumn(headers, "Level", ClassesSheetName);
            int colFees = GetRequiredColumn(headers, "Fees", ClassesSheetName);
            int colInst = GetRequiredColumn(headers, "NumberOfInstallments", ClassesSheetName);

            // Data rows are the used rows below the header. Blank rows are not in RowsUsed and are
            // skipped.
            var rows = ws.RowsUsed()
                .Where(r => r.RowNumber() > headerRow.RowNumber())
                .ToList();

            var result = new List<ClassRow>();
            foreach (var r in rows)
            {
                // A missing SectionName column, or a cell for which GetOptionalString returns
                // null, puts the class in the fallback section that ExecuteImport ensures.
                string section = colSection != null ? (CellParsing.GetOptionalString(r.Cell(colSection.Value).Value) ?? "عام") : "عام";
                string className = CellParsing.GetRequiredString(ClassesSheetName, "ClassName", r.Cell(colClassName).Value, r.RowNumber());
                int level = CellParsing.GetRequiredInt(ClassesSheetName, "Level", r.Cell(colLevel).Value, r.RowNumber());
                double fees = CellParsing.GetRequiredDouble(ClassesSheetName, "Fees", r.Cell(colFees).Value, r.RowNumber());
                int inst = CellParsing.GetRequiredInt(ClassesSheetName, "NumberOfInstallments", r.Cell(colInst).Value, r.RowNumber());

                result.Add(new ClassRow(section, className, level, fees, inst));
            }

            return result;
        }

        /// <summary>
        /// An empty Students sheet yields no students and no error. StudentCode, FullName and
        /// ClassName are required, and the other columns may be absent.
        /// </summary>
        private static List<StudentRow> ReadStudents(XLWorkbook workbook)
        {
            var ws = workbook.Worksheets.FirstOrDefault(x => x.Name.Equals(StudentsSheetName, StringComparison.OrdinalIgnoreCase))
                     ?? throw new Exception("لا يوجد Sheet باسم Students.");

            var headerRow = ws.FirstRowUsed();
            if (headerRow == null) return new List<StudentRow>();

            var headers = GetHeaders(headerRow);

            int colStudentCode = GetRequiredColumn(headers, "StudentCode", StudentsSheetName);
            int colFullName = GetRequiredColumn(headers, "FullName", StudentsSheetName);
            int? colPhone = GetOptionalColumn(headers, "Phone");
            int? colSection = GetOptionalColumn(headers, "SectionName");
            int colClassName = GetRequiredColumn(headers, "ClassName", StudentsSheetName);
            int? colBalance = GetOptionalColumn(headers, "PreviousBalance");
            int? colNotes = GetOptionalColumn(headers, "Notes");

            var rows = ws.RowsUsed()
                .Where(r => r.RowNumber() > headerRow.RowNumber())
                .ToList();

            var result = new List<StudentRow>();
            foreach (var r in rows)
            {
                string studentCode = CellParsing.GetRequiredString(StudentsSheetName, "StudentCode", r.Cell(colStudentCode).Value, r.RowNumber());
                string fullName = CellParsing.GetRequiredString(StudentsSheetName, "FullName", r.Cell(colFullName).Value, r.RowNumber());
                string className = CellParsing.GetRequiredString(StudentsSheetName, "ClassName", r.Cell(colClassName).Value, r.RowNumber());
                string? sectionName = colSection != null ? CellParsing.GetOptionalString(r.Cell(colSection.Value).Value) : null;
                string? phone = colPhone != null ? CellParsing.GetOptionalString(r.Cell(colPhone.Value).Value) : null;
                string notes = colNotes != null ? CellParsing.GetOptionalString(r.Cell(colNotes.Value).Value) : null;
                // Without a PreviousBalance column every balance is 0, so no opening balance rows
                // are written.
                double balance = colBalance != null ? CellParsing.GetOptionalDouble(r.Cell(colBalance.Value).Value) : 0;

                result.Add(new StudentRow(studentCode, fullName, phone, sectionName, className, balance, notes));
            }

            return result;
        }

        /// <summary>
        /// Maps each trimmed, non-blank header text to its column number, ignoring case. When a
        /// header name repeats, the leftmost column is kept.
        /// </summary>
        private static Dictionary<string, int> GetHeaders(IXLRow headerRow)
        {
            var dict = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (var cell in headerRow.CellsUsed())
            {
                string key = (cell.GetString() ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(key)) continue;
                if (!dict.ContainsKey(key))
                    dict.Add(key, cell.Address.ColumnNumber);
            }
            return dict;
        }

        /// <summary>
        /// Throws with the sheet and column name in the message, which ValidateAndPreview passes
        /// back as its only error.
        /// </summary>
        private static int GetRequiredColumn(Dictionary<string, int> headers, string columnName, string sheetName)
        {
            if (!headers.TryGetValue(columnName, out var col))
                throw new Exception(sheetName + ": العمود " + columnName + " غير موجود.");
            return col;
        }

        /// <summary>
        /// Returns null instead of throwing, and each caller falls back to its own default for that
        /// column.
        /// </summary>
        private static int? GetOptionalColumn(Dictionary<string, int> headers, string columnName)
        {
            return headers.TryGetValue(columnName, out var col) ? col : (int?)null;
        }
    }
}
