/*
 * Exercises the payment service on the database that TestDatabase provides. Paying spreads an
 * amount over a student's instalments, reversing undoes it, searching joins each payment to its
 * student, class, year and method, and receipt data adds balances and the amount in Libyan words.
 * Each test seeds its own year, class, student and method through the New helpers before calling
 * the service.
 */
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class PaymentTests : TestDatabase
    {
        [Fact]
        public void PaymentIsSpreadOverUnpaidInstalmentsAndReversed()
        {
            int student = NewStudent("أحمد", NewClass("الأول", 1), NewYear("2025/2026"));
            int cash = NewPaymentMethod("نقداً");
            var service = new PaymentService();

            // The assertions expect the default class to charge 1000 in three instalments of
            // 333.33. Paying 500 fills the first (status 2, paid), leaves 166.67 on the second
            // (status 1, partial) and nothing on the third (status 0).
            service.Pay(student, 500, cash);
            Assert.Equal(new[] { 333.33, 166.67, 0 }, service.GetInstallments(student).Select(x => Math.Round(x.PaidAmount, 2)));
            Assert.Equal(new[] { 2, 1, 0 }, service.GetInstallments(student).Select(x => x.Status));
            Assert.Equal(500, service.GetRemainingBalance(student), 2);

            // With 500 still owed, 600 is refused. The message only has to start with the
            // over-balance text, so extra detail may follow it.
            var ex = Assert.Throws<Exception>(() => service.Pay(student, 600, cash));
            Assert.StartsWith("المبلغ أكبر من الرصيد المتبقي", ex.Message);
            Assert.Throws<Exception>(() => service.Pay(student, 0, cash));

            // With every filter null all payments are returned, so Single also proves that the
            // refused payments left no row.
            int paymentId = service.SearchPayments(null, null, null).Single().PaymentID;
            service.ReversePayment(paymentId);
            // Reversal sets each instalment's paid amount back to zero and removes the payment, so
            // reversing the same id again fails.
            Assert.All(service.GetInstallments(student), x => Assert.Equal(0, x.PaidAmount));
            Assert.Empty(service.SearchPayments(null, null, null));
            Assert.Throws<Exception>(() => service.ReversePayment(paymentId));
        }

        [Fact]
        public void FullyPaidStudentCannotPayAgain()
        {
            int student = NewStudent("أحمد", NewClass("الأول", 1), NewYear("2025/2026"));
            var service = new PaymentService();
            service.Pay(student, 1000, NewPaymentMethod("نقداً"));

            // Paying exactly the total fees marks every instalment paid, and any further payment,
            // even of 1, is refused with the no-balance message.
            Assert.All(service.GetInstallments(student), x => Assert.Equal(2, x.Status));
            var ex = Assert.Throws<Exception>(() => service.Pay(student, 1, 1));
            Assert.Equal("لا يوجد رصيد على الطالب", ex.Message);
        }

        [Fact]
        public void PaymentsAreSearchedByDatesAndNameOrPhone()
        {
            int year = NewYear("2025/2026");
            int cls = NewClass("الأول", 1);
            int ahmed = NewStudent("أحمد علي", cls, year);
            int salem = NewStudent("سالم عمر", cls, year);
            int cash = NewPaymentMethod("نقداً");
            var service = new PaymentService();
            service.Pay(ahmed, 100, cash);
            service.Pay(salem, 200, cash);

            // The padded name is trimmed, and a from and to of today matches payments made earlier
            // in the day.
            var found = service.SearchPayments(DateTime.Today, DateTime.Today, " سالم ").Single();
            Assert.Equal(("سالم عمر", 200.0, "نقداً", "الأول", "2025/2026"), (found.StudentName, found.TotalAmount, found.PaymentMethodName, found.ClassName, found.AcademicYearName));
            // A phone fragment matches both students, so the filter checks the phone as well as
            // the name.
            Assert.Equal(2, service.SearchPayments(null, null, "0912").Count());
            // A start after today, or an end before today, leaves out today's payments.
            Assert.Empty(service.SearchPayments(DateTime.Today.AddDays(1), null, null));
            Assert.Empty(service.SearchPayments(null, DateTime.Today.AddDays(-1), null));
        }

        [Fact]
        public void ReceiptDataCarriesBalancesAndTheAmountInWords()
        {
            new SchoolInfoService().Save(new SchoolInfo { SchoolName = "مدرسة النور", MobileNumber = "0911111111" });
            int student = NewStudent("أحمد", NewClass("الأول", 1, fees: 2000, installments: 2), NewYear("2025/2026"));
            // The receipt's UserId is the username of Session.CurrentUser, which is set before
            // paying and before building the receipt.
            Session.CurrentUser = new User { UserID = 1, Username = "admin" };
            var service = new PaymentService();
            service.Pay(student, 1250.5, NewPaymentMethod("صك"));

            var receipt = service.GetReceiptData(service.SearchPayments(null, null, null).Single().PaymentID);

            Assert.Equal(("مدرسة النور", "0911111111", "أحمد", "صك", "admin"), (receipt.SchoolName, receipt.SchoolPhone, receipt.StudentName, receipt.PaymentMethodName, receipt.UserId));
            // Fees of 2000 less 1250.5 paid leave 749.5. The value is rounded because it comes
            // from floating-point sums.
            Assert.Equal((2000.0, 749.5), (receipt.TotalBalance, Math.Round(receipt.RemainingBalance, 2)));
            // The half dinar is spelled as 500 dirhams, a dinar being 1000 dirhams.
            Assert.Equal("فقط ألف ومائتان وخمسون ديناراً وخمسمائة درهم لا غير", receipt.AmountString);
            Assert.Contains("الصف: الأول", receipt.Description);
            // An unknown payment id throws rather than returning an empty receipt.
            Assert.Throws<Exception>(() => service.GetReceiptData(999));
        }

        /// <summary>
        /// The cases walk the Arabic counting forms: singular, dual, plural for 3 to 10, accusative
        /// singular from 11 up, thousands, a million, and a fraction alone spelled only in dirhams
        /// (0.25 is 250).
        /// </summary>
        [Theory]
        [InlineData(1, "فقط دينار واحد لا غير")]
        [InlineData(2, "فقط ديناران لا غير")]
        [InlineData(7, "فقط سبعة دنانير لا غير")]
        [InlineData(25, "فقط خمسة وعشرون ديناراً لا غير")]
        [InlineData(3000, "فقط ثلاثة آلاف دينار لا غير")]
        [InlineData(0.25, "فقط مائتان وخمسون درهماً لا غير")]
        [InlineData(1000000, "فقط مليون دينار لا غير")]
        public void AmountInWordsFollowsArabicCounting(double amount, string words)
        {
            Assert.Equal(words, LibyanCurrencyHelper.ToWords(amount));
        }

        [Fact]
        public void PaymentMethodsAreAddedEditedAndDeactivated()
        {
            var service = new PaymentMethodService();
            int id = NewPaymentMethod("نقداً");
            Assert.Throws<Exception>(() => service.Add(new PaymentMethod { MethodName = "" }));

            // An IsActive of 5 comes back as 1.
            service.Update(new PaymentMethod { PaymentMethodID = id, MethodName = "نقدي", IsActive = 5 });
            Assert.Equal(("نقدي", 1), service.GetAll().Select(x => (x.MethodName, x.IsActive)).Single());

            // Delete only deactivates the method. It is hidden when inactive methods are excluded,
            // but GetAll with no argument still lists it with IsActive 0.
            service.Delete(id);
            Assert.Empty(service.GetAll(includeInactive: false));
            Assert.Equal(0, service.GetAll().Single().IsActive);
        }
    }
}
