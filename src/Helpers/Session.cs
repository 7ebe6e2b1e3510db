using Tornevex.Models;

namespace Tornevex.Helpers
{
    /// <summary>
    /// The signed-in user, set when the main window opens.
    /// </summary>
    public static class Session
    {
        public static User? CurrentUser { get; set; }
    }
}
