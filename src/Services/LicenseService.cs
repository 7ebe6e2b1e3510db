using System.Text.Json;
using Dapper;
using Microsoft.Data.Sqlite;
using Microsoft.Win32;
using Tornevex.Data;
using Tornevex.Helpers;
using Tornevex.Models;

namespace Tornevex.Services
{
    /// <summary>
    /// The newest active row, the one with the highest LicenseID, is the current licence. The trial
    /// install date is also kept under HKCU.
    /// </summary>
    public class LicenseService
    {
        // ─── ثوابت الفترة التجريبية ───────────────────────────────────────────
        private const string RegistryPath = @"SOFTWARE\TornevexSystem";
        private const string RegistryInstallKey = "InstallDate";
        /// <summary>
        /// Expiry is the install date plus 7 days. IsExpired uses a strict greater-than, so the
        /// expiry day itself is still valid.
        /// </summary>
        private const int TrialDays = 7;   // 7 أيام فقط
        private const int TrialMaxStudents = 10;

        // ─── قراءة الترخيص الحالي من قاعدة البيانات ───────────────────────────
        /// <summary>
        /// يُرجع الترخيص الفعَّال حالياً، أو null إذا لم يكن هناك أي ترخيص مسجَّل.
        /// لا يُنشئ سجلاً تلقائياً — يجب استدعاء InitializeTrialLicense() أولاً.
        /// </summary>
        public License? GetCurrentLicense()
        {
            // Any database error is treated as no licence. Callers then see it as expired, with 0
            // remaining days and the trial student limit.
            try
            {
                using var conn = DbConnectionFactory.Create();
                return conn.QueryFirstOrDefault<License>(
                    "SELECT * FROM Licenses WHERE IsActive = 1 ORDER BY LicenseID DESC LIMIT 1");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// يُرجع true إذا كان الترخيص الحالي تجريبياً.
        /// </summary>
        public bool IsTrial()
            => string.Equals(GetCurrentLicense()?.LicenseType, "Trial", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// يُرجع true إذا انتهت صلاحية الترخيص التجريبي.
        /// الترخيص الكامل (Full) لا ينتهي أبداً.
        /// </summary>
        public bool IsExpired()
        {
            var license = GetCurrentLicense();

            // لا يوجد ترخيص مسجَّل → نعتبره منتهياً
            if (license == null)
                return true;

            if (!string.Equals(license.LicenseType, "Trial", StringComparison.OrdinalIgnoreCase))
                return false; // الترخيص الكامل لا ينتهي

            if (!DateTime.TryParse(license.ExpiryDate, out var expiry))
                return true; // تاريخ غير صحيح → نعتبر منتهياً للأمان

            // DateTime.Today is midnight, so the licence stays valid through the whole expiry day.
            return DateTime.Today > expiry;
        }

        /// <summary>
        /// عدد الأيام المتبقية من الفترة التجريبية.
        /// يُرجع int.MaxValue للترخيص الكامل، وصفر إذا انتهى أو لم يكن مهيَّئاً.
        /// </summary>
        public int GetRemainingDays()
        {
            var license = GetCurrentLicense();
            if (license == null)
                return 0;

            if (!string.Equals(license.LicenseType, "Trial", StringComparison.OrdinalIgnoreCase))
                return int.MaxValue; // لا حدود على الترخيص الكامل

            if (!DateTime.TryParse(license.ExpiryDate, out var expiry))
                return 0;

            // Counts whole days. Expiry three days ahead gives 3, and the expiry day itself gives
            // 0 even though IsExpired is still false.
            var remaining = (expiry - DateTime.Today).Days;
            return Math.Max(0, remaining);
        }

        /// <summary>
        /// الحد الأقصى لعدد الطلاب المسموح به وفق الترخيص الحالي.
        /// </summary>
        public int GetMaxStudents()
            => GetCurrentLicense()?.MaxStudents ?? TrialMaxStudents;

        /// <summary>
        /// اسم الجهة المرخَّص لها (يُستخدم في التقارير).
        /// </summary>
        public string? GetLicensedTo()
            => GetCurrentLicense()?.LicensedTo;

        // ─── تهيئة الترخيص التجريبي عند أول تشغيل ────────────────────────────
        /// <summary>
        /// يُنشئ سجل ترخيص تجريبي إذا لم يكن موجوداً.
        /// يستخدم تاريخ التثبيت المحفوظ في الريجستري لمنع التلاعب.
        /// </summary>
        public void InitializeTrialLicense()
        {
            // إذا كان هناك ترخيص فعَّال بالفعل لا نفعل شيئاً
            if (GetCurrentLicense() != null)
                return;

            // ── تحديد تاريخ التثبيت ──────────────────────────────────────────
            // أولاً: نحاول قراءته من الريجستري (موثوق أكثر)
            var registryDate = GetInstallDateFromRegistry();

            // ثانياً: إذا لم يكن موجوداً في الريجستري، نسجِّل اليوم كتاريخ التثبيت
            DateTime installDate;
            // A saved registry date takes precedence, so recreating the database does not restart
            // the trial from today.
            if (registryDate.HasValue)
            {
                installDate = registryDate.Value;
            }
            else
            {
                installDate = DateTime.Today;
            }

            // Once set, the registry value is never overwritten. If writing fails, the next call
            // tries again.
            if (!IsRegistryInstallDateSet())
                SaveInstallDateToRegistry(installDate);

            // ── إدخال الترخيص التجريبي في قاعدة البيانات ──────────────────────
            using var conn = DbConnectionFactory.Create();
            // The trial key is the first 24 characters of a new GUID in upper-case hex. ExpiryDate
            // is install date plus TrialDays, stored as yyyy-MM-dd.
            conn.Execute(@"
                INSERT INTO Licenses
                    (LicenseKey, LicenseType, InstallDate, ExpiryDate, MaxStudents, LicensedTo, IsActive)
                VALUES
                    (@LicenseKey, 'Trial', @InstallDate, @ExpiryDate, @MaxStudents, NULL, 1)", new
            {
                LicenseKey = Guid.NewGuid().ToString("N").ToUpper()[..24],
                InstallDate = installDate.ToString("yyyy-MM-dd"),
                ExpiryDate = installDate.AddDays(TrialDays).ToString("yyyy-MM-dd"),
                MaxStudents = TrialMaxStudents
            });
        }

        // ─── تفعيل الترخيص الكامل من ملف مشفَّر ──────────────────────────────
        /// <summary>
        /// يقرأ ملف ترخيص مشفَّر، يتحقق من سلامته، ثم ينشط الترخيص الكامل في قاعدة البيانات.
        /// </summary>
        /// <exception cref="Exception">يُرمى عند أي خطأ متعلق بالملف أو التشفير أو التوقيع.</exception>
        public void ActivateLicense(string licenseFilePath)
        {
            // Each stage wraps its failure in its own message, so the user can tell whether
            // reading, decrypting, parsing or the signature failed.
            if (!File.Exists(licenseFilePath))
                throw new Exception("ملف الترخيص غير موجود");

            string encryptedContent;
            try
            {
                encryptedContent = File.ReadAllText(licenseFilePath).Trim();
            }
            catch
            {
                throw new Exception("تعذّر قراءة ملف الترخيص");
            }

            string jsonText;
            try
            {
                jsonText = LicenseEncryption.Decrypt(encryptedContent);
            }
            catch
            {
                throw new Exception("ملف الترخيص غير صالح أو تالف");
            }

            LicenseFileData? data;
            try
            {
                // Property names match case-insensitively. Missing fields keep their defaults:
                // empty strings and 0 students.
                data = JsonSerializer.Deserialize<LicenseFileData>(jsonText,
                    new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            }
            catch
            {
                throw new Exception("محتوى ملف الترخيص غير صحيح");
            }

            // Checked before signature validation so the signature is never checked over an empty
            // key.
            if (data == null || string.IsNullOrWhiteSpace(data.LicenseKey))
                throw new Exception("ملف الترخيص فارغ أو مفقود المفتاح");

            // ── التحقق من التوقيع ────────────────────────────────────────────────
            if (!LicenseEncryption.ValidateSignature(
                    data.LicenseKey,
                    data.LicenseType,
                    data.ExpiryDate,
                    data.MaxStudents,
                    data.LicensedTo,
                    data.Signature))
            {
                // The signature covers key, type, expiry, max students and licensed-to. IssuedDate
                // is not among them, so changing it does not trip this check.
                throw new Exception("توقيع ملف الترخيص غير صحيح — قد يكون الملف مُعدَّلاً");
            }

            // ترخيص Full فقط
            if (!string.Equals(data.LicenseType, "Full", StringComparison.OrdinalIgnoreCase))
                throw new Exception("نوع الترخيص غير مدعوم");

            // التحقق من أن الملف لم تنتهِ صلاحيته (إذا كان فيه ExpiryDate)
            if (!string.IsNullOrEmpty(data.ExpiryDate) &&
                DateTime.TryParse(data.ExpiryDate, out var expiryCheck) &&
                DateTime.Today > expiryCheck)
            {
                // Reached only when the expiry parses and is already past. An absent or unparsable
                // expiry lets activation continue.
                throw new Exception("ملف الترخيص منتهي الصلاحية");
            }

            // ── تفعيل الترخيص في قاعدة البيانات ─────────────────────────────────
            using var conn = DbConnectionFactory.Create();

            // إلغاء تفعيل أي ترخيص قائم
            conn.Execute("UPDATE Licenses SET IsActive = 0");

            // Every earlier row, the trial included, was just set inactive, so this row becomes
            // the only active one. InstallDate here records the activation day, not the first
            // install.
            conn.Execute(@"
                INSERT INTO Licenses
                    (LicenseKey, LicenseType, InstallDate, ExpiryDate, MaxStudents, LicensedTo, IsActive)
                VALUES
                    (@LicenseKey, @LicenseType, @InstallDate, @ExpiryDate, @MaxStudents, @LicensedTo, 1)",
                new
                {
                    data.LicenseKey,
                    data.LicenseType,
                    InstallDate = DateTime.Today.ToString("yyyy-MM-dd"),
                    data.ExpiryDate,
                    data.MaxStudents,
                    data.LicensedTo
                });
        }

        // ─── دوال مساعدة للريجستري ────────────────────────────────────────────

        private static DateTime? GetInstallDateFromRegistry()
        {
            try
            {
                // A missing key, a missing value, an unparsable string or any registry error all
                // give null.
                using var key = Registry.CurrentUser.OpenSubKey(RegistryPath);
                var value = key?.GetValue(RegistryInstallKey) as string;
                return string.IsNullOrEmpty(value) ? null :
                       DateTime.TryParse(value, out var date) ? date : null;
            }
            catch
            {
                return null;
            }
        }

        private static bool IsRegistryInstallDateSet()
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey(RegistryPath);
                var value = key?.GetValue(RegistryInstallKey) as string;
                return value != null && !string.IsNullOrEmpty(value);
            }
            catch
            {
                return false;
            }
        }

        private static void SaveInstallDateToRegistry(DateTime date)
        {
            try
            {
                // Creates the key under HKCU when absent. Errors are swallowed, so the trial still
                // starts from the date passed in.
                using var key = Registry.CurrentUser.CreateSubKey(RegistryPath, writable: true);
                key?.SetValue(RegistryInstallKey, date.ToString("yyyy-MM-dd"));
            }
            catch
            {
                // إذا فشل الكتابة في الريجستري، لا نوقف التطبيق — سيُكتب التاريخ في الـ DB فقط
            }
        }
    }

    // ─── نموذج بيانات ملف الترخيص ────────────────────────────────────────────
    /// <summary>
    /// البيانات المحمولة داخل ملف الترخيص المشفَّر بعد فك التشفير.
    /// </summary>
    internal sealed class LicenseFileData
    {
        /// <summary>
        /// Non-nullable strings default to empty, so a field missing from the JSON reads as ""
        /// rather than null.
        /// </summary>
        public string LicenseKey { get; set; } = string.Empty;
        public string LicenseType { get; set; } = string.Empty;
        public string? IssuedDate { get; set; }
        public string? ExpiryDate { get; set; }
        public int MaxStudents { get; set; }
        public string? LicensedTo { get; set; }
        public string Signature { get; set; } = string.Empty;
    }
}
