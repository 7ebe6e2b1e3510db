using System.Security.Cryptography;
using System.Text;

namespace Tornevex.Helpers
{
    public static class PasswordHelper
    {
        /// <summary>
        /// SHA-256 of the UTF-8 password as upper-case hex. The same password always gives the
        /// same hash, which is what AuthService compares.
        /// </summary>
        public static string Hash(string password)
        {
            using var sha = SHA256.Create();
            var bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
