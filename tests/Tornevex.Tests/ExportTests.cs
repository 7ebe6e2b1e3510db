/*
 * Checks that a daily payments report exports correctly to Excel and to PDF. It checks the Excel
 * sheet's layout and per-method summary, the PDF's page count and orientation, and that a locked
 * target file gives the could-not-save message without its contents being touched.
 */
using ClosedXML.Excel;
using PdfSharp.Pdf.IO;
using Tornevex.Models;
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class ExportTests : TestDatabase
    {
        /// <summary>
        /// Each student pays 10, 11, …, 15 (6 payments, 75 in total). With 2 students that makes 12
        /// report rows and 150 in cash.
        /// </summary>
        private ReportResult DailyReport(int students)
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1);
            int cash = NewPaymentMethod("نقداً");
            for (int i = 1; i <= students; i++)
            {
                int id = NewStudent("الطالب " + i, cls, year);
                for (int p = 0; p < 6; p++)
                    new PaymentService().Pay(id, 10 + p, cash);
            }
            return new ReportsService().GetDailyReport(DateTime.Today);
        }

        [Fact]
        public void ExcelExportHoldsTitleReversedHeadersRowsAndMethodSummary()
        {
            var report = DailyReport(2);
            string path = Path.Combine(TempRoot, "report.xlsx");

            new ReportExportService().ExportToExcel(report, path);

            using var wb = new XLWorkbook(path);
            var sheet = wb.Worksheet("Report");
            Assert.True(sheet.RightToLeft);
            Assert.Equal(report.Title, sheet.Cell(1, 1).GetString());
            Assert.Equal(report.Summary, sheet.Cell(2, 1).GetString());
            // The columns run right to left: the amount is in column 1 and the date in column 7,
            // so the student name lands in column 6.
            Assert.Equal(new[] { "المبلغ", "رقم الهاتف", "طريقة الدفع", "القسم", "الصف", "الطالب", "التاريخ" },
                Enumerable.Range(1, 7).Select(c => sheet.Cell(4, c).GetString()));
            Assert.Equal(report.Data.Rows[0]["الطالب"], sheet.Cell(5, 6).GetString());
            // The title is on row 1, the summary on row 2 and the headers on row 4. The 12 data
            // rows therefore fill rows 5 to 16.
            Assert.Equal(12, Enumerable.Range(5, 12).Count(r => sheet.Cell(r, 3).GetString() == "نقداً"));

            // With 12 data rows the summary title is on row 19, leaving two empty rows after the
            // last data row at 16. The first method line follows two rows later, on row 21.
            int summaryRow = report.Data.Rows.Count + 7;
            Assert.Equal("ملخص المدفوعات حسب طريقة الدفع", sheet.Cell(summaryRow, 1).GetString());
            // 150 is 2 students × 75, all paid in cash.
            Assert.Equal(("نقداً", 150.0), (sheet.Cell(summaryRow + 2, 1).GetString(), sheet.Cell(summaryRow + 2, 2).GetDouble()));
        }

        [Fact]
        public void PdfExportLaysTheReportOverAsManyPagesAsItNeeds()
        {
            // 8 students × 6 payments give 48 rows.
            var report = DailyReport(8);
            string path = Path.Combine(TempRoot, "report.pdf");

            new ReportExportService().ExportToPdf(report, path);

            using var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            Assert.True(pdf.PageCount >= 2, "48 rows take more than one A4 page");
            Assert.True(pdf.Pages[0].Width.Point > pdf.Pages[0].Height.Point, "landscape");
            Assert.True(new FileInfo(path).Length > 20000);
        }

        [Fact]
        public void FileHeldOpenElsewhereGivesTheFileInUseMessage()
        {
            var report = DailyReport(1);
            string path = Path.Combine(TempRoot, "report.xlsx");
            File.WriteAllText(path, "old");

            // FileShare.None keeps the file locked, so both exports must fail while this stream is
            // open.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                var ex = Assert.Throws<Exception>(() => new ReportExportService().ExportToExcel(report, path));
                Assert.StartsWith("تعذر حفظ الملف", ex.Message);
                ex = Assert.Throws<Exception>(() => new ReportExportService().ExportToPdf(report, path));
                Assert.StartsWith("تعذر حفظ الملف", ex.Message);
            }
            // Both failed exports leave the old contents of the file unchanged.
            Assert.Equal("old", File.ReadAllText(path));
        }
    }
}
