using Microsoft.Data.Sqlite;
using Tornevex.Helpers;
using System.Data;

public static class DatabaseInitializer
{
    /// <summary>
    /// Picks the folder, creates it if absent, and seeds the file on first run. Every call repeats
    /// these checks, so each call to GetConnectionString also repeats the folder creation and the
    /// seed check.
    /// </summary>
    public static string GetDatabasePath()
    {
        string folderPath;

        // =========================
        // Prefer D: if available
        // =========================
        if (Directory.Exists(@"D:\"))
        {
            // The D: root wins whenever it exists, so a machine that gains or loses a D: drive
            // switches to a different database file, which may be freshly seeded.
            folderPath = Path.Combine(@"D:\", "TornevexSystem", "DataBase");
        }
        else
        {
            // =========================
            // Fallback → AppData (user-safe)
            // =========================
            string appData = Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);

            // ApplicationData is the per-user roaming folder, so under this branch each Windows
            // user gets a separate database.
            folderPath = Path.Combine(
                appData,
                "TornevexSystem",
                "Database");
        }

        // Create folder if not exists
        if (!Directory.Exists(folderPath))
            Directory.CreateDirectory(folderPath);

        string dbPath = Path.Combine(folderPath, "tornevex.db");

        // First-run seed: copy the bundled database if one ships with the app
        if (!File.Exists(dbPath))
        {
            // The seed is looked for next to the executable. The copy only happens when dbPath is
            // missing, so it never overwrites a database in use.
            string seedPath = Path.Combine(Application.StartupPath, "tornevex.db");
            // With no bundled seed nothing is copied, and Microsoft.Data.Sqlite's default open
            // mode creates an empty file on the first Open in Initialize.
            if (File.Exists(seedPath))
                File.Copy(seedPath, dbPath);
        }

        return dbPath;
    }

    public static string GetConnectionString()
    {
        return $"Data Source={GetDatabasePath()};";
    }

    // ============================
    // إنشاء قاعدة البيانات
    // ============================
    public static void Initialize()
    {
        string connectionString = GetConnectionString();

        using (SqliteConnection connection =
               new SqliteConnection(connectionString))
        {
            connection.Open();

            // ============================
            // Enable foreign keys (SQLite)
            // ============================
            ExecuteNonQuery(connection, "PRAGMA foreign_keys = ON;");

            // ============================
            // الجداول
            // ============================
            CreateTables(connection);
            // The column additions run after CreateTables, because ALTER TABLE needs the tables to
            // exist. They run before CreateIndexes, because idx_students_studentcode indexes
            // StudentCode, which older Students tables lack.
            EnsureStudentDiscountColumn(connection);
            EnsureStudentCodeColumn(connection);
            EnsureStudentNotesColumn(connection);
            // Sections are repaired before levels so that each class has its real SectionID when
            // EnsureUniqueClassLevels groups by section; otherwise classes with SectionID NULL or
            // 0 would be deduplicated as one group.
            EnsureSectionsSchema(connection);
            EnsureClassesLevelSchema(connection);
            EnsureStudentEnrollmentsPromotionStatusSchema(connection);
            EnsureSystemSettingsTable(connection);
            EnsureOpeningBalancesTable(connection);
            // Expenses references ExpenseItems, which is created in the next step. SQLite checks
            // foreign keys only when rows are written, so this creation order does not fail.
            EnsureExpensesTable(connection);
            EnsureExpenseItemsTable(connection);
            // Runs after CreateTables has seeded the admin account, so that account is also
            // normalized to Role 'Admin' and given every permission flag.
            EnsureUsersPermissionsSchema(connection);
            EnsureLicenseTable(connection);

            // ============================
            // الفهارس مع تحسينات الأداء
            // ============================
            CreateIndexes(connection);
        }
    }

    /// <summary>
    /// New databases get Expenses with both reference columns. The two checks afterwards add
    /// PaymentMethodID and ExpenseItemID to Expenses tables created before those columns existed.
    /// Columns added by these ALTER statements carry no foreign key, unlike the ones in the CREATE
    /// statement.
    /// </summary>
    private static void EnsureExpensesTable(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS Expenses (
                ExpenseID INTEGER PRIMARY KEY AUTOINCREMENT,
                ExpenseDate TEXT NOT NULL,
                Description TEXT NOT NULL,
                Amount REAL NOT NULL,
                Notes TEXT,
                PaymentMethodID INTEGER,
                ExpenseItemID INTEGER,
                FOREIGN KEY (PaymentMethodID) REFERENCES PaymentMethods(PaymentMethodID),
                FOREIGN KEY (ExpenseItemID) REFERENCES ExpenseItems(ExpenseItemID)
            );");

        EnsureExpensesPaymentMethodColumn(connection);
        EnsureExpensesExpenseItemColumn(connection);
    }

    private static void EnsureExpenseItemsTable(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS ExpenseItems (
                ExpenseItemID INTEGER PRIMARY KEY AUTOINCREMENT,
                ItemName TEXT NOT NULL,
                IsActive INTEGER NOT NULL DEFAULT 1
            );");

        // Seeds one default item named 'عام'. The NOT EXISTS test ignores case and surrounding
        // spaces, so reruns never add it twice, and a near-identical existing name also prevents
        // the insert.
        ExecuteNonQuery(connection, @"
            INSERT INTO ExpenseItems (ItemName, IsActive)
            SELECT 'عام', 1
            WHERE NOT EXISTS (
                SELECT 1
                FROM ExpenseItems
                WHERE lower(trim(ItemName)) = lower(trim('عام'))
            );");
    }

    private static void EnsureExpensesPaymentMethodColumn(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Expenses') WHERE name = 'PaymentMethodID';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            ExecuteNonQuery(connection, "ALTER TABLE Expenses ADD COLUMN PaymentMethodID INTEGER;");
        }
    }

    private static void EnsureExpensesExpenseItemColumn(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Expenses') WHERE name = 'ExpenseItemID';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            ExecuteNonQuery(connection, "ALTER TABLE Expenses ADD COLUMN ExpenseItemID INTEGER;");
        }
    }

    /// <summary>
    /// Runs one statement on the caller's open connection through a fresh command that is disposed
    /// afterwards. No transaction wraps Initialize, so a SQLite error aborts it part way and the
    /// earlier steps stay applied.
    /// </summary>
    private static void ExecuteNonQuery(
        SqliteConnection connection,
        string sql)
    {
        using SqliteCommand command =
            connection.CreateCommand();

        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    private static void EnsureStudentCodeColumn(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Students') WHERE name = 'StudentCode';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            // StudentCode is plain nullable TEXT. Uniqueness comes only from the partial index in
            // CreateIndexes, which ignores NULL and blank codes.
            ExecuteNonQuery(connection, "ALTER TABLE Students ADD COLUMN StudentCode TEXT;");
        }
    }

    private static void EnsureStudentNotesColumn(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Students') WHERE name = 'Notes';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            // Added as nullable TEXT, so existing students read NULL notes.
            ExecuteNonQuery(connection, "ALTER TABLE Students ADD COLUMN Notes TEXT;");
        }
    }


