/*
 * Plain data classes that carry rows between the database and the forms, plus an enum of promotion
 * outcomes. Most dates are held as strings and money as double. Optional links such as a payment
 * method are nullable ints, so a missing link reads as null rather than 0. A few classes add
 * values that are computed in code or kept beside stored ones, and ReportResult bundles DataTables
 * with totals for each payment method.
 */
using System.Data;

namespace Tornevex.Models
{
    // Property names follow the column aliases of the repositories' SQL, because Dapper maps by
    // name. Flags stored as SQLite integers stay int (0 or 1), as the callers compare them.

    public class User
    {
        public int UserID { get; set; }
        public string Username { get; set; } = string.Empty;
        public string PasswordHash { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to the string "User" unless another value is set.
        /// </summary>
        public string Role { get; set; } = "User";
        /// <summary>
        /// A user built in code starts active, and every permission flag below starts at 0.
        /// </summary>
        public int IsActive { get; set; } = 1;
        public int CanAccessReports { get; set; }
        public int CanAccessPayments { get; set; }
        public int CanAccessExpenses { get; set; }
        public int CanEditStudentData { get; set; }
        public int CanAddStudentData { get; set; }
    }

    public class Section
    {
        public int SectionID { get; set; }
        public string SectionName { get; set; } = string.Empty;
    }

    public class Class
    {
        public int ClassID { get; set; }
        public string ClassName { get; set; } = string.Empty;
        public int SectionID { get; set; }
        public string SectionName { get; set; } = string.Empty;
        public int Level { get; set; }
        /// <summary>
        /// Fees and NumberOfInstallments sit side by side; nothing here splits the fee into
        /// instalments.
        /// </summary>
        public double Fees { get; set; }
        public int NumberOfInstallments { get; set; }
    }

    public class AcademicYear
    {
        public int AcademicYearID { get; set; }
        public string YearName { get; set; } = string.Empty;
        /// <summary>
        /// Active by default when created in code.
        /// </summary>
        public int IsActive { get; set; } = 1;
    }

    /// <summary>
    /// The stored PromotionStatus values, as PromotionForm's combo keys show.
    /// </summary>
    public enum PromotionStatus
    {
        /// <summary>
        /// The values are explicit because they are stored as integers; renumbering would change
        /// the meaning of rows already saved.
        /// </summary>
        NotDecided = 0,
        Successful = 1,
        Failed = 2,
        Withdrawn = 3,
        Graduated = 4
    }

    public class StudentEnrollment
    {
        public int EnrollmentID { get; set; }
        public int StudentID { get; set; }
        public string StudentName { get; set; } = string.Empty;
        public int ClassID { get; set; }
        public string ClassName { get; set; } = string.Empty;
        public int AcademicYearID { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// Holds the int value of a PromotionStatus member, so compare it with a cast such as
        /// (int)PromotionStatus.Failed, which is 2.
        /// </summary>
        public int PromotionStatus { get; set; }
        public double DiscountAmount { get; set; }

        // Filled by PromotionService.GetByAcademicYear, not by the query.
        public bool HasOverdueInstallments { get; set; }
        public bool IsAlreadyPromoted { get; set; }

        /// <summary>
        /// Computed on every read from IsAlreadyPromoted; it has no setter.
        /// </summary>
        public string PromotionStateText => IsAlreadyPromoted ? "تم الترحيل" : "لم يتم الترحيل";
    }

    public class StudentListItem
    {
        /// <summary>
        /// Holds both the IDs and the display names of the class, section and academic year for one
        /// student.
        /// </summary>
        public int StudentID { get; set; }
        public string FullName { get; set; } = string.Empty;
        public int ClassID { get; set; }
        public string ClassName { get; set; } = string.Empty;
        public int SectionID { get; set; }
        public string SectionName { get; set; } = string.Empty;
        public int AcademicYearID { get; set; }
        public string AcademicYearName { get; set; } = string.Empty;
        public double DiscountAmount { get; set; }
        public string? Phone { get; set; }
        public string RegistrationDate { get; set; } = string.Empty;
        public int Status { get; set; }
    }

