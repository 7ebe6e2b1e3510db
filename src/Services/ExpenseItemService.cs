/*
 * Lists expense items and adds new ones. Each new item gets a trimmed name, is always active, and
 * is logged under its new id.
 */
using Tornevex.Repositories;
using Tornevex.Models;

namespace Tornevex.Services
{
    internal class ExpenseItemService
    {
        private readonly ExpenseItemsRepository _repo = new();
        private readonly AuditLogService _auditLogService = new();

        public IEnumerable<ExpenseItem> GetAll(bool includeInactive = true)
        {
            return _repo.GetAll(includeInactive);
        }

        public int Add(string itemName)
        {
            if (string.IsNullOrWhiteSpace(itemName))
                throw new Exception("اسم البند مطلوب");

            var item = new ExpenseItem
            {
                ItemName = itemName.Trim(),
                IsActive = 1
            };

            // The inserted key is cast to int, then logged and returned to the caller.
            var id = (int)_repo.Insert(item);
            _auditLogService.Log("إضافة", "بند مصروف", id, $"إضافة بند مصروف {item.ItemName}");
            return id;
        }
    }
}
