/*
 * Validates classes before handing them to ClassesRepository, and writes an audit entry after each
 * add, update and delete. AddClass and Update run the same checks in the same order: name,
 * section, level, uniqueness of the level within the section, fees and installment count. The
 * first check that fails throws and nothing is saved. Delete is refused while the repository
 * reports students in the class.
 */
using Tornevex.Models;
using Tornevex.Repositories;

namespace Tornevex.Services
{
    public class ClassService
    {
        private readonly ClassesRepository _repo = new();
        private readonly AuditLogService _auditLogService = new();
        public void AddClass(Class c)
        {
            if (string.IsNullOrWhiteSpace(c.ClassName))
                throw new Exception("اسم الصف مطلوب");

            if (c.SectionID <= 0)
                throw new Exception("القسم غير صحيح");

            if (c.Level <= 0)
                throw new Exception("المستوى الدراسي غير صحيح");

            // A section may hold only one class per level, so a second class at level 3 in section
            // 2 throws.
            if (_repo.ExistsLevelInSection(c.SectionID, c.Level))
                throw new Exception("المستوى الدراسي مستخدم مسبقًا في هذا القسم");

            if (c.Fees <= 0)
                throw new Exception("الرسوم يجب أن تكون أكبر من صفر");

            if (c.NumberOfInstallments <= 0)
                throw new Exception("عدد الأقساط غير صحيح");
            

            _repo.Insert(c);
            // If ClassID is still 0 or less after the insert, the entry is logged with no entity
            // id.
            _auditLogService.Log("إضافة", "صف دراسي", c.ClassID <= 0 ? null : c.ClassID, $"إضافة الصف {c.ClassName}");
        }

        public IEnumerable<Class> GetAll()
        {
            return _repo.GetAll();
        }

        public void Update(Class c)
        {
            if (string.IsNullOrWhiteSpace(c.ClassName))
                throw new Exception("اسم الصف مطلوب");

            if (c.SectionID <= 0)
                throw new Exception("القسم غير صحيح");

            if (c.Level <= 0)
                throw new Exception("المستوى الدراسي غير صحيح");

            // Unlike AddClass, the class's own id is passed along with its section and level.
            if (_repo.ExistsLevelInSection(c.SectionID, c.Level, c.ClassID))
                throw new Exception("المستوى الدراسي مستخدم مسبقًا في هذا القسم");

            if (c.Fees <= 0)
                throw new Exception("الرسوم يجب أن تكون أكبر من صفر");

            if (c.NumberOfInstallments <= 0)
                throw new Exception("عدد الأقساط غير صحيح");

            _repo.Update(c);
            _auditLogService.Log("تعديل", "صف دراسي", c.ClassID, $"تعديل الصف {c.ClassName}");
        }

        public void Delete(int id)
        {
            if (_repo.HasStudentsByClassId(id))
                throw new Exception("لا يمكن حذف هذا الصف لأنه يحتوي على طلاب مسجلين");

            _repo.Delete(id);
            // Only the id is known here, so the audit text names the class by number.
            _auditLogService.Log("حذف", "صف دراسي", id, $"حذف الصف رقم {id}");
        }
    }
}
