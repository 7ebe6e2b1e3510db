/*
 * Lists, adds, edits and soft-deletes payment methods. Each call opens its own connection from
 * DbConnectionFactory and disposes it when the method returns.
 */
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Data;
using Tornevex.Models;
using System.Collections.Generic;

namespace Tornevex.Repositories
{
    internal class PaymentMethodsRepository
    {
        public IEnumerable<PaymentMethod> GetAll(bool includeInactive)
        {
            // Dapper's Query buffers rows by default, so the returned sequence is already filled
            // before this connection is disposed at method exit.
            using var c = DbConnectionFactory.Create();

            return includeInactive
                ? c.Query<PaymentMethod>("SELECT * FROM PaymentMethods ORDER BY PaymentMethodID;")
                : c.Query<PaymentMethod>("SELECT * FROM PaymentMethods WHERE IsActive = 1 ORDER BY PaymentMethodID;");
        }

        public IEnumerable<PaymentMethod> GetAll()
        {
            // The parameterless overload returns only methods with IsActive = 1.
            return GetAll(false);
        }

        public long Insert(PaymentMethod m)
        {
            using var c = DbConnectionFactory.Create();

            // Both statements run on one connection, so last_insert_rowid() returns the id of the
            // row just inserted.
            return c.ExecuteScalar<long>(@"
                INSERT INTO PaymentMethods (MethodName, IsActive)
                VALUES (@MethodName, @IsActive);
                SELECT last_insert_rowid();", m);
        }

        public void Update(PaymentMethod m)
        {
            using var c = DbConnectionFactory.Create();

            c.Execute(@"
                UPDATE PaymentMethods
                SET MethodName = @MethodName,
                    IsActive = @IsActive
                WHERE PaymentMethodID = @PaymentMethodID", m);
        }

        public void Deactivate(int id)
        {
            using var c = DbConnectionFactory.Create();

            // Deactivation only clears IsActive. The row stays and is still returned by
            // GetAll(true).
            c.Execute(@"
                UPDATE PaymentMethods
                SET IsActive = 0
                WHERE PaymentMethodID = @ID", new { ID = id });
        }
    }
}