    public class StudentEnrollmentMigrationItem
    {
        public int EnrollmentID { get; set; }
        public int StudentID { get; set; }
        public int ClassID { get; set; }
        public string FullName { get; set; } = string.Empty;
        public double DiscountAmount { get; set; }
    }

    public class PaymentMethod
    {
        public int PaymentMethodID { get; set; }
        public string MethodName { get; set; } = string.Empty;
        public int IsActive { get; set; } = 1;
    }

    public class Payment
    {
        public int PaymentID { get; set; }
        public int StudentID { get; set; }
        public string PaymentDate { get; set; } = string.Empty;
        public double TotalAmount { get; set; }
        /// <summary>
        /// Nullable, so a payment can exist without a method.
        /// </summary>
        public int? PaymentMethodID { get; set; }
    }

    public class PaymentDetail
    {
        public int PaymentDetailID { get; set; }
        public int PaymentID { get; set; }
        /// <summary>
        /// Links one amount of a payment to one instalment.
        /// </summary>
        public int InstallmentID { get; set; }
        public double Amount { get; set; }
    }

    public class PaymentManagementItem
    {
        public int PaymentID { get; set; }
        public int StudentID { get; set; }
        public string StudentName { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string AcademicYearName { get; set; } = string.Empty;
        public string PaymentMethodName { get; set; } = string.Empty;
        public string PaymentDate { get; set; } = string.Empty;
        public double TotalAmount { get; set; }
    }

    public class InstallmentPaymentItem
    {
        public int InstallmentID { get; set; }
        public int? EnrollmentID { get; set; }
        public string DueDate { get; set; } = string.Empty;
        public string AcademicYearName { get; set; } = string.Empty;
        public double Amount { get; set; }
        public double PaidAmount { get; set; }
        /// <summary>
        /// Stored rather than computed from Amount minus PaidAmount, so whatever fills it must keep
        /// the three consistent.
        /// </summary>
        public double RemainingAmount { get; set; }
        /// <summary>
        /// The status is carried as display text rather than as a code.
        /// </summary>
        public string StatusText { get; set; } = string.Empty;
    }

    public class StudentDashboard
    {
        public string StudentName { get; set; } = string.Empty;
        public double TotalFees { get; set; }
        public double TotalPaid { get; set; }
        public double Remaining { get; set; }
        public int TotalInstallments { get; set; }
        public int PaidInstallments { get; set; }
        public int PartialInstallments { get; set; }
        public int PendingInstallments { get; set; }
        /// <summary>
        /// Starts as an empty list, never null.
        /// </summary>
        public List<InstallmentPaymentItem> Installments { get; set; } = new List<InstallmentPaymentItem>();
    }

    public class ReceiptData
    {
        public string SchoolName { get; set; } = string.Empty;
        public string SchoolPhone { get; set; } = string.Empty;
        public string StudentName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public double Amount { get; set; }
        /// <summary>
        /// Kept separately from Amount and not derived from it here.
        /// </summary>
        public string AmountString { get; set; } = string.Empty;
        public double TotalBalance { get; set; }
        public double RemainingBalance { get; set; }
        public string PaymentMethodName { get; set; } = string.Empty;
        /// <summary>
        /// A DateTime, unlike the string dates of the other models.
        /// </summary>
        public DateTime PaymentDate { get; set; }
        /// <summary>
        /// A string here, although User.UserID is an int.
        /// </summary>
        public string UserId { get; set; } = string.Empty;
        public string ReceiptTitle { get; set; } = string.Empty;
        public bool HideBalances { get; set; }
    }

    public class SchoolInfo
    {
        public int SchoolInfoID { get; set; }
        public string SchoolName { get; set; } = string.Empty;
        public string PhoneNumber { get; set; } = string.Empty;
        public string MobileNumber { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
    }

