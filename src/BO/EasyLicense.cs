/*
 * Parses a stored "email|licence" string and masks licences for display or logging.
 */
namespace notracks.client.BO
{
    /// <summary>
    /// The stored licence, kept in the settings as email|licence.
    /// </summary>
    public class EasyLicense
    {
        public string Email { get; private set; }

        public string License { get; private set; }

        public bool Load(string stored)
        {
            var parts = (stored ?? "").Split('|');

            // Null input, a missing or extra '|', or an empty side fails and leaves the previous
            // values in place.
            if (parts.Length != 2 || parts[0] == "" || parts[1] == "")
                return false;

            Email = parts[0];
            License = parts[1];
            return true;
        }

        public static string MaskLicense(string license)
        {
            // Keeps the first four characters, so "ABCD1234EFGH" becomes "ABCD********"; four or
            // fewer characters stay unmasked.
            return license.Length <= 4 ? license : license.Substring(0, 4) + new string('*', license.Length - 4);
        }
    }
}
