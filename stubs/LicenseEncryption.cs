// Stand-in for the licence file's decryption and signature check (Tornevex.Helpers.LicenseEncryption).
// The licence key is not part of this code, so this stand-in refuses every file: Decrypt always
// throws and ValidateSignature always returns false. Licence activation therefore always fails,
// and the program stays on its trial licence.
namespace Tornevex.Helpers
{
    public static class LicenseEncryption
    {
        public static string Decrypt(string encryptedContent)
        {
            throw new InvalidOperationException("Licence decryption is not available in this build.");
        }

        public static bool ValidateSignature(
            string licenseKey,
            string licenseType,
            string? expiryDate,
            int maxStudents,
            string? licensedTo,
            string signature)
        {
            return false;
        }
    }
}