    public class Expense
    {
        public int ExpenseID { get; set; }
        public string ExpenseDate { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public double Amount { get; set; }
        public string? Notes { get; set; }
        public int? PaymentMethodID { get; set; }
        public string PaymentMethodName { get; set; } = string.Empty;
        /// <summary>
        /// Carries both the nullable ID and the name, which defaults to empty.
        /// </summary>
        public int? ExpenseItemID { get; set; }
        public string ExpenseItemName { get; set; } = string.Empty;
    }

    public class ExpenseItem
    {
        public int ExpenseItemID { get; set; }
        public string ItemName { get; set; } = string.Empty;
        public int IsActive { get; set; } = 1;
    }

    public class AuditLog
    {
        public int AuditLogID { get; set; }
        /// <summary>
        /// Nullable while Username is a plain string, so an entry can carry a name without a user
        /// ID.
        /// </summary>
        public int? UserID { get; set; }
        public string Username { get; set; } = string.Empty;
        public string ActionType { get; set; } = string.Empty;
        public string EntityName { get; set; } = string.Empty;
        public int? EntityID { get; set; }
        public string Details { get; set; } = string.Empty;
        public string CreatedAt { get; set; } = string.Empty;
    }

    public class License
    {
        public int LicenseID { get; set; }
        public string LicenseKey { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to "Trial"; ExpiryDate below is nullable, so a license may have no expiry date.
        /// </summary>
        public string LicenseType { get; set; } = "Trial";
        public string InstallDate { get; set; } = string.Empty;
        public string? ExpiryDate { get; set; }
        public int MaxStudents { get; set; }
        public string? LicensedTo { get; set; }
        /// <summary>
        /// Unlike the other IsActive fields, this one defaults to 0, and MaxStudents also starts at
        /// 0.
        /// </summary>
        public int IsActive { get; set; }
    }

    public class ReportResult
    {
        public string Title { get; set; } = string.Empty;
        public string Summary { get; set; } = string.Empty;
        public double TotalAmount { get; set; }
        /// <summary>
        /// Data always starts as an empty table, while ExpensesData is nullable and goes with the
        /// separate HasExpenses flag.
        /// </summary>
        public DataTable Data { get; set; } = new DataTable();
        public bool HasExpenses { get; set; }
        public DataTable? ExpensesData { get; set; }
        public double TotalExpenses { get; set; }
        public List<PaymentMethodSummaryItem> PaymentsSummaryByMethod { get; set; } = new List<PaymentMethodSummaryItem>();
        public List<PaymentMethodSummaryItem> ExpensesSummaryByMethod { get; set; } = new List<PaymentMethodSummaryItem>();
        public double RemainingBalance { get; set; }
        /// <summary>
        /// Set separately from RemainingBalance; the balance keeps its value whatever the flag
        /// says.
        /// </summary>
        public bool HasRemainingBalance { get; set; }
    }

    public class PaymentMethodSummaryItem
    {
        public string PaymentMethodName { get; set; } = string.Empty;
        public double TotalAmount { get; set; }
    }

    public class PaymentReportItem
    {
        public string PaymentDate { get; set; } = string.Empty;
        public string StudentName { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
        public string PaymentMethod { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        /// <summary>
        /// The same fields as PaymentReportRow in Models.Reports.
        /// </summary>
        public double Amount { get; set; }
    }

    public class StudentPaymentReportItem
    {
        public string PaymentDate { get; set; } = string.Empty;
        public string ClassName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
        public string PaymentMethod { get; set; } = string.Empty;
        public double Amount { get; set; }
    }

    public class InitializationImportPreview
    {
        public int TotalSections { get; set; }
        public int TotalClasses { get; set; }
        public int TotalStudents { get; set; }
        public int StudentsWithPreviousBalance { get; set; }
        /// <summary>
        /// A total of the opening balances, next to the counts above.
        /// </summary>
        public double TotalOpeningBalance { get; set; }
    }
}
