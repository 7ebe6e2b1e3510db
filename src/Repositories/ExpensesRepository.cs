/*
 * Stores expense records and lists them with payment method and expense item names resolved by
 * joins, newest expense date first. Each method opens and disposes its own connection.
 */
using System.Collections.Generic;
using Dapper;
using Tornevex.Data;
using Tornevex.Models;

namespace Tornevex.Repositories
{
    internal class ExpensesRepository
    {
        public IEnumerable<Expense> GetAll()
        {
            using var c = DbConnectionFactory.Create();
            // Both joins are LEFT JOINs, so an expense whose PaymentMethodID or ExpenseItemID is
            // null or matches no row still appears, with an empty name instead of null. date()
            // normalizes the stored ExpenseDate text for sorting, and ExpenseID breaks ties, so
            // later entries on the same day come first.
            return c.Query<Expense>(@"
                SELECT ExpenseID,
                       ExpenseDate,
                       Description,
                       Amount,
                       Notes,
                       e.PaymentMethodID,
                       IFNULL(pm.MethodName, '') AS PaymentMethodName,
                       e.ExpenseItemID,
                       IFNULL(ei.ItemName, '') AS ExpenseItemName
                FROM Expenses e
                LEFT JOIN PaymentMethods pm ON pm.PaymentMethodID = e.PaymentMethodID
                LEFT JOIN ExpenseItems ei ON ei.ExpenseItemID = e.ExpenseItemID
                ORDER BY date(e.ExpenseDate) DESC, e.ExpenseID DESC;");
        }

        public long Insert(Expense expense)
        {
            using var c = DbConnectionFactory.Create();
            // The INSERT and last_insert_rowid() run in one command on the same connection, so the
            // returned number is the new ExpenseID.
            return c.ExecuteScalar<long>(@"
                INSERT INTO Expenses (ExpenseDate, Description, Amount, Notes, PaymentMethodID, ExpenseItemID)
                VALUES (@ExpenseDate, @Description, @Amount, @Notes, @PaymentMethodID, @ExpenseItemID);
                SELECT last_insert_rowid();", expense);
        }

        public void Update(Expense expense)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                UPDATE Expenses
                SET ExpenseDate = @ExpenseDate,
                    Description = @Description,
                    Amount = @Amount,
                    Notes = @Notes,
                    PaymentMethodID = @PaymentMethodID,
                    ExpenseItemID = @ExpenseItemID
                WHERE ExpenseID = @ExpenseID;", expense);
        }

        /// <summary>
        /// This is a hard delete: the row is removed, unlike expense items, which are only
        /// deactivated.
        /// </summary>
        public void Delete(int expenseId)
        {
            using var c = DbConnectionFactory.Create();
            c.Execute(@"
                DELETE FROM Expenses
                WHERE ExpenseID = @ExpenseID;",
                new { ExpenseID = expenseId });
        }
    }
}
