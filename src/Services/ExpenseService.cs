/*
 * Validates expense data, builds Expense records and passes them to ExpensesRepository, writing an
 * audit entry after each add, update or delete. Add and Update share the same checks and the same
 * normalization. The date is cut to its day and stored as yyyy-MM-dd in the invariant culture.
 * Description and notes are trimmed, and blank notes become null. Update sends a complete record,
 * so every stored field is replaced.
 */
using Tornevex.Repositories;
using Tornevex.Models;
using System.Globalization;


namespace Tornevex.Services
{
    internal class ExpenseService
    {
        private readonly ExpensesRepository _repo = new();
        private readonly AuditLogService _auditLogService = new();
        public IEnumerable<Expense> GetAll()
        {
            return _repo.GetAll();
        }

        public int Add(
            DateTime expenseDate,
            string description,
            double amount,
            string? notes,
            int paymentMethodId,
            int expenseItemId)
        {
            if (string.IsNullOrWhiteSpace(description))
                throw new Exception("بيان المصروف مطلوب");

            // Zero and negative amounts are rejected. Both ids must be positive, but their
            // existence is not checked here.
            if (amount <= 0)
                throw new Exception("قيمة المصروف غير صحيحة");

            if (paymentMethodId <= 0)
                throw new Exception("طريقة الدفع مطلوبة");

            if (expenseItemId <= 0)
                throw new Exception("البند مطلوب");

            var expense = new Expense
            {
                ExpenseDate = expenseDate.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                Description = description.Trim(),
                Amount = amount,
                Notes = string.IsNullOrWhiteSpace(notes) ? null : notes.Trim(),
                PaymentMethodID = paymentMethodId,
                ExpenseItemID = expenseItemId
            };

            var id = (int)_repo.Insert(expense);
            // The audit text uses the current culture. The / in yyyy/MM/dd is that culture's date
            // separator, and N2 gives two decimals with grouping, so 1500 becomes 1,500.00 under
            // en-US.
            _auditLogService.Log("إضافة", "مصروف", id, $"إضافة مصروف بتاريخ {expenseDate:yyyy/MM/dd} - {expense.Description} بقيمة {amount:N2}");
            return id;
        }
        public void Update(
            int expenseId,
            DateTime expenseDate,
            string description,
            double amount,
            string? notes,
            int paymentMethodId,
            int expenseItemId)
        {
            if (expenseId <= 0)
                throw new Exception("رقم المصروف غير صحيح");

            if (string.IsNullOrWhiteSpace(description))
                throw new Exception("بيان المصروف مطلوب");

            if (amount <= 0)
                throw new Exception("قيمة المصروف غير صحيحة");

            if (paymentMethodId <= 0)
                throw new Exception("طريقة الدفع مطلوبة");

            if (expenseItemId <= 0)
                throw new Exception("البند مطلوب");

            var expense = new Expense
            {
                ExpenseID = expenseId,
                ExpenseDate = expenseDate.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                Description = description.Trim(),
                Amount = amount,
                Notes = string.IsNullOrWhiteSpace(notes) ? null : notes.Trim(),
                PaymentMethodID = paymentMethodId,
                ExpenseItemID = expenseItemId
            };

            _repo.Update(expense);
            // The audit text repeats the submitted values, not the previous ones.
            _auditLogService.Log("تعديل", "مصروف", expenseId, $"تعديل مصروف رقم {expenseId} بتاريخ {expenseDate:yyyy/MM/dd} - {expense.Description} بقيمة {amount:N2}");
        }

        public void Delete(int expenseId)
        {
            if (expenseId <= 0)
                throw new Exception("رقم المصروف غير صحيح");

            // Only the id's sign is checked here.
            _repo.Delete(expenseId);
            _auditLogService.Log("حذف", "مصروف", expenseId, $"حذف مصروف رقم {expenseId}");
        }

    }
}
