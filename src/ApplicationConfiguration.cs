namespace Tornevex
{
    /// <summary>
    /// Bootstrap the application configuration, as the .NET Windows Forms template generates it,
    /// for what .NET Framework 4.8 offers.
    /// </summary>
    internal static partial class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
