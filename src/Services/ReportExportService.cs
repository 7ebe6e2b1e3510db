/*
 * Turns a ReportResult into either an Excel workbook or a landscape A4 PDF set up for
 * right-to-left reading, and writes it to the given path. Both exporters walk report.Data the same
 * way. Columns are emitted in reverse order, and each row is classed by its first cell as a
 * separator, a section header just after a separator, a total row or a plain row, which picks its
 * styling. After the main table, each export appends per-payment-method summaries for payments and
 * then expenses, but only for lists that have items. Before saving, EnsureFileWritable checks that
 * the target is not locked and deletes it; file-access failures become one fixed message, and
 * other failures are wrapped with their message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using ClosedXML.Excel;
using Tornevex.Models;
using QuestPDF.Elements.Table;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Tornevex.Services
{
    /// <summary>
    /// Has no fields; every method works only on its arguments, so one instance can serve any
    /// number of exports.
    /// </summary>
    public class ReportExportService
    {
        /// <summary>
        /// Lays the sheet out in fixed rows: the title goes in row 1 and the summary in row 2, row
        /// 3 stays empty, headers go in row 4, and data row r goes in sheet row r + 5. The using
        /// declaration disposes the workbook when the try block ends.
        /// </summary>
        public void ExportToExcel(ReportResult report, string filePath)
        {
            try
            {
                using var workbook = new XLWorkbook();
                var worksheet = workbook.Worksheets.Add("Report");
                
                // إعدادات عامة للورقة من اليمين لليسار
                worksheet.RightToLeft = true;
                // Reading order is set on the sheet's base style as well as through the
                // RightToLeft display flag, and each header and data cell sets it again below.
                worksheet.Style.Alignment.ReadingOrder = XLAlignmentReadingOrderValues.RightToLeft;

                // 1. العنوان والملخص
                worksheet.Cell(1, 1).Value = report.Title;
                worksheet.Cell(1, 1).Style.Font.Bold = true;
                worksheet.Cell(1, 1).Style.Font.FontSize = 16;
                worksheet.Cell(1, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;

                worksheet.Cell(2, 1).Value = report.Summary;
                worksheet.Cell(2, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;

                // 2. الأعمدة والرؤوس (Headers)
                int colCount = report.Data.Columns.Count;
                for (int i = 0; i < colCount; i++)
                {
                    // نعكس ترتيب الأعمدة ليظهر العمود الأول من اليمين
                    int dataColIndex = colCount - 1 - i;
                    
                    // Example with colCount = 3: i = 0 writes data column 2 into sheet column 1,
                    // and i = 2 writes data column 0 into sheet column 3. The data loop uses the
                    // same mapping, so values stay under their headers.
                    var cell = worksheet.Cell(4, i + 1);
                    cell.Value = report.Data.Columns[dataColIndex].ColumnName;
                    cell.Style.Font.Bold = true;
                    // تنسيق خلفية الرأس
                    cell.Style.Fill.BackgroundColor = XLColor.FromHtml("#D6E5FA");
                    
                    cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                    cell.Style.Alignment.ReadingOrder = XLAlignmentReadingOrderValues.RightToLeft;
                }

                // 3. إدخال البيانات
                for (int r = 0; r < report.Data.Rows.Count; r++)
                {
                    // A null first cell becomes an empty string, so it never counts as a separator
                    // or a total. The row class depends only on data column 0, whichever sheet
                    // column that ends up in.
                    string itemName = report.Data.Rows[r][0]?.ToString() ?? string.Empty;
                    bool isSeparator = itemName.Contains("──"); 
                    // A row directly after a separator row is styled as a section header. Row 0
                    // can never be one, because it has no previous row.
                    bool isSectionHeader = r > 0 && (report.Data.Rows[r-1][0]?.ToString()?.Contains("──") ?? false);
                    // Total rows are recognised only by an exact, case-sensitive match of the
                    // first cell against the two labels, so any extra space turns the row into a
                    // plain row.
                    bool isTotalRow = itemName.Equals("الإجمالي") || itemName.Equals("إجمالي المصروفات");

                    for (int c = 0; c < colCount; c++)
                    {
                        // نعكس ترتيب الأعمدة عند إدخال البيانات أيضاً
                        int dataColIndex = colCount - 1 - c;
                        var cell = worksheet.Cell(r + 5, c + 1);
                        cell.Value = report.Data.Rows[r][dataColIndex]?.ToString();
                        cell.Style.Alignment.ReadingOrder = XLAlignmentReadingOrderValues.RightToLeft;

                        // افتراضياً: نجعل كل النصوص يميناً والأرقام نود ترتيبها حسب اليمين أيضاً
                        cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;

                        // تنسيق خاص للصفوف الفاصلة والعناوين
                        if (isSeparator)
                        {
                            // The checks form an if/else chain, so the priority is separator, then
                            // section header, then total. For example, a total row right after a
                            // separator gets the section-header style.
                            cell.Style.Fill.BackgroundColor = XLColor.FromHtml("#F3F4F6");
                            cell.Style.Font.Bold = true;
                            cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                        }
                        else if (isSectionHeader)
                        {
                            cell.Style.Fill.BackgroundColor = XLColor.FromHtml("#E5E7EB");
                            cell.Style.Font.Bold = true;
                        }
                        else if (isTotalRow)
                        {
                            // Fill and font colour depend on which of the two labels matched; both
                            // kinds of total row are made bold.
                            if (itemName.Equals("الإجمالي"))
                            {
                                cell.Style.Fill.BackgroundColor = XLColor.FromHtml("#DBEAFE");
                                cell.Style.Font.FontColor = XLColor.FromHtml("#1E40AF");
                            }
                            else if (itemName.Equals("إجمالي المصروفات"))
                            {
                                cell.Style.Fill.BackgroundColor = XLColor.FromHtml("#FEE2E2");
                                cell.Style.Font.FontColor = XLColor.FromHtml("#991B1B");
                            }
                            cell.Style.Font.Bold = true;
                        }
                    }
                }

                // Widths are fitted before the summaries are written, so summary text does not
                // affect them.
                worksheet.Columns().AdjustToContents();

                for (var i = 0; i < colCount; i++)
                {
                    var dataColIndex = colCount - 1 - i;
                    var columnName = report.Data.Columns[dataColIndex].ColumnName;
                    if (!IsWideTextColumn(columnName))
                    {
                        continue;
                    }

                    var column = worksheet.Column(i + 1);
                    // Wide text columns are found by header name, and their fitted width is
                    // doubled up to 255, the largest width Excel accepts. For example, a fitted
                    // width of 40 becomes 80, while 150 is capped at 255.
                    column.Width = Math.Min(255, column.Width * 2);
                }

                // With 10 data rows the last data row is sheet row 14, so the first summary starts
                // at row 17 and leaves rows 15 and 16 empty. Each helper returns the next free
                // row, so the expense summary follows the payment summary, and a skipped list
                // returns its start row unchanged.
                var lastRow = report.Data.Rows.Count + 7;
                lastRow = AddPaymentMethodSummaryToExcel(worksheet, lastRow, "ملخص المدفوعات حسب طريقة الدفع", report.PaymentsSummaryByMethod, "#DBEAFE");
                lastRow = AddPaymentMethodSummaryToExcel(worksheet, lastRow, "ملخص المصروفات حسب طريقة الدفع", report.ExpensesSummaryByMethod, "#FEE2E2");

                // The existing file is checked and deleted only after the whole workbook has been
                // built, so a failure while building leaves the old file in place.
                EnsureFileWritable(filePath);
                workbook.SaveAs(filePath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // تحويل خطأ الملف المفتوح إلى رسالة واضحة
                throw new Exception("تعذر حفظ الملف. يرجى التأكد من أن الملف غير مفتوح في برنامج آخر ثم حاول مرة أخرى.");
            }
            catch (Exception ex)
            {
                // File-access errors, including the IOException raised by EnsureFileWritable, are
                // caught by the earlier filter and replaced by a fixed message without the inner
                // exception. Every other failure ends up here, wrapped with its message and kept
                // as the inner exception.
                throw new Exception($"فشل في تصدير التقرير إلى Excel: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Unlike the Excel path, the target is checked and deleted before the document is
        /// generated, so if generation then fails the previous file is already gone. Exceptions are
        /// mapped the same way as in ExportToExcel.
        /// </summary>
        public void ExportToPdf(ReportResult report, string filePath)
        {
            try
            {
                EnsureFileWritable(filePath);

                // The licence is a process-wide static setting and has to be set before
                // GeneratePdf runs; assigning it again on each export has no further effect.
                QuestPDF.Settings.License = QuestPDF.Infrastructure.LicenseType.Community;
                Document
                    .Create(container =>
                    {
                        container.Page(page =>
                        {
                            page.Size(PageSizes.A4.Landscape());
                            page.Margin(20);
                            
                            // استخدام خط آمن له دعم جيد للعربية - Arial أو Segoe UI أو Calibri آمنة جداً
                            var fontFamily = IsFontAvailable("Arial") ? "Arial" 
                                          : IsFontAvailable("Segoe UI") ? "Segoe UI" 
                                          : "Calibri";
                            
                            // Fonts are probed in the order Arial, then Segoe UI; Calibri is the
                            // fallback and is used without being checked. The probe runs each time
                            // this page lambda is built.
                            page.DefaultTextStyle(x => x.FontFamily(fontFamily).FontSize(10));

                            page.Header().Column(column =>
                            {
                                // The page header, like the table header below, is repeated by
                                // QuestPDF on every page the table spills onto.
                                column.Item().AlignRight().Text(report.Title).FontSize(16).Bold();
                                column.Item().PaddingTop(5).AlignRight().Text(report.Summary).FontSize(10);
                            });

                            page.Content().PaddingTop(15).Table(table =>
                            {
                                // ColumnsDefinition, the header and every data row all loop from
                                // the last column to the first, so the nth column, header cell and
                                // body cell refer to the same data column. Cells added with
                                // table.Cell() fill a row in that order and wrap after colCount
                                // cells.
                                int colCount = report.Data.Columns.Count;

                                // تعريف الأعمدة
                                table.ColumnsDefinition(columns =>
                                {
                                    for (int i = colCount - 1; i >= 0; i--)
                                    {
                                        var columnName = report.Data.Columns[i].ColumnName;
                                        if (IsWideTextColumn(columnName))
                                        {
                                            // Wide text columns get twice the share of the page
                                            // width. For example, with one wide and three normal
                                            // columns the wide one takes 2/5 and each normal one
                                            // 1/5.
                                            columns.RelativeColumn(2);
                                        }
                                        else
                                        {
                                            columns.RelativeColumn(1);
                                        }
                                    }
                                });

                                // رؤوس الأعمدة
                                table.Header(header =>
                                {
                                    for (int i = colCount - 1; i >= 0; i--)
                                    {
                                        var col = report.Data.Columns[i];
                                        header.Cell().Element(StyleHeaderCell).AlignCenter().Text(col.ColumnName).FontSize(10).Bold();
                                    }
                                });

                                // البيانات
                                for (int r = 0; r < report.Data.Rows.Count; r++)
                                {
                                    var row = report.Data.Rows[r];
                                    string itemName = row[0]?.ToString() ?? string.Empty;
                                    // Rows are classed exactly as in the Excel export. Separator
                                    // rows use 11-point text and all other rows 9-point.
                                    bool isSeparator = itemName.Contains("──");
                                    bool isSectionHeader = r > 0 && (report.Data.Rows[r-1][0]?.ToString()?.Contains("──") ?? false);
                                    bool isTotalRow = itemName.Equals("الإجمالي") || itemName.Equals("إجمالي المصروفات");

                                    for (int c = colCount - 1; c >= 0; c--)
                                    {
                                        var cellValue = row[c];
                                        var cell = table.Cell();

                                        if (isSeparator)
                                        {
                                            cell.Element(x => StyleSeparatorCell(x)).AlignCenter().Text(cellValue?.ToString() ?? string.Empty).FontSize(11).Bold();
                                        }
                                        else if (isSectionHeader)
                                        {
                                            cell.Element(x => StyleExpenseHeaderCell(x)).AlignCenter().Text(cellValue?.ToString() ?? string.Empty).FontSize(9).Bold();
                                        }
                                        else if (isTotalRow)
                                        {
                                            IContainer? styledCell;
                                            if (itemName.Equals("الإجمالي")) styledCell = StyleTotalPaymentsCell(cell);
                                            else if (itemName.Equals("إجمالي المصروفات")) styledCell = StyleTotalExpensesCell(cell);
                                            else styledCell = StyleNetCell(cell);

                                            // The style helper returns the bordered, padded
                                            // container, so alignment and text are placed inside
                                            // the padding.
                                            styledCell.AlignCenter().Text(cellValue?.ToString() ?? string.Empty).FontSize(9).Bold();
                                        }
                                        else
                                        {
                                            cell.Element(StyleBodyCell).AlignCenter().Text(cellValue?.ToString() ?? string.Empty).FontSize(9);
                                        }
                                    }
                                }
                            });

                            // The footer repeats on every page and is created only when at least
                            // one summary list has items. Each helper call skips its own list if
                            // that list is null or empty.
                            if ((report.PaymentsSummaryByMethod?.Count ?? 0) > 0 || (report.ExpensesSummaryByMethod?.Count ?? 0) > 0)
                            {
                                page.Footer().PaddingTop(10).Column(column =>
                                {
                                    AddPaymentMethodSummaryToPdf(column, "ملخص المدفوعات حسب طريقة الدفع", report.PaymentsSummaryByMethod);
                                    AddPaymentMethodSummaryToPdf(column, "ملخص المصروفات حسب طريقة الدفع", report.ExpensesSummaryByMethod);
                                });
                            }
                        });
                    })
                    .GeneratePdf(filePath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new Exception("تعذر حفظ الملف. يرجى التأكد من أن الملف غير مفتوح في برنامج آخر ثم حاول مرة أخرى.");
            }
            catch (Exception ex)
            {
                throw new Exception($"فشل في تصدير التقرير إلى PDF: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Opening with FileShare.None fails while any other process holds the file open, and that
        /// failure becomes an IOException with a readable message. If the probe succeeds, the
        /// stream is closed at once and the file is deleted, so the export always writes a new
        /// file; a missing file returns immediately.
        /// </summary>
        private static void EnsureFileWritable(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                using var _ = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new IOException("الملف مفتوح في برنامج آخر أو محمي ضد الكتابة.", ex);
            }

            File.Delete(filePath);
        }

        /// <summary>
        /// System.Drawing substitutes another family when the requested name is not installed, so a
        /// case-insensitive comparison of the resulting Name shows whether the font exists. Any
        /// exception, such as System.Drawing being unavailable, counts as not available.
        /// </summary>
        private static bool IsFontAvailable(string fontName)
        {
            try
            {
                using var testFont = new Font(fontName, 12);
                return string.Equals(testFont.Name, fontName, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the header name after trimming surrounding whitespace. Only the two listed
        /// headers are widened, in both the Excel and PDF exports.
        /// </summary>
        private static bool IsWideTextColumn(string columnName)
        {
            var normalized = columnName.Trim();
            return normalized.Equals("البيان", StringComparison.OrdinalIgnoreCase)
                || normalized.Equals("الملاحظات", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The border and background are applied before Padding, so the 5-point padding sits inside
        /// the coloured, bordered area. The other Style helpers follow the same order.
        /// </summary>
        private static IContainer StyleHeaderCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Grey.Lighten2)
                .Background(Colors.Blue.Lighten4)
                .Padding(5);
        }

        /// <summary>
        /// Unlike the other cell styles, body cells get no background.
        /// </summary>
        private static IContainer StyleBodyCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Grey.Lighten3)
                .Padding(5);
        }

        private static IContainer StyleSeparatorCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Grey.Lighten3)
                .Background(Colors.Grey.Lighten3)
                .Padding(5);
        }

        private static IContainer StyleExpenseHeaderCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Grey.Lighten3)
                .Background(Colors.Grey.Lighten2)
                .Padding(5);
        }

        private static IContainer StyleTotalPaymentsCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Blue.Lighten3)
                .Background(Colors.Blue.Lighten4)
                .Padding(5);
        }

        private static IContainer StyleTotalExpensesCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Red.Lighten3)
                .Background(Colors.Red.Lighten4)
                .Padding(5);
        }

        private static IContainer StyleNetCell(IContainer container)
        {
            return container
                .Border(1)
                .BorderColor(Colors.Green.Lighten3)
                .Background(Colors.Green.Lighten4)
                .Padding(5);
        }

        /// <summary>
        /// Writes the title at startRow, a two-column header at startRow + 1 filled with
        /// headerColor, and then one row per item. For example, 3 items starting at 20 fill rows 22
        /// to 24 and return 26, one blank row below. A null or empty list writes nothing and
        /// returns startRow, so chained calls leave no extra gap.
        /// </summary>
        private static int AddPaymentMethodSummaryToExcel(
            IXLWorksheet worksheet,
            int startRow,
            string title,
            IReadOnlyList<PaymentMethodSummaryItem> items,
            string headerColor)
        {
            if (items == null || items.Count == 0)
            {
                return startRow;
            }

            worksheet.Cell(startRow, 1).Value = title;
            worksheet.Cell(startRow, 1).Style.Font.Bold = true;
            worksheet.Cell(startRow, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;

            worksheet.Cell(startRow + 1, 1).Value = "طريقة الدفع";
            worksheet.Cell(startRow + 1, 2).Value = "الإجمالي";
            worksheet.Range(startRow + 1, 1, startRow + 1, 2).Style.Font.Bold = true;
            worksheet.Range(startRow + 1, 1, startRow + 1, 2).Style.Fill.BackgroundColor = XLColor.FromHtml(headerColor);
            worksheet.Range(startRow + 1, 1, startRow + 1, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

            var currentRow = startRow + 2;
            foreach (var item in items)
            {
                worksheet.Cell(currentRow, 1).Value = item.PaymentMethodName;
                worksheet.Cell(currentRow, 2).Value = item.TotalAmount;
                // Amounts are stored as numbers and displayed with thousands separators and two
                // decimals, so they stay usable in formulas.
                worksheet.Cell(currentRow, 2).Style.NumberFormat.Format = "#,##0.00";
                currentRow++;
            }

            return currentRow + 1;
        }

        /// <summary>
        /// Adds a bold title and a two-column table at a 2:1 width ratio to the footer column, or
        /// nothing at all for a null or empty list.
        /// </summary>
        private static void AddPaymentMethodSummaryToPdf(ColumnDescriptor column, string title, IReadOnlyList<PaymentMethodSummaryItem> items)
        {
            if (items == null || items.Count == 0)
            {
                return;
            }

            column.Item().PaddingTop(6).AlignRight().Text(title).FontSize(10).Bold();
            column.Item().PaddingTop(2).Table(table =>
            {
                table.ColumnsDefinition(columns =>
                {
                    columns.RelativeColumn(2);
                    columns.RelativeColumn(1);
                });

                table.Header(header =>
                {
                    header.Cell().Element(StyleHeaderCell).AlignCenter().Text("طريقة الدفع").FontSize(9).Bold();
                    header.Cell().Element(StyleHeaderCell).AlignCenter().Text("الإجمالي").FontSize(9).Bold();
                });

                foreach (var item in items)
                {
                    table.Cell().Element(StyleBodyCell).AlignCenter().Text(item.PaymentMethodName).FontSize(9);
                    // Unlike the Excel summary, the amount is written as text formatted by N2 in
                    // the current culture.
                    table.Cell().Element(StyleBodyCell).AlignCenter().Text(item.TotalAmount.ToString("N2")).FontSize(9);
                }
            });
        }
    }
}
