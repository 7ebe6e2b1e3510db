/*
 * Checks the licence service on a fresh database. That database starts on a trial, a licence file
 * is refused at activation, and a trial whose expiry date is moved into the past counts as
 * expired.
 */
using Tornevex.Services;
using Xunit;

namespace Tornevex.Tests
{
    public class LicenseTests : TestDatabase
    {
        [Fact]
        public void NewInstallRunsOnASevenDayTenStudentTrial()
        {
            var service = new LicenseService();
            // A trial licence already exists here without any prior call to
            // InitializeTrialLicense.
            var license = service.GetCurrentLicense()!;

            Assert.True(service.IsTrial());
            Assert.False(service.IsExpired());
            // The trial allows 7 days and 10 students, and it expires today plus 7 days.
            Assert.Equal((7, 10), (service.GetRemainingDays(), service.GetMaxStudents()));
            Assert.Equal(DateTime.Today.AddDays(7).ToString("yyyy-MM-dd"), license.ExpiryDate);

            // Recording the trial again adds no second licence.
            service.InitializeTrialLicense();
            Assert.Equal(license.LicenseID, service.GetCurrentLicense()!.LicenseID);
        }

        [Fact]
        public void ActivationRefusesEveryLicenceFile()
        {
            var service = new LicenseService();
            string file = Path.Combine(TempRoot, "license.lic");
            // Even a well-formed JSON licence file is refused with the invalid-or-damaged message.
            // A missing path gives a message of its own.
            File.WriteAllText(file, "{\"LicenseKey\":\"K\",\"LicenseType\":\"Full\",\"MaxStudents\":1000,\"Signature\":\"S\"}");

            var ex = Assert.Throws<Exception>(() => service.ActivateLicense(file));
            Assert.Equal("ملف الترخيص غير صالح أو تالف", ex.Message);
            Assert.Equal("ملف الترخيص غير موجود", Assert.Throws<Exception>(() => service.ActivateLicense(file + ".missing")).Message);
            // After both refusals the install is still on its trial.
            Assert.True(service.IsTrial());
        }

        [Fact]
        public void TrialPastItsExpiryIsExpired()
        {
            // Moves the stored expiry to yesterday directly in the Licenses table.
            using (var c = Data.DbConnectionFactory.Create())
                Dapper.SqlMapper.Execute(c, "UPDATE Licenses SET ExpiryDate = @Date", new { Date = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") });

            var service = new LicenseService();
            Assert.True(service.IsExpired());
            // Remaining days stop at 0 instead of going negative.
            Assert.Equal(0, service.GetRemainingDays());
        }
    }
}
