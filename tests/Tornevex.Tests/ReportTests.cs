/*
 * Checks the report builders against one fixture. In the default section, one student owes 1000 in
 * three instalments and pays 100 in cash. In a secondary section, another owes 600 in two and pays
 * 50 by cheque. Both first instalments are due 2025-01-01, and a 30 cash expense is dated today.
 * The Get methods return table-backed reports and the Build methods return typed rows with a
 * header; each test uses whichever exposes the value it checks.
 */
using System.Data;
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class ReportTests : TestDatabase
    {
        private readonly int _ahmed;
        private readonly int _salem;
        private readonly int _secondarySection;

        /// <summary>
        /// xUnit creates a new instance, and so runs this setup, for every test.
        /// </summary>
        public ReportTests()
        {
            int year = NewYear("2025/2026");
            _secondarySection = (int)new SectionService().Ensure("ثانوي");
            _ahmed = NewStudent("أحمد", NewClass("الأول", 1), year, firstDue: "2025-01-01");
            _salem = NewStudent("سالم", NewClass("أول ثانوي", 1, fees: 600, installments: 2, sectionId: _secondarySection), year, firstDue: "2025-01-01");
            int cash = NewPaymentMethod("نقداً");
            int cheque = NewPaymentMethod("صك");
            new PaymentService().Pay(_ahmed, 100, cash);
            new PaymentService().Pay(_salem, 50, cheque);
            new ExpenseService().Add(DateTime.Today, "قرطاسية", 30, null, cash, 1);
        }

        [Fact]
        public void DailyReportListsTheDaysPaymentsExpensesAndMethodTotals()
        {
            var report = new ReportsService().GetDailyReport(DateTime.Today);

            Assert.Equal(2, report.Data.Rows.Count);
            Assert.Equal((150.0, 30.0, true), (report.TotalAmount, report.TotalExpenses, report.HasExpenses));
            // The per-method totals are 100 in cash and 50 by cheque, with cash listed first.
            Assert.Equal(new[] { ("نقداً", 100.0), ("صك", 50.0) }, report.PaymentsSummaryByMethod.Select(x => (x.PaymentMethodName, x.TotalAmount)));
            Assert.Equal("قرطاسية", report.ExpensesData!.Rows[0]["البيان"]);

            // Passing a section id keeps only that section's payments and appends the section name
            // to the title.
            var filtered = new ReportsService().BuildDailyReportData(DateTime.Today, _secondarySection);
            Assert.Equal("سالم", filtered.Payments.Single().StudentName);
            Assert.EndsWith(" - القسم: ثانوي", filtered.Header.ReportTitle);
            Assert.Empty(new ReportsService().GetDailyReport(DateTime.Today.AddDays(-1)).Data.Rows);
        }

        [Fact]
        public void PeriodReportSwapsAReversedRangeAndFiltersByPhone()
        {
            // The from date is after the to date, so the report swaps them and the title starts at
            // the earlier date. The padded phone is trimmed and still matches both students.
            var data = new ReportsService().BuildPeriodReportData(DateTime.Today.AddDays(1), DateTime.Today.AddDays(-3), phone: " 0912 ");

            Assert.StartsWith($"تقرير الفترة من {DateTime.Today.AddDays(-3):yyyy/MM/dd}", data.Header.ReportTitle);
            Assert.Equal((150.0, 30.0), (data.TotalPayments, data.TotalExpenses));
            Assert.Equal(new[] { 50.0, 100.0 }, data.Payments.Select(x => x.Amount));
            Assert.Single(data.Expenses);
            // A phone that matches no student leaves no rows.
            Assert.Empty(new ReportsService().GetPeriodReport(DateTime.Today, DateTime.Today, phone: "999").Data.Rows);
        }

        [Fact]
        public void PrintedRowsKeepTheirAmountsUnderACommaDecimalCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal separator, yet the amounts must still come out
            // as 50, 100 and 30. The culture is restored in finally so later tests on this thread
            // are unaffected.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 50.0, 100.0 }, new ReportsService().BuildDailyReportData(DateTime.Today).Payments.Select(x => x.Amount).OrderBy(x => x));
                Assert.Equal(30.0, new ReportsService().BuildExpensesReportData(DateTime.Today, DateTime.Today).Rows.Single().Amount);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StudentReportShowsPaymentsAndRemainingBalance()
        {
            var data = new ReportsService().BuildStudentReportData(_ahmed);

            Assert.Equal("أحمد", data.StudentName);
            // Remaining is the 1000 fees less the 100 paid.
            Assert.Equal((100.0, 900.0), (data.TotalPaid, Math.Round(data.RemainingBalance, 2)));
            Assert.Equal(("الأول", "عام", "نقداً", 100.0), data.Payments.Select(x => (x.ClassName, x.SectionName, x.PaymentMethod, x.Amount)).Single());
        }

        [Fact]
        public void OverdueReportCountsUnpaidInstalmentsDueBeforeTheDate()
        {
            var data = new ReportsService().BuildOverdueReportData(new DateTime(2025, 2, 1));

            // Due 2025-01-01: Ahmed's 333.33 less 100 paid, Salem's 300 less 50.
            Assert.Equal(new[] { ("أحمد", 233.33), ("سالم", 250.0) }, data.Rows.Select(x => (x.StudentName, x.OverdueAmount)));
            Assert.Equal(483.33, data.TotalOverdue, 2);
            Assert.Contains("عدد الأقساط المتأخرة: 2", data.Header.Summary);
            // On 2025-01-01 the instalments due that same day are not yet overdue, so only due
            // dates strictly before the given date count.
            Assert.Empty(new ReportsService().GetOverdueReport(new DateTime(2025, 1, 1)).Data.Rows);
        }

        [Fact]
        public void ExpensesReportListsTheRange()
        {
            // The header phone comes from PhoneNumber, whereas the receipt test fills MobileNumber
            // for its SchoolPhone.
            new SchoolInfoService().Save(new Models.SchoolInfo { SchoolName = "مدرسة النور", PhoneNumber = "021" });
            var data = new ReportsService().BuildExpensesReportData(DateTime.Today, DateTime.Today);

            Assert.Equal(("قرطاسية", 30.0), data.Rows.Select(x => (x.Description, x.Amount)).Single());
            Assert.Equal((30.0, "مدرسة النور", "021"), (data.TotalExpenses, data.Header.SchoolName, data.Header.SchoolPhone));
            Assert.Empty(new ReportsService().GetExpensesDailyReport(DateTime.Today.AddDays(-1)).Data.Rows);
        }
    }
}
