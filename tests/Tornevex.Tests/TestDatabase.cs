using Tornevex.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tornevex.Tests
{
    /// <summary>
    /// Gives each test a new temporary HOME and XDG_CONFIG_HOME, so the program's database (under
    /// XDG_CONFIG_HOME on Linux) is a new file that DatabaseInitializer builds, and no test touches
    /// a real database. Tests run one at a time because the environment is process-wide.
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
        }

        public virtual void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(TempRoot, true); } catch (IOException) { }
        }
    }
}
