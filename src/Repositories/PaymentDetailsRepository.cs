/*
 * Reads and writes the PaymentDetails rows of one payment, always on a connection and transaction
 * the caller supplies. This lets detail rows be inserted or removed in the same unit of work as
 * their Payments row.
 */
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Models;
using System.Collections.Generic;

namespace Tornevex.Repositories
{
    internal class PaymentDetailsRepository
    {
        public void Insert(PaymentDetail d, SqliteConnection conn, SqliteTransaction tran)
        {
            // Dapper binds PaymentID, InstallmentID and Amount from the same-named properties of
            // d. PaymentDetailID is not written here.
            conn.Execute(@"
            INSERT INTO PaymentDetails (PaymentID, InstallmentID, Amount)
            VALUES (@PaymentID, @InstallmentID, @Amount)", d, tran);
        }

        public IEnumerable<PaymentDetail> GetByPaymentId(int paymentId, SqliteConnection conn, SqliteTransaction tran)
        {
            // Rows come back in PaymentDetailID order, so details read back in the order they were
            // stored.
            return conn.Query<PaymentDetail>(@"
            SELECT PaymentDetailID,
                   PaymentID,
                   InstallmentID,
                   Amount
            FROM PaymentDetails
            WHERE PaymentID = @PaymentID
            ORDER BY PaymentDetailID;", new { PaymentID = paymentId }, tran);
        }

        public void DeleteByPaymentId(int paymentId, SqliteConnection conn, SqliteTransaction tran)
        {
            conn.Execute(@"
            DELETE FROM PaymentDetails
            WHERE PaymentID = @PaymentID", new { PaymentID = paymentId }, tran);
        }
    }
}
