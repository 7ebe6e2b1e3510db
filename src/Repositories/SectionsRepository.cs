/*
 * Lists sections and finds or creates one by name. GetById, Insert and Ensure run on the caller's
 * connection and transaction, so a lookup and the insert it may trigger share one transaction.
 */
using System.Collections.Generic;
using Dapper;
using Microsoft.Data.Sqlite;
using Tornevex.Models;

namespace Tornevex.Repositories;

public class SectionsRepository
{
    public IEnumerable<Section> GetAll()
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();
        return c.Query<Section>("SELECT * FROM Sections ORDER BY SectionName, SectionID;");
    }

    public Section? GetById(int id, SqliteConnection conn, SqliteTransaction tran)
    {
        return conn.QueryFirstOrDefault<Section>("SELECT * FROM Sections WHERE SectionID = @ID;", new { ID = id }, tran);
    }

    public long Insert(string sectionName, SqliteConnection conn, SqliteTransaction tran)
    {
        return conn.ExecuteScalar<long>(@"
                INSERT INTO Sections (SectionName)
                VALUES (@SectionName);
                SELECT last_insert_rowid();", new { SectionName = sectionName }, tran);
    }

    public long Ensure(string sectionName, SqliteConnection conn, SqliteTransaction tran)
    {
        // Matching trims both sides and ignores case through SQLite's lower(), which by default
        // folds only ASCII letters. So " Science " and "science" hit the same row.
        var existingId = conn.ExecuteScalar<long?>(@"
                SELECT SectionID
                FROM Sections
                WHERE lower(trim(SectionName)) = lower(trim(@SectionName))
                LIMIT 1;", new { SectionName = sectionName }, tran);

        if (existingId.HasValue)
            return existingId.Value;

        // The stored name is trimmed, so a later Ensure with surrounding spaces finds it again
        // instead of inserting a duplicate.
        return Insert(sectionName.Trim(), conn, tran);
    }
}
