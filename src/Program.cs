/*
 * Starts the desktop app: it allows one running instance per session, prepares the database,
 * checks the license, may run an initialization import, then shows the login form. A named mutex
 * owned for the whole run blocks a second launch, and the finally block gives it up however Main
 * exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Tornevex;
using Tornevex.Services;
using Tornevex.Services.InitializationImport;
using Tornevex.UI;

namespace Tornevex
{
    internal static class Program
    {
        private static Mutex _singleInstanceMutex;

        [STAThread]
        private static void Main()
        {
            ApplicationConfiguration.Initialize();

            bool isPrimaryInstance = false;

            try
            {
                // The Local\ prefix scopes the mutex to the current user session, so another
                // signed-in session can run its own copy.
                _singleInstanceMutex = new Mutex(false, "Local\\Tornevex.SingleInstance");

                try
                {
                    // A zero timeout makes this a non-blocking check; true means this thread now
                    // owns the mutex.
                    isPrimaryInstance = _singleInstanceMutex.WaitOne(0, false);
                }
                catch (AbandonedMutexException)
                {
                    // Previous instance exited unexpectedly, but lock is available now.
                    isPrimaryInstance = true;
                }

                if (!isPrimaryInstance)
                {
                    MessageBox.Show(
                        "التطبيق يعمل بالفعل.",
                        "تنبيه",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                // Runs first, so the schema, including Licenses, exists before the license service
                // is created; an exception here is not caught and ends Main after the finally
                // block.
                DatabaseInitializer.Initialize();

                var licenseService = new LicenseService();
                licenseService.InitializeTrialLicense();

                if (licenseService.IsExpired())
                {
                    using var activationForm = new ActivationForm(isExpired: true);
                    // Any result other than OK closes the app before login, and the finally block
                    // still releases the mutex.
                    if (activationForm.ShowDialog() != DialogResult.OK)
                        return;
                }

                try
                {
                    var importService = new InitializationImportService();
                    if (importService.CanRunInitializationImport())
                    {
                        using var importForm = new InitializationImportForm();
                        importForm.ShowDialog();
                    }
                }
                catch (Exception importEx)
                {
                    // Import failures are only shown to the user, and startup continues to the
                    // login form.
                    MessageBox.Show(
                        importEx.Message,
                        "خطأ",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                Application.Run(new LoginForm());
            }
            finally
            {
                if (_singleInstanceMutex != null)
                {
                    // ReleaseMutex throws when the calling thread does not own the mutex, so it is
                    // called only when this instance acquired it.
                    if (isPrimaryInstance)
                    {
                        _singleInstanceMutex.ReleaseMutex();
                    }

                    _singleInstanceMutex.Dispose();
                    _singleInstanceMutex = null;
                }
            }
        }
    }
}
