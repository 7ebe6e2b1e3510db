/*
 * Lists, adds, edits and soft-disables expense item rows. None of these methods delete a row, and
 * each one opens and disposes its own connection.
 */
using System.Collections.Generic;
using Dapper;
using Tornevex.Data;
using Tornevex.Models;

namespace Tornevex.Repositories
{
    internal class ExpenseItemsRepository
    {
        public IEnumerable<ExpenseItem> GetAll(bool includeInactive)
        {
            using var c = DbConnectionFactory.Create();
            // Both queries sort by ExpenseItemID ascending, so items appear in insertion order.
            // The flag only decides whether rows with IsActive = 0 are included.
            if (includeInactive)
                return c.Query<ExpenseItem>(@"
                    SELECT ExpenseItemID,
                           ItemName,
                           IsActive
                    FROM ExpenseItems
                    ORDER BY ExpenseItemID;");

            return c.Query<ExpenseItem>(@"
                SELECT ExpenseItemID,
                       ItemName,
                       IsActive
                FROM ExpenseItems
                WHERE IsActive = 1
                ORDER BY ExpenseItemID;");
        }

        /// <summary>
        /// The parameterless form returns active items only.
        /// </summary>
        public IEnumerable<ExpenseItem> GetAll()
            => GetAll(false);

        public long Insert(ExpenseItem item)
        {
            using var c = DbConnectionFactory.Create();
            return c.ExecuteScalar<long>(@"
                INSERT INTO ExpenseItems (ItemName, IsActive)
                VALUES (@ItemName, @IsActive);
                SELECT last_insert_rowid();", item);
        }

        public void Update(ExpenseItem item)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                UPDATE ExpenseItems
                SET ItemName = @ItemName,
                    IsActive = @IsActive
                WHERE ExpenseItemID = @ExpenseItemID;", item);
        }

        /// <summary>
        /// Sets IsActive to 0, so the item drops out of GetAll(). The row itself stays, so the
        /// expense list's join still finds its name.
        /// </summary>
        public void Deactivate(int expenseItemId)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                UPDATE ExpenseItems
                SET IsActive = 0
                WHERE ExpenseItemID = @ExpenseItemID;",
                new { ExpenseItemID = expenseItemId });
        }
    }
}
