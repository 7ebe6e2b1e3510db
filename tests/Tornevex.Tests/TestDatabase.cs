using Tornevex.DAL.Entities;
using Tornevex.Helpers;
using Tornevex.Models;
using Tornevex.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tornevex.Tests
{
    /// <summary>
    /// Gives each test a new temporary HOME and XDG_CONFIG_HOME, so the program's database (under
    /// XDG_CONFIG_HOME on Linux) and the trial date (under HOME) are new, and no test touches a
    /// real database or the registry. The database is created and the trial licence recorded as
    /// Program does at start. Tests run one at a time because the environment is process-wide.
    /// </summary>
    public abstract class TestDatabase : IDisposable
    {
        protected readonly string TempRoot;

        protected TestDatabase()
        {
            TempRoot = Path.Combine(Path.GetTempPath(), "tornevex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempRoot);
            Environment.SetEnvironmentVariable("HOME", TempRoot);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(TempRoot, ".config"));
            Session.CurrentUser = null;
            DatabaseInitializer.Initialize();
            new LicenseService().InitializeTrialLicense();
        }

        public virtual void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(TempRoot, true); } catch (IOException) { }
        }

        protected static int DefaultSectionId()
            => (int)new SectionService().Ensure("عام");

        protected static int NewYear(string name)
        {
            var year = new AcademicYear { YearName = name, IsActive = 1 };
            new AcademicYearService().Add(year);
            return year.AcademicYearID;
        }

        protected static int NewClass(string name, int level, double fees = 1000, int installments = 3, int? sectionId = null)
        {
            var service = new ClassService();
            service.AddClass(new Class
            {
                ClassName = name,
                SectionID = sectionId ?? DefaultSectionId(),
                Level = level,
                Fees = fees,
                NumberOfInstallments = installments
            });
            return service.GetAll().Single(x => x.ClassName == name).ClassID;
        }

        protected static int NewStudent(string name, int classId, int yearId, double discount = 0, string firstDue = "2025-09-01")
        {
            return (int)new StudentService().CreateStudent(new Student
            {
                FullName = name,
                ClassID = classId,
                AcademicYearID = yearId,
                Phone = "0912345678",
                RegistrationDate = "2025-09-01",
                FirstInstallmentDueDate = firstDue,
                InstallmentIntervalMonths = 1,
                DiscountAmount = discount
            });
        }

        protected static int NewPaymentMethod(string name)
        {
            var service = new PaymentMethodService();
            service.Add(new PaymentMethod { MethodName = name, IsActive = 1 });
            return service.GetAll().Single(x => x.MethodName == name).PaymentMethodID;
        }
    }
}
