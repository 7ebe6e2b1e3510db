/*
 * Drives the first-run workbook import. Tests write an Excel file with AcademicYear, Classes and
 * Students sheets, preview it with ValidateAndPreview, and then call ExecuteImport. They also
 * check when the import offer stays open: it closes after a successful import, after skipping, or
 * once any data exists.
 */
using ClosedXML.Excel;
using Tornevex.Services;
using Tornevex.Services.InitializationImport;
using Xunit;

namespace Tornevex.Tests
{
    public class ImportTests : TestDatabase
    {
        /// <summary>
        /// The class table is fixed. ابتدائي has الأول and الثاني, while ثانوي has only الأول, so a
        /// class name alone can be ambiguous or unique.
        /// </summary>
        private string WriteWorkbook(params object[][] students)
        {
            string path = Path.Combine(TempRoot, "import.xlsx");
            using var wb = new XLWorkbook();
            Fill(wb.AddWorksheet("AcademicYear"), new object[] { "YearName", "IsActive" }, new object[] { "2025/2026", 1 });
            Fill(wb.AddWorksheet("Classes"), new object[] { "SectionName", "ClassName", "Level", "Fees", "NumberOfInstallments" },
                new object[] { "ابتدائي", "الأول", 1, 1000, 3 },
                new object[] { "ابتدائي", "الثاني", 2, 1200, 2 },
                new object[] { "ثانوي", "الأول", 1, 2000, 4 });
            Fill(wb.AddWorksheet("Students"), new object[] { "StudentCode", "FullName", "Phone", "SectionName", "ClassName", "PreviousBalance", "Notes" }, students);
            wb.SaveAs(path);
            return path;
        }

        /// <summary>
        /// The header goes in row 1, so the first student is row 2. Error messages name rows in
        /// this numbering.
        /// </summary>
        private static void Fill(IXLWorksheet sheet, object[] header, params object[][] rows)
        {
            var all = new[] { header }.Concat(rows).ToList();
            for (int r = 0; r < all.Count; r++)
                for (int c = 0; c < all[r].Length; c++)
                    sheet.Cell(r + 1, c + 1).Value = XLCellValue.FromObject(all[r][c]);
        }

        [Fact]
        public void WorkbookIsPreviewedAndImportedInOneGo()
        {
            // The second student has a numeric code, a blank section and a blank balance. The
            // section resolves because الثاني exists in only one section.
            string path = WriteWorkbook(
                new object[] { "S1", "أحمد", "0911", "ابتدائي", "الأول", 150.5, "" },
                new object[] { 1002, "سالم", "", "", "الثاني", "", "ملاحظة" });
            var service = new InitializationImportService();
            Assert.True(service.CanRunInitializationImport());

            var (preview, errors) = service.ValidateAndPreview(path);
            Assert.Empty(errors);
            // The preview shows 2 sections, 3 classes and 2 students. Only one student has a
            // balance, and it totals 150.5.
            Assert.Equal((2, 3, 2, 1, 150.5), (preview.TotalSections, preview.TotalClasses, preview.TotalStudents, preview.StudentsWithPreviousBalance, preview.TotalOpeningBalance));

            service.ExecuteImport(path);

            var students = new StudentService().GetAll().OrderBy(x => x.StudentID).ToList();
            Assert.Equal(new[] { ("أحمد", "الأول", "ابتدائي"), ("سالم", "الثاني", "ابتدائي") }, students.Select(x => (x.FullName, x.ClassName, x.SectionName)));
            // Fees of 1000 over 3 installments: the first two are 333.33 each, and the last takes
            // the remainder, 1000 − 666.66 = 333.34.
            Assert.Equal(new[] { 333.33, 333.33, 333.34 }, new PaymentService().GetInstallments(students[0].StudentID).Select(x => x.Amount));
            Assert.Equal("2025/2026", new AcademicYearService().GetAll().Single().YearName);
            // After one import the offer closes, and a second run is refused.
            Assert.False(service.CanRunInitializationImport());
            Assert.Throws<Exception>(() => service.ExecuteImport(path));
        }

        [Fact]
        public void PreviewReportsEveryErrorAndImportRefusesThem()
        {
            // These rows cover several errors. S1 has a blank section while الأول exists in two
            // sections. S2 names an unknown class and a negative balance. s1 repeats S1 differing
            // only in case. ثانوي has no الثاني.
            string path = WriteWorkbook(
                new object[] { "S1", "أحمد", "", "", "الأول", 0, "" },
                new object[] { "S2", "سالم", "", "ابتدائي", "الثالث", -5, "" },
                new object[] { "s1", "علي", "", "ثانوي", "الثاني", 0, "" });
            var service = new InitializationImportService();

            var (preview, errors) = service.ValidateAndPreview(path);

            // Rows with errors are still counted in the preview.
            Assert.Equal(3, preview.TotalStudents);
            Assert.Contains(errors, e => e.Contains("StudentCode: S1") && e.Contains("SectionName"));
            Assert.Contains(errors, e => e.Contains("ClassName غير موجود (StudentCode: S2)"));
            Assert.Contains(errors, e => e.Contains("PreviousBalance"));
            Assert.Contains(errors, e => e.Contains("تكرار في StudentCode"));
            Assert.Contains(errors, e => e.Contains("الأقسام المتاحة لهذا الصف: ابتدائي"));

            // The refused import writes no students and leaves the offer open.
            Assert.Throws<Exception>(() => service.ExecuteImport(path));
            Assert.Empty(new StudentService().GetAll());
            Assert.True(service.CanRunInitializationImport());
        }

        [Fact]
        public void BadCellNamesSheetColumnAndRow()
        {
            string path = WriteWorkbook(new object[] { "S1", "", "", "ابتدائي", "الأول", 0, "" });
            var (_, errors) = new InitializationImportService().ValidateAndPreview(path);
            Assert.Equal("Students: العمود FullName مطلوب في الصف 2.", errors.Single());

            using (var wb = new XLWorkbook(path))
            {
                // Cell (3, 3) is the Level of the second class row, so the error names row 3.
                wb.Worksheet("Classes").Cell(3, 3).Value = "ثاني";
                wb.Save();
            }
            (_, errors) = new InitializationImportService().ValidateAndPreview(path);
            Assert.Equal("Classes: العمود Level يجب أن يكون رقماً في الصف 3.", errors.Single());

            (_, errors) = new InitializationImportService().ValidateAndPreview(Path.Combine(TempRoot, "none.xlsx"));
            // A missing file is reported as a single error instead of an exception.
            Assert.Equal("ملف الإكسل غير موجود.", errors.Single());
        }

        [Fact]
        public void SkippingEndsTheOffer()
        {
            var service = new InitializationImportService();
            // Skipping closes the offer without any data being written.
            service.MarkInitializationImportSkipped();
            Assert.False(service.CanRunInitializationImport());
        }

        [Fact]
        public void OfferEndsOnceDataExists()
        {
            NewYear("2025/2026");
            Assert.False(new InitializationImportService().CanRunInitializationImport());
        }
    }
}
