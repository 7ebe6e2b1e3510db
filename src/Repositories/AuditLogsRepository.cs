/*
 * Stores audit entries and reads them back through one query in which every filter is optional.
 * ClearUserReference detaches entries from a user by setting UserID to null, while the stored
 * Username text remains.
 */
using System.Collections.Generic;
using Dapper;
using Tornevex.Data;
using Tornevex.Models;

namespace Tornevex.Repositories
{
    public class AuditLogsRepository
    {
        public void ClearUserReference(int userId)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute("UPDATE AuditLogs SET UserID = NULL WHERE UserID = @UserID;", new { UserID = userId });
        }

        public void Insert(AuditLog log)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                INSERT INTO AuditLogs (UserID, Username, ActionType, EntityName, EntityID, Details, CreatedAt)
                VALUES (@UserID, @Username, @ActionType, @EntityName, @EntityID, @Details, @CreatedAt);", log);
        }

        public IEnumerable<AuditLog> GetAll(string? actionType = null, string? searchText = null,
            string? dateFrom = null, string? dateTo = null)
        {
            using var c = DbConnectionFactory.Create();
            // Blank input and the specific literal compared here both mean no action-type filter.
            // Each normalized value is null when unused, and the SQL's "IS NULL OR" guards then
            // skip that condition.
            string? normalizedActionType = string.IsNullOrWhiteSpace(actionType) || actionType == "كل العمليات"
                ? null
                : actionType.Trim();
            // Wrapping the text in % makes LIKE match it anywhere in Username, EntityName or
            // Details; for example, "ali" matches "Khalid".
            string? likeSearch = string.IsNullOrWhiteSpace(searchText) ? null : $"%{searchText.Trim()}%";
            string? normalizedDateFrom = string.IsNullOrWhiteSpace(dateFrom) ? null : dateFrom.Trim();
            string? normalizedDateTo = string.IsNullOrWhiteSpace(dateTo) ? null : dateTo.Trim();

            // date() compares calendar days only, so an entry made late on the DateTo day is still
            // included. Entries with equal CreatedAt are ordered by the higher AuditLogID first.
            return c.Query<AuditLog>(@"
                SELECT AuditLogID, UserID, Username, ActionType, EntityName, EntityID, Details, CreatedAt
                FROM AuditLogs
                WHERE (@ActionType IS NULL OR ActionType = @ActionType)
                  AND (@DateFrom IS NULL OR date(CreatedAt) >= date(@DateFrom))
                  AND (@DateTo IS NULL OR date(CreatedAt) <= date(@DateTo))
                  AND (@SearchText IS NULL
                       OR Username LIKE @SearchText
                       OR EntityName LIKE @SearchText
                       OR Details LIKE @SearchText)
                ORDER BY datetime(CreatedAt) DESC, AuditLogID DESC;",
                new { ActionType = normalizedActionType, SearchText = likeSearch, DateFrom = normalizedDateFrom, DateTo = normalizedDateTo });
        }
    }
}
