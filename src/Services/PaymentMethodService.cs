/*
 * Validates payment method records before passing them to the repository, and writes an audit
 * entry after each add, update or delete. Every add and update normalises the active flag first.
 * Delete deactivates the row through the repository rather than removing it.
 */
using Tornevex.Models;
using Tornevex.Repositories;
using System;
using System.Collections.Generic;

namespace Tornevex.Services
{
    internal class PaymentMethodService
    {
        private readonly PaymentMethodsRepository _repo = new PaymentMethodsRepository();
        private readonly AuditLogService _auditLogService = new AuditLogService();


        public IEnumerable<PaymentMethod> GetAll(bool includeInactive = true)
            => _repo.GetAll(includeInactive);

        public void Add(PaymentMethod method)
        {
            if (string.IsNullOrWhiteSpace(method.MethodName))
                throw new Exception("اسم طريقة الدفع مطلوب");

            // Any nonzero flag becomes 1, so a value such as 5 is stored as active and only 0
            // stays inactive.
            method.IsActive = method.IsActive == 0 ? 0 : 1;

            _repo.Insert(method);

            // If the ID is still nonpositive after the insert, the entry is logged with a null ID
            // instead of a record number.
            _auditLogService.Log(
                "إضافة",
                "طريقة دفع",
                method.PaymentMethodID > 0 ? method.PaymentMethodID : null,
                $"إضافة طريقة الدفع {method.MethodName}");
        }

        public void Update(PaymentMethod method)
        {
            if (method.PaymentMethodID <= 0)
                throw new Exception("رقم طريقة الدفع غير صحيح");

            if (string.IsNullOrWhiteSpace(method.MethodName))
                throw new Exception("اسم طريقة الدفع مطلوب");

            method.IsActive = method.IsActive == 0 ? 0 : 1;

            _repo.Update(method);

            _auditLogService.Log(
                "تعديل",
                "طريقة دفع",
                method.PaymentMethodID,
                $"تعديل طريقة الدفع {method.MethodName}");
        }

        public void Delete(int id)
        {
            if (id <= 0)
                throw new Exception("رقم طريقة الدفع غير صحيح");

            // Deleting only deactivates, so the method still appears in GetAll when inactive rows
            // are included, which is the default.
            _repo.Deactivate(id);

            _auditLogService.Log(
                "حذف",
                "طريقة دفع",
                id,
                $"تعطيل طريقة الدفع رقم {id}");
        }
    }
}
