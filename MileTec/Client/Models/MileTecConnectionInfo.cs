/*
 * The account used on the MileTec server: the server's address (empty for the default one), the user
 * and the password. It is read from and saved to the client's settings, the password only when the
 * user asks to remember it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BriraRa.MileTec.Client.Models
{
    public class MileTecConnectionInfo
    {
        public string ServerAddress { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public bool SavePassword { get; set; }

        public static MileTecConnectionInfo CreateFromSettings()
        {
            MileTecClientSettings settings = MileTecClientSettings.Default;
            return new MileTecConnectionInfo
            {
                ServerAddress = settings.ServerAddress,
                User = settings.User,
                Password = settings.SavePassword ? Unprotect(settings.ProtectedPassword) : string.Empty,
                SavePassword = settings.SavePassword
            };
        }

        public void Save(bool savePassword)
        {
            this.SavePassword = savePassword;

            MileTecClientSettings settings = MileTecClientSettings.Default;
            settings.ServerAddress = this.ServerAddress ?? string.Empty;
            settings.User = this.User ?? string.Empty;
            settings.SavePassword = savePassword;
            settings.ProtectedPassword = (savePassword && !string.IsNullOrEmpty(this.Password)) ? Protect(this.Password) : string.Empty;
            settings.Save();
        }

        private static string Protect(string password)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// The saved password, empty when none is saved or it can't be read back (saved by another user).
        /// </summary>
        private static string Unprotect(string protectedPassword)
        {
            if (string.IsNullOrEmpty(protectedPassword))
            {
                return string.Empty;
            }
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(protectedPassword), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }
    }
}
