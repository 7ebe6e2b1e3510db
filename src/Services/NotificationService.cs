/*
 * Reports overdue installments straight from the Installments table, as a count and as the total
 * still owed. An installment is overdue when its due date is before today's local date and it is
 * not fully paid.
 */
using Dapper;
using Tornevex.Data;

namespace Tornevex.Services
{
    public class NotificationService
    {
        public int GetOverdueCount()
        {
            using var conn = DbConnectionFactory.Create();

            return conn.ExecuteScalar<int>(@"
                SELECT COUNT(*)
                FROM Installments
                WHERE DueDate < date('now', 'localtime')
                AND PaidAmount < Amount
            ");
        }

        public double GetOverdueAmount()
        {
            using var conn = DbConnectionFactory.Create();

            return conn.ExecuteScalar<double>(@"
                SELECT IFNULL(SUM(Amount - PaidAmount),0)
                FROM Installments
                WHERE DueDate < date('now', 'localtime')
                AND PaidAmount < Amount
            ");
        }
    }
}
