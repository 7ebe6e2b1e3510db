/*
 * Prints a real receipt and checks that exactly one new PDF appears where the PDF printer writes,
 * polling for up to a minute.
 */
using System.Diagnostics;
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    /// <summary>
    /// The printer is CUPS's PDF printer (see README): a printed page lands as a PDF in the
    /// printing user's ~/PDF, the home that the system's user database gives.
    /// </summary>
    public class PrintTests : TestDatabase
    {
        /// <summary>
        /// Reads the current user's home from the system user database (the sixth passwd field)
        /// through getent, not from environment variables.
        /// </summary>
        private static string PrinterOutputFolder()
        {
            var getent = Process.Start(new ProcessStartInfo("sh", "-c \"getent passwd $(id -u) | cut -d: -f6\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            })!;
            string home = getent.StandardOutput.ReadToEnd().Trim();
            getent.WaitForExit();
            return Path.Combine(home, "PDF");
        }

        [Fact]
        public void ReceiptIsPrintedOnThePdfPrinter()
        {
            int student = NewStudent("أحمد", NewClass("الأول", 1), NewYear("2025/2026"));
            var payments = new PaymentService();
            payments.Pay(student, 250, NewPaymentMethod("نقداً"));
            var receipt = payments.GetReceiptData(payments.SearchPayments(null, null, null).Single().PaymentID);

            string folder = PrinterOutputFolder();
            // PDFs already present are remembered so that only the file this print adds is
            // counted.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            // Relative paths opened while printing then resolve against the test binaries folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            ReceiptPrintService.Print(receipt);

            var deadline = DateTime.Now.AddSeconds(60);
            string[] added;
            do
            {
                Thread.Sleep(500);
                added = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).ToArray() : new string[0];
            }
            while (added.Length == 0 && DateTime.Now < deadline);

            Assert.Single(added);
            // A short pause lets the printer finish writing before the first four characters are
            // checked for the PDF header.
            Thread.Sleep(500);
            Assert.StartsWith("%PDF", File.ReadAllText(added[0]).Substring(0, 4));
        }
    }
}
