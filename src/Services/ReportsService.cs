/*
 * Builds the school's financial reports: payments, expenses, overdue installments and a statement
 * for one student. Each Get method opens its own connection and runs parameterized SQL through
 * Dapper, passing days as yyyy-MM-dd text. It then sums the rows in memory and returns a
 * ReportResult whose Data is a DataTable of formatted strings under Arabic headers. Each Build
 * method calls a Get method, adds a header with school details and the current user, and reads the
 * DataTable back into typed rows by those same headers. A student's class comes from the newest
 * enrollment, or from the class stored on the student, except in the overdue query, which first
 * tries the installment's own enrollment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Dapper;
using Tornevex.Data;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Models.Reports;

namespace Tornevex.Services
{
    /// <summary>
    /// Has no state apart from the school info service, so any public method can be called on its
    /// own. The Build methods depend on the header texts chosen by the Create...Table helpers.
    /// </summary>
    public class ReportsService
    {
        /// <summary>
        /// BuildHeader asks this service for the school details once per call.
        /// </summary>
        private readonly SchoolInfoService _schoolInfoService = new();

        /// <summary>
        /// Target of the student header query. Dapper fills these properties by matching column
        /// names, so the SQL aliases must keep these spellings.
        /// </summary>
        private sealed class StudentReportHeader
        {
            public string FullName { get; set; } = string.Empty;
            public string ClassName { get; set; } = string.Empty;
            public string SectionName { get; set; } = string.Empty;
        }

        /// <summary>
        /// Row shape for the overdue query. OverdueAmount arrives already computed in SQL as Amount
        /// minus PaidAmount.
        /// </summary>
        private sealed class OverdueInstallmentReportItem
        {
            public string StudentName { get; set; } = string.Empty;
            public string ClassName { get; set; } = string.Empty;
            public string SectionName { get; set; } = string.Empty;
            public string Phone { get; set; } = string.Empty;
            public string DueDate { get; set; } = string.Empty;
            public double Amount { get; set; }
            public double PaidAmount { get; set; }
            public double OverdueAmount { get; set; }
        }

        /// <summary>
        /// Row shape shared by every expense detail query. Notes arrives as empty text rather than
        /// NULL because each query wraps it in IFNULL.
        /// </summary>
        private sealed class ExpenseReportItem
        {
            public string ExpenseDate { get; set; } = string.Empty;
            public string Description { get; set; } = string.Empty;
            public double Amount { get; set; }
            public string Notes { get; set; } = string.Empty;
        }

        /// <summary>
        /// Lists the expenses dated on the given day. The time part of reportDate is ignored
        /// because only its yyyy-MM-dd text is sent, and date() also reduces the stored value to
        /// the day.
        /// </summary>
        public ReportResult GetExpensesDailyReport(DateTime reportDate)
        {
            using var cn = DbConnectionFactory.Create();

            var rows = cn.Query<ExpenseReportItem>(@"
                SELECT ExpenseDate,
                       Description,
                       Amount,
                       IFNULL(Notes, '') AS Notes
                FROM Expenses
                WHERE date(ExpenseDate) = date(@ReportDate)
                ORDER BY date(ExpenseDate) DESC, ExpenseID DESC;",
                new { ReportDate = reportDate.ToString("yyyy-MM-dd") }).ToList();

            // Sums the raw amounts before the N2 rounding applied in the table. A day with no
            // expenses gives 0.
            var total = rows.Sum(x => x.Amount);

            return new ReportResult
            {
                Title = $"تقرير المصروفات اليومي - {reportDate:yyyy/MM/dd}",
                Summary = $"إجمالي المصروفات اليوم: {total:N2}",
                TotalAmount = total,
                Data = CreateExpensesTable(rows)
            };
        }

        /// <summary>
        /// Works like the daily expense report over an inclusive day range. Both ends count, so a
        /// range from a day to itself matches the daily report.
        /// </summary>
        public ReportResult GetExpensesPeriodReport(DateTime dateFrom, DateTime dateTo)
        {
            // Reversed bounds are swapped rather than rejected, so the query and the title always
            // run from the earlier day to the later one.
            if (dateFrom > dateTo)
            {
                var temp = dateTo;
                dateTo = dateFrom;
                dateFrom = temp;
            }

            using var cn = DbConnectionFactory.Create();

            var rows = cn.Query<ExpenseReportItem>(@"
                SELECT ExpenseDate,
                       Description,
                       Amount,
                       IFNULL(Notes, '') AS Notes
                FROM Expenses
                WHERE date(ExpenseDate) >= date(@DateFrom)
                  AND date(ExpenseDate) <= date(@DateTo)
                ORDER BY date(ExpenseDate) DESC, ExpenseID DESC;",
                new
                {
                    DateFrom = dateFrom.ToString("yyyy-MM-dd"),
                    DateTo = dateTo.ToString("yyyy-MM-dd")
                }).ToList();

            var total = rows.Sum(x => x.Amount);

            return new ReportResult
            {
                Title = $"تقرير المصروفات للفترة من {dateFrom:yyyy/MM/dd} إلى {dateTo:yyyy/MM/dd}",
                Summary = $"إجمالي المصروفات خلال الفترة: {total:N2}",
                TotalAmount = total,
                Data = CreateExpensesTable(rows)
            };
        }

        /// <summary>
        /// Collects the day's payments, optionally filtered by section and phone, plus the day's
        /// expenses and per-method totals for both. Only the payment queries honour sectionId and
        /// phone. The expense list and its method summary always cover the whole school.
        /// </summary>
        public ReportResult GetDailyReport(DateTime reportDate, int? sectionId = null, string? phone = null)
        {
            // A null, empty or whitespace-only phone becomes null, which turns the phone condition
            // off in SQL. Otherwise the trimmed text is matched as a substring, so " 0912 " finds
            // any phone containing 0912.
            phone = string.IsNullOrWhiteSpace(phone)
                ? null
                : phone.Trim();

            using var cn = DbConnectionFactory.Create();

            // The class comes from the student's highest EnrollmentID, or from Students.ClassID
            // when there is none. The INNER JOIN on Classes drops a payment whose resolved class
            // has no row. A missing section becomes empty text and a missing method becomes the
            // fixed fallback label.
            var rows = cn.Query<PaymentReportItem>(@"
                SELECT 
                    p.PaymentDate,
                    s.FullName AS StudentName,
                    c.ClassName,
                    IFNULL(sec.SectionName, '') AS SectionName,
                    IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethod,
                    IFNULL(s.Phone, '') AS Phone,
                    p.TotalAmount AS Amount
                FROM Payments p
                INNER JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE date(p.PaymentDate) = date(@ReportDate)
                  AND (@SectionID IS NULL OR c.SectionID = @SectionID)
                  AND (@Phone IS NULL OR IFNULL(s.Phone, '') LIKE '%' || @Phone || '%')
                ORDER BY date(p.PaymentDate) DESC, p.PaymentID DESC;",
                new
                {
                    ReportDate = reportDate.ToString("yyyy-MM-dd"),
                    SectionID = sectionId,
                    Phone = phone
                }).ToList();

            // Uses the same expense query as GetExpensesDailyReport, with no section or phone
            // filter.
            var expenses = cn.Query<ExpenseReportItem>(@"
                SELECT ExpenseDate,
                       Description,
                       Amount,
                       IFNULL(Notes, '') AS Notes
                FROM Expenses
                WHERE date(ExpenseDate) = date(@ReportDate)
                ORDER BY date(ExpenseDate) DESC, ExpenseID DESC;",
                new { ReportDate = reportDate.ToString("yyyy-MM-dd") }).ToList();

            // Totals payments per method name with the same day, section and phone filters as the
            // detail list, but through LEFT JOINs. So when no section is given, a payment whose
            // student or class row is missing still counts here although it is absent from the
            // detail rows. Grouping by the label merges NULL and unmatched methods into one line.
            var paymentsByMethod = cn.Query<PaymentMethodSummaryItem>(@"
                SELECT IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       SUM(p.TotalAmount) AS TotalAmount
                FROM Payments p
                LEFT JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                LEFT JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE date(p.PaymentDate) = date(@ReportDate)
                  AND (@SectionID IS NULL OR c.SectionID = @SectionID)
                  AND (@Phone IS NULL OR IFNULL(s.Phone, '') LIKE '%' || @Phone || '%')
                GROUP BY IFNULL(pm.MethodName, 'غير محددة')
                ORDER BY TotalAmount DESC, PaymentMethodName;",
                new
                {
                    ReportDate = reportDate.ToString("yyyy-MM-dd"),
                    SectionID = sectionId,
                    Phone = phone
                }).ToList();

            // Per-method expense totals for the day, using each expense's own PaymentMethodID.
            // Equal totals are ordered by method name.
            var expensesByMethod = cn.Query<PaymentMethodSummaryItem>(@"
                SELECT IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       SUM(e.Amount) AS TotalAmount
                FROM Expenses e
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = e.PaymentMethodID
                WHERE date(e.ExpenseDate) = date(@ReportDate)
                GROUP BY IFNULL(pm.MethodName, 'غير محددة')
                ORDER BY TotalAmount DESC, PaymentMethodName;",
                new { ReportDate = reportDate.ToString("yyyy-MM-dd") }).ToList();

            // The grand totals come from the detail lists, not from the method summaries.
            var totalPayments = rows.Sum(x => x.Amount);
            var totalExpenses = expenses.Sum(x => x.Amount);

            // TotalAmount carries the payments total, and the expenses go into their own fields so
            // the caller can show both.
            return new ReportResult
            {
                Title = $"التقرير اليومي - {reportDate:yyyy/MM/dd}{GetSectionTitleSuffix(rows.Select(x => x.SectionName), sectionId)}",
                Summary = $"إجمالي المقبوضات: {totalPayments:N2} | إجمالي المصروفات: {totalExpenses:N2}",
                TotalAmount = totalPayments,
                Data = CreatePaymentsTable(rows),
                HasExpenses = expenses.Count > 0,
                ExpensesData = CreateExpensesTable(expenses),
                TotalExpenses = totalExpenses,
                PaymentsSummaryByMethod = paymentsByMethod,
                ExpensesSummaryByMethod = expensesByMethod
            };
        }

        /// <summary>
        /// Lists unpaid or partly paid installments due strictly before asOfDate, so one due on
        /// asOfDate itself is not yet overdue. Example: amount 500, paid 200, due the day before
        /// asOfDate gives one row with OverdueAmount 300.
        /// </summary>
        public ReportResult GetOverdueReport(DateTime asOfDate, int? sectionId = null, string? phone = null)
        {
            phone = string.IsNullOrWhiteSpace(phone)
                ? null
                : phone.Trim();

            using var cn = DbConnectionFactory.Create();

            // Uses the installment's own EnrollmentID when set, otherwise the newest enrollment,
            // so an installment tied to an earlier enrollment keeps that enrollment's class. NULL
            // amounts count as 0 in the filter, so fully paid and zero-value installments are left
            // out. Rows are sorted by oldest due date first, then by student name.
            var rows = cn.Query<OverdueInstallmentReportItem>(@"
                SELECT
                    s.FullName AS StudentName,
                    c.ClassName,
                    IFNULL(sec.SectionName, '') AS SectionName,
                    IFNULL(s.Phone, '') AS Phone,
                    i.DueDate,
                    i.Amount,
                    i.PaidAmount,
                    (i.Amount - i.PaidAmount) AS OverdueAmount
                FROM Installments i
                INNER JOIN Students s ON s.StudentID = i.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = COALESCE(i.EnrollmentID, (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1))
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                WHERE date(i.DueDate) < date(@AsOfDate)
                  AND IFNULL(i.PaidAmount, 0) < IFNULL(i.Amount, 0)
                  AND (@SectionID IS NULL OR c.SectionID = @SectionID)
                  AND (@Phone IS NULL OR IFNULL(s.Phone, '') LIKE '%' || @Phone || '%')
                ORDER BY date(i.DueDate), s.FullName, i.InstallmentID;",
                new
                {
                    AsOfDate = asOfDate.ToString("yyyy-MM-dd"),
                    SectionID = sectionId,
                    Phone = phone
                }).ToList();

            // Counts installments, not students: one student with three late installments counts
            // as three.
            var total = rows.Sum(x => x.OverdueAmount);
            var count = rows.Count;

            return new ReportResult
            {
                Title = $"تقرير المتأخرات حتى {asOfDate:yyyy/MM/dd}{GetSectionTitleSuffix(rows.Select(x => x.SectionName), sectionId)}",
                Summary = $"عدد الأقساط المتأخرة: {count} | إجمالي المبلغ المتأخر: {total:N2}",
                TotalAmount = total,
                Data = CreateOverdueInstallmentsTable(rows)
            };
        }

        /// <summary>
        /// Inclusive-range form of GetDailyReport, with the same filters and result shape; each
        /// single-day test becomes a from/to pair.
        /// </summary>
        public ReportResult GetPeriodReport(DateTime dateFrom, DateTime dateTo, int? sectionId = null, string? phone = null)
        {
            // The swap happens before the phone is normalized and before any query, so the title
            // also shows the corrected order.
            if (dateFrom > dateTo)
            {
                var temp = dateTo;
                dateTo = dateFrom;
                dateFrom = temp;
            }

            phone = string.IsNullOrWhiteSpace(phone)
                ? null
                : phone.Trim();

            using var cn = DbConnectionFactory.Create();

            // Both bounds are compared after date(), so a payment stamped late on dateTo is still
            // included.
            var rows = cn.Query<PaymentReportItem>(@"
                SELECT 
                    p.PaymentDate,
                    s.FullName AS StudentName,
                    c.ClassName,
                    IFNULL(sec.SectionName, '') AS SectionName,
                    IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethod,
                    IFNULL(s.Phone, '') AS Phone,
                    p.TotalAmount AS Amount
                FROM Payments p
                INNER JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE date(p.PaymentDate) >= date(@DateFrom)
                  AND date(p.PaymentDate) <= date(@DateTo)
                  AND (@SectionID IS NULL OR c.SectionID = @SectionID)
                  AND (@Phone IS NULL OR IFNULL(s.Phone, '') LIKE '%' || @Phone || '%')
                ORDER BY date(p.PaymentDate) DESC, p.PaymentID DESC;",
                new
                {
                    DateFrom = dateFrom.ToString("yyyy-MM-dd"),
                    DateTo = dateTo.ToString("yyyy-MM-dd"),
                    SectionID = sectionId,
                    Phone = phone
                }).ToList();

            var expenses = cn.Query<ExpenseReportItem>(@"
                SELECT ExpenseDate,
                       Description,
                       Amount,
                       IFNULL(Notes, '') AS Notes
                FROM Expenses
                WHERE date(ExpenseDate) >= date(@DateFrom)
                  AND date(ExpenseDate) <= date(@DateTo)
                ORDER BY date(ExpenseDate) DESC, ExpenseID DESC;",
                new
                {
                    DateFrom = dateFrom.ToString("yyyy-MM-dd"),
                    DateTo = dateTo.ToString("yyyy-MM-dd")
                }).ToList();

            // Like the daily method summary, this uses LEFT JOINs, so it can count payments that
            // the INNER JOIN detail query leaves out.
            var paymentsByMethod = cn.Query<PaymentMethodSummaryItem>(@"
                SELECT IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       SUM(p.TotalAmount) AS TotalAmount
                FROM Payments p
                LEFT JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                LEFT JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE date(p.PaymentDate) >= date(@DateFrom)
                  AND date(p.PaymentDate) <= date(@DateTo)
                  AND (@SectionID IS NULL OR c.SectionID = @SectionID)
                  AND (@Phone IS NULL OR IFNULL(s.Phone, '') LIKE '%' || @Phone || '%')
                GROUP BY IFNULL(pm.MethodName, 'غير محددة')
                ORDER BY TotalAmount DESC, PaymentMethodName;",
                new
                {
                    DateFrom = dateFrom.ToString("yyyy-MM-dd"),
                    DateTo = dateTo.ToString("yyyy-MM-dd"),
                    SectionID = sectionId,
                    Phone = phone
                }).ToList();

            // Expense method totals for the range, again without section or phone filtering.
            var expensesByMethod = cn.Query<PaymentMethodSummaryItem>(@"
                SELECT IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethodName,
                       SUM(e.Amount) AS TotalAmount
                FROM Expenses e
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = e.PaymentMethodID
                WHERE date(e.ExpenseDate) >= date(@DateFrom)
                  AND date(e.ExpenseDate) <= date(@DateTo)
                GROUP BY IFNULL(pm.MethodName, 'غير محددة')
                ORDER BY TotalAmount DESC, PaymentMethodName;",
                new
                {
                    DateFrom = dateFrom.ToString("yyyy-MM-dd"),
                    DateTo = dateTo.ToString("yyyy-MM-dd")
                }).ToList();

            var totalPayments = rows.Sum(x => x.Amount);
            var totalExpenses = expenses.Sum(x => x.Amount);

            return new ReportResult
            {
                Title = $"تقرير الفترة من {dateFrom:yyyy/MM/dd} إلى {dateTo:yyyy/MM/dd}{GetSectionTitleSuffix(rows.Select(x => x.SectionName), sectionId)}",
                Summary = $"إجمالي المقبوضات: {totalPayments:N2} | إجمالي المصروفات: {totalExpenses:N2}",
                TotalAmount = totalPayments,
                Data = CreatePaymentsTable(rows),
                HasExpenses = expenses.Count > 0,
                ExpensesData = CreateExpensesTable(expenses),
                TotalExpenses = totalExpenses,
                PaymentsSummaryByMethod = paymentsByMethod,
                ExpensesSummaryByMethod = expensesByMethod
            };
        }

        /// <summary>
        /// Builds one student's payment history with totals. Every row shows the student's current
        /// class and section, taken from the newest enrollment, not the class at the time of
        /// payment.
        /// </summary>
        public ReportResult GetStudentReport(int studentId)
        {
            using var cn = DbConnectionFactory.Create();

            var rows = cn.Query<StudentPaymentReportItem>(@"
                SELECT 
                    p.PaymentDate,
                    c.ClassName,
                    IFNULL(sec.SectionName, '') AS SectionName,
                    IFNULL(pm.MethodName, 'غير محددة') AS PaymentMethod,
                    p.TotalAmount AS Amount
                FROM Payments p
                INNER JOIN Students s ON s.StudentID = p.StudentID
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = p.PaymentMethodID
                WHERE p.StudentID = @StudentID
                ORDER BY date(p.PaymentDate) DESC, p.PaymentID DESC;",
                new { StudentID = studentId }).ToList();

            // Returns null when no student has this ID, and also when the resolved class has no
            // row, because of the INNER JOIN.
            var student = cn.QueryFirstOrDefault<StudentReportHeader>(@"
                SELECT s.FullName,
                       c.ClassName,
                       IFNULL(sec.SectionName, '') AS SectionName
                FROM Students s
                LEFT JOIN StudentEnrollments se ON se.EnrollmentID = (
                    SELECT se2.EnrollmentID
                    FROM StudentEnrollments se2
                    WHERE se2.StudentID = s.StudentID
                    ORDER BY se2.EnrollmentID DESC
                    LIMIT 1)
                INNER JOIN Classes c ON c.ClassID = COALESCE(se.ClassID, s.ClassID)
                LEFT JOIN Sections sec ON sec.SectionID = c.SectionID
                WHERE s.StudentID = @StudentID;",
                new { StudentID = studentId });

            // The fallback text includes the numeric ID, so a missing student still gets a
            // readable title.
            var fullName = student?.FullName ?? $"الطالب رقم {studentId}";

            // Outstanding balance across all of the student's installments, including those not
            // yet due; an overpaid installment lowers the sum. IFNULL returns 0 when the student
            // has none. Example: installments of 500 with 200 paid and 300 with 300 paid give 300.
            var remainingBalance = cn.ExecuteScalar<double>(@"
                SELECT IFNULL(SUM(Amount - PaidAmount), 0)
                FROM Installments
                WHERE StudentID = @StudentID;",
                new { StudentID = studentId });

            // Taken from the payment rows, independent of the PaidAmount values stored on
            // installments.
            var totalPaid = rows.Sum(x => x.Amount);

            // The suffix has the form " - Class / Section". BuildStudentReportData relies on that
            // " - " to cut the name back out of the title.
            var titleSuffix = student == null
                ? string.Empty
                : " - " + student.ClassName + " / " + student.SectionName;

            return new ReportResult
            {
                Title = "تقرير الطالب - " + fullName + titleSuffix,
                Summary = $"إجمالي المدفوعات: {totalPaid:N2} | الرصيد المتبقي: {remainingBalance:N2}",
                TotalAmount = totalPaid,
                RemainingBalance = remainingBalance,
                HasRemainingBalance = true,
                Data = CreateStudentPaymentsTable(rows)
            };
        }

        /// <summary>
        /// Columns added by name alone are string columns. These header texts are the keys
        /// MapPaymentsToRows reads, so both must change together.
        /// </summary>
        private static DataTable CreatePaymentsTable(IEnumerable<PaymentReportItem> rows)
        {
            var table = new DataTable();

            table.Columns.Add("التاريخ");
            table.Columns.Add("الطالب");
            table.Columns.Add("الصف");
            table.Columns.Add("القسم");
            table.Columns.Add("طريقة الدفع");
            table.Columns.Add("رقم الهاتف");
            table.Columns.Add("المبلغ");

            foreach (var row in rows)
            {
                // The amount goes in as N2 text in the current culture; for example, 1234.5
                // becomes 1,234.50 under an English culture.
                table.Rows.Add(
                    row.PaymentDate,
                    row.StudentName,
                    row.ClassName,
                    row.SectionName,
                    row.PaymentMethod,
                    row.Phone,
                    row.Amount.ToString("N2")
                );
            }

            return table;
        }

        /// <summary>
        /// These headers are the keys MapExpensesToRows reads, both for the expense report and for
        /// the expense part of the daily and period reports.
        /// </summary>
        private static DataTable CreateExpensesTable(IEnumerable<ExpenseReportItem> rows)
        {
            var table = new DataTable();

            table.Columns.Add("التاريخ");
            table.Columns.Add("البيان");
            table.Columns.Add("المبلغ");
            table.Columns.Add("ملاحظات");

            foreach (var row in rows)
            {
                table.Rows.Add(
                    row.ExpenseDate,
                    row.Description,
                    row.Amount.ToString("N2"),
                    row.Notes
                );
            }

            return table;
        }

        /// <summary>
        /// Same as the payments table without student and phone columns, because the title names
        /// the student. BuildStudentReportData reads these headers.
        /// </summary>
        private static DataTable CreateStudentPaymentsTable(IEnumerable<StudentPaymentReportItem> rows)
        {
            var table = new DataTable();

            table.Columns.Add("التاريخ");
            table.Columns.Add("الصف");
            table.Columns.Add("القسم");
            table.Columns.Add("طريقة الدفع");
            table.Columns.Add("المبلغ");

            foreach (var row in rows)
            {
                table.Rows.Add(
                    row.PaymentDate,
                    row.ClassName,
                    row.SectionName,
                    row.PaymentMethod,
                    row.Amount.ToString("N2")
                );
            }

            return table;
        }

        /// <summary>
        /// All three amount columns hold N2 text, and BuildOverdueReportData parses them back by
        /// these headers.
        /// </summary>
        private static DataTable CreateOverdueInstallmentsTable(IEnumerable<OverdueInstallmentReportItem> rows)
        {
            var table = new DataTable();

            table.Columns.Add("الطالب");
            table.Columns.Add("الصف");
            table.Columns.Add("القسم");
            table.Columns.Add("رقم الهاتف");
            table.Columns.Add("تاريخ الاستحقاق");
            table.Columns.Add("قيمة القسط");
            table.Columns.Add("المدفوع");
            table.Columns.Add("المبلغ المتأخر");

            foreach (var row in rows)
            {
                table.Rows.Add(
                    row.StudentName,
                    row.ClassName,
                    row.SectionName,
                    row.Phone,
                    row.DueDate,
                    row.Amount.ToString("N2"),
                    row.PaidAmount.ToString("N2"),
                    row.OverdueAmount.ToString("N2")
                );
            }

            return table;
        }

        /// <summary>
        /// Runs GetDailyReport and turns its tables into typed rows for printing. The header reuses
        /// the title and summary that GetDailyReport formatted.
        /// </summary>
        public DailyAndPeriodReportData BuildDailyReportData(DateTime reportDate, int? sectionId = null, string? phone = null)
        {
            var result = GetDailyReport(reportDate, sectionId, phone);
            var header = BuildHeader(result.Title, result.Summary);

            return new DailyAndPeriodReportData
            {
                Header = header,
                Payments = MapPaymentsToRows(result.Data),
                TotalPayments = result.TotalAmount,
                Expenses = result.ExpensesData != null
                    ? MapExpensesToRows(result.ExpensesData)
                    : new List<ExpenseReportRow>(),
                TotalExpenses = result.TotalExpenses
            };
        }

        /// <summary>
        /// Period counterpart of BuildDailyReportData, with the same mapping.
        /// </summary>
        public DailyAndPeriodReportData BuildPeriodReportData(DateTime dateFrom, DateTime dateTo, int? sectionId = null, string? phone = null)
        {
            var result = GetPeriodReport(dateFrom, dateTo, sectionId, phone);
            var header = BuildHeader(result.Title, result.Summary);

            return new DailyAndPeriodReportData
            {
                Header = header,
                Payments = MapPaymentsToRows(result.Data),
                TotalPayments = result.TotalAmount,
                Expenses = result.ExpensesData != null
                    ? MapExpensesToRows(result.ExpensesData)
                    : new List<ExpenseReportRow>(),
                TotalExpenses = result.TotalExpenses
            };
        }

        /// <summary>
        /// Turns GetStudentReport's result into printable data. The student name is recovered from
        /// the title instead of being queried again.
        /// </summary>
        public StudentReportData BuildStudentReportData(int studentId)
        {
            var result = GetStudentReport(studentId);
            var header = BuildHeader(result.Title, result.Summary);

            // double.TryParse without a style uses the current culture with Float and
            // AllowThousands, so N2 text such as 1,234.50 reads back as 1234.5. Text that does not
            // parse yields 0.
            var rows = result.Data.AsEnumerable().Select(r => new StudentPaymentReportRow
            {
                PaymentDate = r["التاريخ"]?.ToString() ?? string.Empty,
                ClassName = r["الصف"]?.ToString() ?? string.Empty,
                SectionName = r["القسم"]?.ToString() ?? string.Empty,
                PaymentMethod = r["طريقة الدفع"]?.ToString() ?? string.Empty,
                Amount = double.TryParse(r["المبلغ"]?.ToString(), out var amount) ? amount : 0
            }).ToList();

            // Removing the title prefix and splitting on " - " leaves the name first. Example:
            // "Name - Class / Section" splits into "Name" and "Class / Section". With no student
            // row there is no suffix, so the whole fallback text becomes the name. A name that
            // itself contains " - " is cut at its first occurrence.
            var titleParts = result.Title.Replace("تقرير الطالب - ", string.Empty).Split(new[] { " - " }, StringSplitOptions.None);
            var studentName = titleParts.FirstOrDefault() ?? string.Empty;

            return new StudentReportData
            {
                Header = header,
                StudentName = studentName,
                Payments = rows,
                TotalPaid = result.TotalAmount,
                RemainingBalance = result.RemainingBalance
            };
        }

        /// <summary>
        /// TotalOverdue is the unrounded sum of the SQL values, so it can differ by a fraction from
        /// the sum of the parsed rows.
        /// </summary>
        public OverdueReportData BuildOverdueReportData(DateTime asOfDate, int? sectionId = null, string? phone = null)
        {
            var result = GetOverdueReport(asOfDate, sectionId, phone);
            var header = BuildHeader(result.Title, result.Summary);

            // Each N2 column is read back by its header with the default current-culture parse. A
            // failed parse zeroes only that one amount.
            var rows = result.Data.AsEnumerable().Select(r => new OverdueReportRow
            {
                StudentName = r["الطالب"]?.ToString() ?? string.Empty,
                ClassName = r["الصف"]?.ToString() ?? string.Empty,
                SectionName = r["القسم"]?.ToString() ?? string.Empty,
                Phone = r["رقم الهاتف"]?.ToString() ?? string.Empty,
                DueDate = r["تاريخ الاستحقاق"]?.ToString() ?? string.Empty,
                Amount = double.TryParse(r["قيمة القسط"]?.ToString(), out var amount) ? amount : 0,
                PaidAmount = double.TryParse(r["المدفوع"]?.ToString(), out var paid) ? paid : 0,
                OverdueAmount = double.TryParse(r["المبلغ المتأخر"]?.ToString(), out var overdue) ? overdue : 0
            }).ToList();

            return new OverdueReportData
            {
                Header = header,
                Rows = rows,
                TotalOverdue = result.TotalAmount
            };
        }

        /// <summary>
        /// Expense-only report over a range. GetExpensesPeriodReport swaps reversed dates.
        /// </summary>
        public ExpensesReportData BuildExpensesReportData(DateTime dateFrom, DateTime dateTo)
        {
            var result = GetExpensesPeriodReport(dateFrom, dateTo);
            var header = BuildHeader(result.Title, result.Summary);

            return new ExpensesReportData
            {
                Header = header,
                Rows = MapExpensesToRows(result.Data),
                TotalExpenses = result.TotalAmount
            };
        }

        /// <summary>
        /// Combines the report's title and summary with the school name, a contact phone, the user
        /// who printed it and the time. PrintedBy is empty when no user is logged in, and PrintDate
        /// is local time when the header is built.
        /// </summary>
        private ReportHeader BuildHeader(string title, string summary)
        {
            var school = _schoolInfoService.Get();
            // The landline comes first; the mobile number is used only when PhoneNumber is null,
            // empty or whitespace.
            var phone = !string.IsNullOrWhiteSpace(school.PhoneNumber) ? school.PhoneNumber : school.MobileNumber;

            return new ReportHeader
            {
                SchoolName = school.SchoolName,
                SchoolPhone = phone,
                ReportTitle = title,
                Summary = summary,
                PrintedBy = Session.CurrentUser?.Username ?? string.Empty,
                PrintDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm")
            };
        }

        /// <summary>
        /// Reads cells by the headers of CreatePaymentsTable, so renaming a header there makes the
        /// indexer throw. Amounts travel as N2 text in the current culture, and the parse with
        /// NumberStyles.Any in that same culture gives back the amount rounded to two decimals.
        /// TotalPayments comes from the unrounded sum, so it can differ slightly from the sum of
        /// these rows.
        /// </summary>
        private static List<PaymentReportRow> MapPaymentsToRows(DataTable table)
        {
            return table.AsEnumerable().Select(r => new PaymentReportRow
            {
                PaymentDate = r["التاريخ"]?.ToString() ?? string.Empty,
                StudentName = r["الطالب"]?.ToString() ?? string.Empty,
                ClassName = r["الصف"]?.ToString() ?? string.Empty,
                SectionName = r["القسم"]?.ToString() ?? string.Empty,
                PaymentMethod = r["طريقة الدفع"]?.ToString() ?? string.Empty,
                Phone = r["رقم الهاتف"]?.ToString() ?? string.Empty,
                Amount = double.TryParse(r["المبلغ"]?.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out var amount) ? amount : 0
            }).ToList();
        }

        /// <summary>
        /// Pairs with CreateExpensesTable, so a missing header makes the indexer throw. Amounts are
        /// parsed with NumberStyles.Any in the current culture, the same one that formatted them.
        /// </summary>
        private static List<ExpenseReportRow> MapExpensesToRows(DataTable table)
        {
            return table.AsEnumerable().Select(r => new ExpenseReportRow
            {
                ExpenseDate = r["التاريخ"]?.ToString() ?? string.Empty,
                Description = r["البيان"]?.ToString() ?? string.Empty,
                Amount = double.TryParse(r["المبلغ"]?.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out var amount) ? amount : 0,
                Notes = r["ملاحظات"]?.ToString() ?? string.Empty
            }).ToList();
        }

        /// <summary>
        /// Adds the section name to a title only when filtering by section. The name comes from the
        /// first row with a non-blank section, so an empty result gives no suffix even though a
        /// section was chosen. Example: sectionId 3 with section names "" and "A" gives a suffix
        /// naming A.
        /// </summary>
        private static string GetSectionTitleSuffix(IEnumerable<string> sectionNames, int? sectionId)
        {
            if (!sectionId.HasValue)
                return string.Empty;

            var first = sectionNames.FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
            return string.IsNullOrWhiteSpace(first)
                ? string.Empty
                : " - القسم: " + first;
        }
    }
}
