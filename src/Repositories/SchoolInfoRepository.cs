/*
 * Keeps the school's contact details as a single SchoolInfo row with id 1. Get reads it with every
 * text column null-coalesced to an empty string, and Save creates or overwrites it in one upsert.
 */
using Dapper;
using Tornevex.Models;

namespace Tornevex.Repositories;

public class SchoolInfoRepository
{
    public SchoolInfo Get()
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();
        var r = c.QueryFirstOrDefault<SchoolInfo>(@"
                SELECT SchoolInfoID,
                       IFNULL(SchoolName, '') AS SchoolName,
                       IFNULL(PhoneNumber, '') AS PhoneNumber,
                       IFNULL(MobileNumber, '') AS MobileNumber,
                       IFNULL(Email, '') AS Email,
                       IFNULL(Address, '') AS Address
                FROM SchoolInfo
                WHERE SchoolInfoID = 1;");

        // On a database with no row yet, Get returns a blank object whose id is already 1, so a
        // later Save fills that same row.
        if (r == null)
        {
            r = new SchoolInfo();
            r.SchoolInfoID = 1;
        }

        return r;
    }

    public void Save(SchoolInfo schoolInfo)
    {
        using var c = Tornevex.Data.DbConnectionFactory.Create();

        // SchoolInfoID is fixed at 1 in VALUES, so any id on schoolInfo is ignored. On conflict,
        // the existing row's five text columns are replaced.
        c.Execute(@"
                INSERT INTO SchoolInfo (SchoolInfoID, SchoolName, PhoneNumber, MobileNumber, Email, Address)
                VALUES (1, @SchoolName, @PhoneNumber, @MobileNumber, @Email, @Address)
                ON CONFLICT(SchoolInfoID) DO UPDATE SET
                    SchoolName = excluded.SchoolName,
                    PhoneNumber = excluded.PhoneNumber,
                    MobileNumber = excluded.MobileNumber,
                    Email = excluded.Email,
                    Address = excluded.Address;", schoolInfo);
    }
}
