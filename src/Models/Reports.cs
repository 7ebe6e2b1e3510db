/*
 * Printable report data, each class made of a shared ReportHeader, typed row lists and totals. The
 * totals are plain properties set apart from the lists and not summed from them, so whatever fills
 * a report must keep each total in step with its rows.
 */
namespace Tornevex.Models.Reports
{
    // The printable shapes that ReportsService's Build* methods fill.

    public class ReportHeader
    {
        public string SchoolName { get; set; } = string.Empty;
        public string SchoolPhone { get; set; } = string.Empty;
        public string ReportTitle { get; set; } = string.Empty;
        public string Summary { get; set; } = string.Empty;
        public string PrintedBy { get; set; } = string.Empty;
        /// <summary>
        /// Text, so its format is whatever the filler writes.
        /// </summary>
        public string PrintDate { get; set; } = string.Empty;
    }

    public class PaymentReportRow
    {
        public string PaymentDate { get; set; } = string.Empty;
        public string StudentName { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
        public string PaymentMethod { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        /// <summary>
        /// Money as a double, while the date stays a string.
        /// </summary>
        public double Amount { get; set; }
    }

    public class ExpenseReportRow
    {
        public string ExpenseDate { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public double Amount { get; set; }
        /// <summary>
        /// A non-null string here, while Expense.Notes in Models is nullable.
        /// </summary>
        public string Notes { get; set; } = string.Empty;
    }

    public class StudentPaymentReportRow
    {
        public string PaymentDate { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
        public string PaymentMethod { get; set; } = string.Empty;
        public double Amount { get; set; }
    }

    public class OverdueReportRow
    {
        public string StudentName { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string DueDate { get; set; } = string.Empty;
        public double Amount { get; set; }
        public double PaidAmount { get; set; }
        /// <summary>
        /// Stored next to Amount and PaidAmount rather than computed from them.
        /// </summary>
        public double OverdueAmount { get; set; }
    }

    public class DailyAndPeriodReportData
    {
        public ReportHeader Header { get; set; } = new ReportHeader();
        /// <summary>
        /// Lists start empty, never null, so a report with no data has zero rows rather than a
        /// missing list.
        /// </summary>
        public List<PaymentReportRow> Payments { get; set; } = new List<PaymentReportRow>();
        public double TotalPayments { get; set; }
        public List<ExpenseReportRow> Expenses { get; set; } = new List<ExpenseReportRow>();
        /// <summary>
        /// Payment and expense totals are kept apart, and no net figure is held here.
        /// </summary>
        public double TotalExpenses { get; set; }
    }

    public class StudentReportData
    {
        public ReportHeader Header { get; set; } = new ReportHeader();
        public string StudentName { get; set; } = string.Empty;
        public List<StudentPaymentReportRow> Payments { get; set; } = new List<StudentPaymentReportRow>();
        public double TotalPaid { get; set; }
        /// <summary>
        /// Held beside TotalPaid, and no fee total is held here to check it against.
        /// </summary>
        public double RemainingBalance { get; set; }
    }

    public class OverdueReportData
    {
        public ReportHeader Header { get; set; } = new ReportHeader();
        public List<OverdueReportRow> Rows { get; set; } = new List<OverdueReportRow>();
        public double TotalOverdue { get; set; }
    }

    public class ExpensesReportData
    {
        public ReportHeader Header { get; set; } = new ReportHeader();
        public List<ExpenseReportRow> Rows { get; set; } = new List<ExpenseReportRow>();
        public double TotalExpenses { get; set; }
    }
}