    // ============================
    // الجداول
    // ============================
    private static void EnsureSystemSettingsTable(SqliteConnection connection)
    {
        // SettingKey is the primary key, so each key can hold only one value row.
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS SystemSettings (
                SettingKey TEXT PRIMARY KEY,
                SettingValue TEXT NOT NULL
            );");
    }

    private static void EnsureOpeningBalancesTable(SqliteConnection connection)
    {
        // PaidAmount starts at 0. The unique idx_openingbalances_student_year created later allows
        // only one row per student per academic year.
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS OpeningBalances (
                OpeningBalanceID INTEGER PRIMARY KEY AUTOINCREMENT,
                StudentID INTEGER NOT NULL,
                AcademicYearID INTEGER NOT NULL,
                Amount REAL NOT NULL,
                PaidAmount REAL NOT NULL DEFAULT 0,
                FOREIGN KEY (StudentID) REFERENCES Students(StudentID),
                FOREIGN KEY (AcademicYearID) REFERENCES AcademicYears(AcademicYearID)
            );");
    }

    /// <summary>
    /// Each CREATE is skipped when its table exists and each seed is skipped when its row exists.
    /// So this shapes only new databases, and older table definitions are left for the Ensure steps
    /// to extend.
    /// </summary>
    private static void CreateTables(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Sections (
            SectionID INTEGER PRIMARY KEY AUTOINCREMENT,
            SectionName TEXT NOT NULL
        );");

        // New databases get Level here with default 1; older Classes tables receive it in
        // EnsureClassesLevelSchema.
        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Classes (
            ClassID INTEGER PRIMARY KEY AUTOINCREMENT,
            ClassName TEXT NOT NULL,
            SectionID INTEGER NOT NULL,
            Level INTEGER NOT NULL DEFAULT 1,
            Fees REAL NOT NULL,
            NumberOfInstallments INTEGER NOT NULL,
            FOREIGN KEY (SectionID) REFERENCES Sections(SectionID)
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Students (
            StudentID INTEGER PRIMARY KEY AUTOINCREMENT,
            FullName TEXT NOT NULL,
            ClassID INTEGER NOT NULL,
            DiscountAmount REAL NOT NULL DEFAULT 0,
            Phone TEXT,
            RegistrationDate TEXT NOT NULL,
            Status INTEGER DEFAULT 1,
            FOREIGN KEY (ClassID) REFERENCES Classes(ClassID)
        );");

        // EnrollmentID is nullable and has no foreign key, so an installment can exist without an
        // enrollment.
        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Installments (
            InstallmentID INTEGER PRIMARY KEY AUTOINCREMENT,
            StudentID INTEGER NOT NULL,
            EnrollmentID INTEGER,
            DueDate TEXT NOT NULL,
            Amount REAL NOT NULL,
            PaidAmount REAL DEFAULT 0,
            Status INTEGER DEFAULT 0,
            FOREIGN KEY (StudentID) REFERENCES Students(StudentID)
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Payments (
            PaymentID INTEGER PRIMARY KEY AUTOINCREMENT,
            StudentID INTEGER NOT NULL,
            PaymentDate TEXT NOT NULL,
            TotalAmount REAL NOT NULL,
            PaymentMethodID INTEGER,
            FOREIGN KEY (StudentID) REFERENCES Students(StudentID),
            FOREIGN KEY (PaymentMethodID) REFERENCES PaymentMethods(PaymentMethodID)
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS PaymentDetails (
            PaymentDetailID INTEGER PRIMARY KEY AUTOINCREMENT,
            PaymentID INTEGER NOT NULL,
            InstallmentID INTEGER NOT NULL,
            Amount REAL NOT NULL,
            FOREIGN KEY (PaymentID) REFERENCES Payments(PaymentID),
            FOREIGN KEY (InstallmentID) REFERENCES Installments(InstallmentID)
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS PaymentMethods (
            PaymentMethodID INTEGER PRIMARY KEY AUTOINCREMENT,
            MethodName TEXT NOT NULL,
            IsActive INTEGER DEFAULT 1
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS Users (
            UserID INTEGER PRIMARY KEY AUTOINCREMENT,
            Username TEXT NOT NULL UNIQUE,
            PasswordHash TEXT NOT NULL,
            Role TEXT DEFAULT 'User',
            IsActive INTEGER DEFAULT 1
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS AuditLogs (
            AuditLogID INTEGER PRIMARY KEY AUTOINCREMENT,
            UserID INTEGER NULL,
            Username TEXT NOT NULL,
            ActionType TEXT NOT NULL,
            EntityName TEXT NOT NULL,
            EntityID INTEGER NULL,
            Details TEXT NOT NULL,
            CreatedAt TEXT NOT NULL,
            FOREIGN KEY (UserID) REFERENCES Users(UserID)
        );");

        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS AcademicYears (
            AcademicYearID INTEGER PRIMARY KEY AUTOINCREMENT,
            YearName TEXT NOT NULL, -- مثال: 2025/2026
            IsActive INTEGER DEFAULT 1
        );");

        // The CHECK pins the key to 1, so the table holds at most one row; the seed below fills
        // that row with empty strings.
        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS SchoolInfo (
            SchoolInfoID INTEGER PRIMARY KEY CHECK (SchoolInfoID = 1),
            SchoolName TEXT NOT NULL,
            PhoneNumber TEXT,
            MobileNumber TEXT,
            Email TEXT,
            Address TEXT
        );");

        // PromotionStatus is nullable here, which is why
        // EnsureStudentEnrollmentsPromotionStatusSchema later turns NULLs into 0.
        ExecuteNonQuery(connection, @"
        CREATE TABLE IF NOT EXISTS StudentEnrollments (
            EnrollmentID INTEGER PRIMARY KEY AUTOINCREMENT,
            StudentID INTEGER NOT NULL,
            ClassID INTEGER NOT NULL,
            AcademicYearID INTEGER NOT NULL,
            Status INTEGER DEFAULT 1, -- Active
            PromotionStatus INTEGER DEFAULT 0,
            FOREIGN KEY (StudentID) REFERENCES Students(StudentID)
        );");

        string defaultPasswordHash = PasswordHelper.Hash("admin123");

        // The admin account is inserted only when no user named admin exists, so later runs never
        // reset an existing admin's password hash.
        ExecuteNonQuery(connection,
            "INSERT INTO Users (Username, PasswordHash, Role)\r\n" +
            "            SELECT 'admin', '" + defaultPasswordHash + "', 'Admin'\r\n" +
            "            WHERE NOT EXISTS (SELECT 1 FROM Users WHERE Username = 'admin');");

        ExecuteNonQuery(connection, @"
            INSERT INTO SchoolInfo (SchoolInfoID, SchoolName, PhoneNumber, MobileNumber, Email, Address)
            SELECT 1, '', '', '', '', ''
            WHERE NOT EXISTS (SELECT 1 FROM SchoolInfo WHERE SchoolInfoID = 1);");
    }

    /// <summary>
    /// Adds five permission columns that default to 0, then normalizes Role and grants admins every
    /// flag. The two role updates must run in this order. The first maps admin, manager and two
    /// other listed names, compared trimmed and lowercase, to 'Admin'. The second turns every other
    /// role, NULL included, into 'User'. For example, ' Manager ' becomes 'Admin' and stays, while
    /// 'Staff' or NULL becomes 'User'. Reversed, managers would be demoted to 'User'.
    /// </summary>
    private static void EnsureUsersPermissionsSchema(SqliteConnection connection)
    {
        EnsureUserPermissionColumn(connection, "CanAccessReports");
        EnsureUserPermissionColumn(connection, "CanAccessPayments");
        EnsureUserPermissionColumn(connection, "CanAccessExpenses");
        EnsureUserPermissionColumn(connection, "CanEditStudentData");
        EnsureUserPermissionColumn(connection, "CanAddStudentData");

        ExecuteNonQuery(connection, @"
            UPDATE Users
            SET Role = 'Admin'
            WHERE lower(trim(IFNULL(Role, ''))) IN ('admin', 'manager', 'مدير', 'مدير النظام');");

        ExecuteNonQuery(connection, @"
            UPDATE Users
            SET Role = 'User'
            WHERE lower(trim(IFNULL(Role, ''))) NOT IN ('admin');");

        // Only admins are forced to all flags set to 1. Other users keep their flags, which are 0
        // for any column just added.
        ExecuteNonQuery(connection, @"
            UPDATE Users
            SET CanAccessReports = 1,
                CanAccessPayments = 1,
                CanAccessExpenses = 1,
                CanEditStudentData = 1,
                CanAddStudentData = 1
            WHERE Role = 'Admin';");
    }

    /// <summary>
    /// Called with the five fixed names from EnsureUsersPermissionsSchema. Adding a column as
    /// INTEGER NOT NULL DEFAULT 0 gives every existing user 0.
    /// </summary>
    private static void EnsureUserPermissionColumn(SqliteConnection connection, string columnName)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = $"SELECT COUNT(1) FROM pragma_table_info('Users') WHERE name = '{columnName}';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            ExecuteNonQuery(connection, $"ALTER TABLE Users ADD COLUMN {columnName} INTEGER NOT NULL DEFAULT 0;");
        }
    }

    private static void EnsureStudentDiscountColumn(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Students') WHERE name = 'DiscountAmount';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            // SQLite needs a non-null default to add a NOT NULL column, and that default gives
            // every existing student a discount of 0.
            ExecuteNonQuery(connection, "ALTER TABLE Students ADD COLUMN DiscountAmount REAL NOT NULL DEFAULT 0;");
        }
    }

    /// <summary>
    /// Ensures Sections exists and holds a default section named 'عام', then gives every class a
    /// section. A Classes table without SectionID gets the column with that section's ID as
    /// default, and classes whose SectionID is NULL or 0 are moved to it.
    /// </summary>
    private static void EnsureSectionsSchema(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS Sections (
                SectionID INTEGER PRIMARY KEY AUTOINCREMENT,
                SectionName TEXT NOT NULL
            );");

        ExecuteNonQuery(connection, @"
            INSERT INTO Sections (SectionName)
            SELECT 'عام'
            WHERE NOT EXISTS (
                SELECT 1
                FROM Sections
                WHERE lower(trim(SectionName)) = lower(trim('عام')));");

        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Classes') WHERE name = 'SectionID';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            checkCommand.CommandText = @"
                    SELECT SectionID
                    FROM Sections
                    WHERE lower(trim(SectionName)) = lower(trim('عام'))
                    LIMIT 1;";
            // The lookup follows the seed insert, so it finds the default section. Its ID is
            // written into the column default as a literal because SQLite accepts only a constant
            // default for ADD COLUMN.
            int defaultSectionId = Convert.ToInt32(checkCommand.ExecuteScalar());

            ExecuteNonQuery(connection, $"ALTER TABLE Classes ADD COLUMN SectionID INTEGER NOT NULL DEFAULT {defaultSectionId};");
        }

        // IFNULL treats NULL as 0, so both missing and zero references get the default section;
        // rows that already point at a section are left alone.
        ExecuteNonQuery(connection, @"
            UPDATE Classes
            SET SectionID = (
                SELECT SectionID
                FROM Sections
                WHERE lower(trim(SectionName)) = lower(trim('عام'))
                LIMIT 1)
            WHERE IFNULL(SectionID, 0) = 0;");
    }

    private static void EnsureStudentEnrollmentsPromotionStatusSchema(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('StudentEnrollments') WHERE name = 'PromotionStatus';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            // Rows present when the column is added receive 0 through the default.
            ExecuteNonQuery(connection, "ALTER TABLE StudentEnrollments ADD COLUMN PromotionStatus INTEGER NOT NULL DEFAULT 0;");
        }

        // NULLs can only come from the nullable PromotionStatus declared in CreateTables, for
        // inserts that wrote NULL explicitly.
        ExecuteNonQuery(connection, @"
            UPDATE StudentEnrollments
            SET PromotionStatus = 0
            WHERE PromotionStatus IS NULL;");
    }

    private static void EnsureClassesLevelSchema(SqliteConnection connection)
    {
        using SqliteCommand checkCommand = connection.CreateCommand();
        checkCommand.CommandText = @"SELECT COUNT(1) FROM pragma_table_info('Classes') WHERE name = 'Level';";
        bool exists = Convert.ToInt64(checkCommand.ExecuteScalar()) > 0;

        if (!exists)
        {
            // On an older table every class receives level 1, so whole sections become duplicates;
            // EnsureUniqueClassLevels spreads them out before the unique (SectionID, Level) index
            // is built.
            ExecuteNonQuery(connection, "ALTER TABLE Classes ADD COLUMN Level INTEGER NOT NULL DEFAULT 1;");
        }

        EnsureUniqueClassLevels(connection);
    }

    /// <summary>
    /// Renumbers only the classes whose level is missing, 0 or below, or repeated within their
    /// section; every other row keeps its level. All rows are read into memory first, so the
    /// updates do not interfere with the open reader. For example, a section with A=1, B=1, C=2,
    /// D=0 has held levels {0,1,2}. A keeps 1. B repeats 1 and gets 3, because 2 is held by C. C
    /// keeps 2. D gets 4.
    /// </summary>
    private static void EnsureUniqueClassLevels(SqliteConnection connection)
    {
        var rows = new List<(int ClassID, int SectionID, int Level)>();

        using (SqliteCommand readCommand = connection.CreateCommand())
        {
            // Within a section, positive levels come in ascending order, unset levels come last,
            // and ties go by ClassID. So the lowest ClassID keeps a contested level, and unset
            // classes are placed after all real ones.
            readCommand.CommandText = @"
                SELECT ClassID,
                       IFNULL(SectionID, 0) AS SectionID,
                       IFNULL(Level, 0) AS Level
                FROM Classes
                ORDER BY IFNULL(SectionID, 0),
                         CASE WHEN IFNULL(Level, 0) > 0 THEN IFNULL(Level, 0) ELSE 999999 END,
                         ClassID;";

            using SqliteDataReader reader = readCommand.ExecuteReader();
            while (reader.Read())
            {
                rows.Add((
                    reader.GetInt32(0),
                    reader.GetInt32(1),
                    reader.GetInt32(2)));
            }
        }

        foreach (var group in rows.GroupBy(row => row.SectionID))
        {
            var usedLevels = new HashSet<int>();
            // Levels held by any class in the section, so a duplicate never takes a level that a
            // later class really has.
            var heldLevels = new HashSet<int>(group.Select(row => row.Level));

            foreach (var row in group)
            {
                int targetLevel = row.Level;

                // HashSet.Add returns false for a level already taken, so a first occurrence is
                // recorded and needs no update.
                if (targetLevel <= 0 || !usedLevels.Add(targetLevel))
                {
                    // Picks the lowest level not yet used or held in the section.
                    targetLevel = 1;

                    while (usedLevels.Contains(targetLevel) || heldLevels.Contains(targetLevel))
                    {
                        targetLevel++;
                    }

                    // Marking the new level as used stops a later duplicate in the same section
                    // from receiving it too.
                    usedLevels.Add(targetLevel);

                    using SqliteCommand updateCommand = connection.CreateCommand();
                    updateCommand.CommandText = @"
                        UPDATE Classes
                        SET Level = @Level
                        WHERE ClassID = @ClassID;";
                    // One parameterized UPDATE is issued per renumbered class.
                    updateCommand.Parameters.AddWithValue("@Level", targetLevel);
                    updateCommand.Parameters.AddWithValue("@ClassID", row.ClassID);
                    updateCommand.ExecuteNonQuery();
                }
            }
        }
    }

    /// <summary>
    /// Plain indexes speed lookups by foreign key or date. The unique ones enforce rules: section
    /// names, one level per section, non-blank student codes, one opening balance per student and
    /// year, and expense item names. Creating a unique index fails if existing rows already break
    /// it, so the earlier repair steps must run first.
    /// </summary>
    private static void CreateIndexes(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"CREATE UNIQUE INDEX IF NOT EXISTS idx_sections_name ON Sections(SectionName);");
        ExecuteNonQuery(connection, @"CREATE UNIQUE INDEX IF NOT EXISTS idx_classes_section_level ON Classes(SectionID, Level);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_classes_section ON Classes(SectionID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_students_class ON Students(ClassID);");
        // The partial WHERE leaves NULL and blank codes out of the index, so any number of
        // students may have no code while real codes stay unique.
        ExecuteNonQuery(connection, @"CREATE UNIQUE INDEX IF NOT EXISTS idx_students_studentcode ON Students(StudentCode) WHERE StudentCode IS NOT NULL AND trim(StudentCode) <> '';");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_installments_student ON Installments(StudentID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_payments_student ON Payments(StudentID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_paymentdetails_payment ON PaymentDetails(PaymentID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_paymentdetails_installment ON PaymentDetails(InstallmentID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_auditlogs_createdat ON AuditLogs(CreatedAt);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_auditlogs_user ON AuditLogs(UserID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_studentenrollments_student ON StudentEnrollments(StudentID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_studentenrollments_academicyear ON StudentEnrollments(AcademicYearID);");
        ExecuteNonQuery(connection, @"CREATE UNIQUE INDEX IF NOT EXISTS idx_openingbalances_student_year ON OpeningBalances(StudentID, AcademicYearID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_expenses_expensedate ON Expenses(ExpenseDate);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_expenses_paymentmethod ON Expenses(PaymentMethodID);");
        ExecuteNonQuery(connection, @"CREATE INDEX IF NOT EXISTS idx_expenses_expenseitem ON Expenses(ExpenseItemID);");
        // Exact-match uniqueness: the seed's trimmed, lowercase check is looser, so names
        // differing only by case can still both exist.
        ExecuteNonQuery(connection, @"CREATE UNIQUE INDEX IF NOT EXISTS idx_expenseitems_name ON ExpenseItems(ItemName);");
    }

    /// <summary>
    /// Only creates the table and inserts no license row. InstallDate is NOT NULL with no default,
    /// so whoever inserts a row must supply it; the other columns fall back to 'Trial', 10 students
    /// and active.
    /// </summary>
    private static void EnsureLicenseTable(SqliteConnection connection)
    {
        ExecuteNonQuery(connection, @"
            CREATE TABLE IF NOT EXISTS Licenses (
                LicenseID   INTEGER PRIMARY KEY AUTOINCREMENT,
                LicenseKey  TEXT    NOT NULL,
                LicenseType TEXT    NOT NULL DEFAULT 'Trial',
                InstallDate TEXT    NOT NULL,
                ExpiryDate  TEXT,
                MaxStudents INTEGER NOT NULL DEFAULT 10,
                LicensedTo  TEXT,
                IsActive    INTEGER NOT NULL DEFAULT 1
            );");
    }
}
