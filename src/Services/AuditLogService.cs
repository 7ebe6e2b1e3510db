using Tornevex.Models;
using Tornevex.Repositories;
using Tornevex.Helpers;

namespace Tornevex.Services
{
    public class AuditLogService
    {
        private readonly AuditLogsRepository _repo = new();

        /// <param name="actor">
        /// المستخدم الذي قام بالعملية. عند عدم تمريره يُستخدم المستخدم المرتبط
        /// بالجلسة الحالية.
        /// </param>
        /// <param name="username">
        /// اسم المستخدم بالنص (يُستخدم عند عدم وجود جلسة — مثل فشل الدخول
        /// أو تغيير كلمة المرور أثناء تسجيل الدخول).
        /// </param>
        public void Log(
            string actionType,
            string entityName,
            int? entityId,
            string details,
            User? actor = null,
            string? username = null)
        {
            // An explicit actor takes precedence over the session user. With neither, UserID is
            // stored as null.
            var currentUser = actor ?? Session.CurrentUser;

            // Username comes from the trimmed username argument, then the user's own name, then
            // "System". CreatedAt is local time as yyyy-MM-dd HH:mm:ss text, so sorting the text
            // also sorts by time.
            var log = new AuditLog
            {
                UserID = currentUser?.UserID,
                Username = string.IsNullOrWhiteSpace(username)
                    ? (currentUser?.Username ?? "System")
                    : username.Trim(),
                ActionType = actionType,
                EntityName = entityName,
                EntityID = entityId,
                Details = details,
                CreatedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };

            _repo.Insert(log);
        }

        public IEnumerable<AuditLog> GetAll(
            string? actionType = null,
            string? searchText = null,
            string? dateFrom = null,
            string? dateTo = null)
        {
            return _repo.GetAll(actionType, searchText, dateFrom, dateTo);
        }
    }
}
