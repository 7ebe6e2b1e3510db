/*
 * Exercises expense items, expenses, the school details row and the activity log. Each test drives
 * a service, reads the data back through GetAll or Get, and compares the stored values.
 */
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class ExpenseTests : TestDatabase
    {
        [Fact]
        public void ExpensesAndItemsAreAddedEditedAndDeleted()
        {
            int cash = NewPaymentMethod("نقداً");
            var items = new ExpenseItemService();
            // The item name is stored trimmed. The list already holds a default item, which comes
            // before the new one.
            int fuel = items.Add("  وقود ");
            Assert.Equal(new[] { "عام", "وقود" }, items.GetAll().Select(x => x.ItemName));
            // A name that is blank after trimming is refused.
            Assert.Throws<Exception>(() => items.Add(" "));

            var service = new ExpenseService();
            // The time part is dropped, so 2025-10-05 14:30 is stored as "2025-10-05". The
            // description is trimmed, and notes that hold only spaces come back as null.
            int id = service.Add(new DateTime(2025, 10, 5, 14, 30, 0), " وقود الحافلة ", 150, " ", cash, fuel);
            var expense = service.GetAll().Single();
            Assert.Equal(("2025-10-05", "وقود الحافلة", null, "نقداً", "وقود"), (expense.ExpenseDate, expense.Description, expense.Notes, expense.PaymentMethodName, expense.ExpenseItemName));

            // Item id 1 is the default item, so the read-back item name changes to it.
            service.Update(id, new DateTime(2025, 10, 6), "صيانة", 200, "عاجل", cash, 1);
            expense = service.GetAll().Single();
            Assert.Equal(("2025-10-06", 200.0, "عاجل", "عام"), (expense.ExpenseDate, expense.Amount, expense.Notes, expense.ExpenseItemName));

            // A zero amount, payment method id 0 and item id 0 are each refused.
            Assert.Throws<Exception>(() => service.Add(DateTime.Today, "x", 0, null, cash, fuel));
            Assert.Throws<Exception>(() => service.Add(DateTime.Today, "x", 5, null, 0, fuel));
            Assert.Throws<Exception>(() => service.Add(DateTime.Today, "x", 5, null, cash, 0));

            service.Delete(id);
            Assert.Empty(service.GetAll());
        }
    }

    public class SchoolInfoAndActivityLogTests : TestDatabase
    {
        [Fact]
        public void SchoolInfoIsSavedTrimmedInItsSingleRow()
        {
            var service = new SchoolInfoService();
            // Get returns a row before anything is saved, with an empty school name.
            Assert.Equal(string.Empty, service.Get()!.SchoolName);
            Assert.Throws<Exception>(() => service.Save(new Models.SchoolInfo { SchoolName = " " }));

            // A null email is read back as an empty string, as the final assertion shows.
            service.Save(new Models.SchoolInfo { SchoolName = " مدرسة النور ", PhoneNumber = "021", Email = null!, Address = "طرابلس" });
            service.Save(new Models.SchoolInfo { SchoolName = "مدرسة الأمل", PhoneNumber = "022", Address = "مصراتة" });

            var info = service.Get()!;
            // The second save overwrites row 1 instead of adding a row.
            Assert.Equal((1, "مدرسة الأمل", "022", "", "مصراتة"), (info.SchoolInfoID, info.SchoolName, info.PhoneNumber, info.Email, info.Address));
        }

        [Fact]
        public void ActivityLogIsFilteredByActionTextAndDates()
        {
            var log = new AuditLogService();
            log.Log("إضافة", "طالب", 1, "إضافة الطالب أحمد", username: "clerk");
            log.Log("حذف", "طالب", 1, "حذف الطالب رقم 1");

            // The all-operations choice as the first argument returns both rows, while a single
            // action word as the first argument narrows them to one.
            Assert.Equal(2, log.GetAll("كل العمليات").Count());
            Assert.Equal("حذف الطالب رقم 1", log.GetAll("حذف").Single().Details);
            Assert.Equal("clerk", log.GetAll(searchText: "أحمد").Single().Username);
            // A log entry written without a username is recorded as "System".
            Assert.Equal("System", log.GetAll(actionType: "حذف").Single().Username);
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // Using today for both dateFrom and dateTo includes the whole day, so both rows are
            // returned.
            Assert.Equal(2, log.GetAll(dateFrom: today, dateTo: today).Count());
            Assert.Empty(log.GetAll(dateFrom: DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
        }
    }
}
