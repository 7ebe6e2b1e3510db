/*
 * Prints a receipt by filling an RDLC report with values from ReceiptData, rendering it to an
 * image in memory and drawing that image on a landscape page sent to the default printer.
 */
using Microsoft.Reporting.NETCore;
using Tornevex.Models;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Drawing.Printing;

namespace Tornevex.Services
{
    internal static class ReceiptPrintService
    {
        public static void Print(ReceiptData receiptData)
        {
            var report = new LocalReport();
            // The report path is relative, so it resolves against the process's current directory.
            report.ReportPath = @"Files\Receipt.rdlc";
            // Numbers use the invariant culture and the date an ISO-style timestamp, so the report
            // gets the same text on any machine culture. ShowBalances is the inverse of
            // HideBalances, sent as True or False text.
            var parameters = new[]
            {
                new ReportParameter("SchoolName", receiptData.SchoolName),
                new ReportParameter("SchoolPhone", receiptData.SchoolPhone),
                new ReportParameter("StudentName", receiptData.StudentName),
                new ReportParameter("Desc", receiptData.Description),
                new ReportParameter("Amount", receiptData.Amount.ToString(CultureInfo.InvariantCulture)),
                new ReportParameter("Balance", receiptData.RemainingBalance.ToString(CultureInfo.InvariantCulture)),
                new ReportParameter("PaymentMethod", receiptData.PaymentMethodName),
                new ReportParameter("PaymentDate", receiptData.PaymentDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
                new ReportParameter("UserId", receiptData.UserId),
                new ReportParameter("AmountString", receiptData.AmountString),
                new ReportParameter("TotalBalance", receiptData.TotalBalance.ToString(CultureInfo.InvariantCulture)),
                new ReportParameter("ReceiptTitle", receiptData.ReceiptTitle),
                new ReportParameter("ShowBalances", (!receiptData.HideBalances).ToString())
            };

            report.SetParameters(parameters);

            Warning[] warnings;
            string[] streamIds;
            string mimeType;
            string encoding;
            string extension;

            // The image format comes from the renderer's defaults, since no device settings are
            // passed.
            byte[] bytes = report.Render(
                "IMAGE",
                null,
                out mimeType,
                out encoding,
                out extension,
                out streamIds,
                out warnings);

            using var stream = new MemoryStream(bytes);
            var printDocument = new PrintDocument();

            try
            {
                printDocument.DefaultPageSettings.Landscape = true;

                // The first paper size whose name contains A5, or whose raw kind is A5, is chosen;
                // otherwise the printer's default size stays.
                foreach (PaperSize paperSize in printDocument.PrinterSettings.PaperSizes)
                {
                    if ((paperSize.PaperName?.ToUpperInvariant().Contains("A5") ?? false) ||
                        paperSize.RawKind == (int)PaperKind.A5)
                    {
                        printDocument.DefaultPageSettings.PaperSize = paperSize;
                        break;
                    }
                }

                // Margins are in hundredths of an inch: left 10, right 25, top 10, bottom 10.
                printDocument.DefaultPageSettings.Margins = new Margins(10, 25, 10, 10);

                printDocument.PrintPage += (s, e) =>
                {
                    // The stream must stay open while the image is used. That holds because Print
                    // runs synchronously, before the method returns and disposes the stream. The
                    // image is stretched to the margin bounds, and since HasMorePages is never
                    // set, one page is printed.
                    using var img = Image.FromStream(stream);

                    Rectangle printerRect = e.MarginBounds;
                    e.Graphics.DrawImage(img, printerRect);
                };

                printDocument.Print();
            }
            finally
            {
                printDocument?.Dispose();
            }
        }
    }
}
