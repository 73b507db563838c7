/*
 * Encrypts and decrypts text with Rijndael in CBC mode, carried as Base64. The 32-byte key comes
 * from fixed password and salt strings, and the IV is the first 16 characters of a fixed string,
 * so both directions share the same settings. The class also converts bytes to and from hex text.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace BriraRa.Common.Encryption
{
    public static class EncryptionHelper
    {
        private static readonly string PasswordHash = "PASSWORD_PLACEHOLDER";
        private static readonly string SaltKey = "SALT_PLACEHOLDER";
        private static readonly string VIKey = "IV_PLACEHOLDER_16";


        public static string EncrypterRijndael(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // Rfc2898DeriveBytes stretches the password and salt into 32 key bytes; decryption
            // repeats this exactly so the keys match.
            var keyBytes = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey)).GetBytes(32);
            
            // Zero padding fills the last 16-byte block with 0x00, so a 20-byte input becomes 32
            // bytes of ciphertext.
            var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros };
            var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey.Substring(0, 16)));

            byte[] cipherTextBytes;

            using (MemoryStream memoryStream = new MemoryStream()) {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    cryptoStream.FlushFinalBlock();
                    // The stream is read after FlushFinalBlock so the padded last block is
                    // included.
                    cipherTextBytes = memoryStream.ToArray();
                    cryptoStream.Close();
                }
                memoryStream.Close();
            }
            return Convert.ToBase64String(cipherTextBytes);
        }


        public static string DecrypterRijndael(string encryptedText)
        {
            byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);
            var keyBytes = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey)).GetBytes(32);
            // With no padding mode, the zeros added on encryption survive decryption and are
            // trimmed as characters below.
            var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None };

            var decryptor = symmetricKey.CreateDecryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey.Substring(0, 16)));
            var memoryStream = new MemoryStream(cipherTextBytes);
            var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();

            // Trailing NUL characters are dropped; this removes the zero padding and also any NULs
            // that ended the original text.
            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount).TrimEnd("\0".ToCharArray());
        }


        public static string ByteArrayToString(byte[] ba)
        {
            // BitConverter gives "0A-FF"; removing the dashes yields "0AFF".
            return BitConverter.ToString(ba).Replace("-", "");
        }


        public static byte[] StringToByteArray(String hex)
        {
            int numberChars = hex.Length;
            byte[] bytes = new byte[numberChars / 2];
            // Each pair of hex digits becomes one byte, so "0AFF" gives {0x0A, 0xFF}; with
            // odd-length input, Substring throws on the last digit.
            for (int i = 0; i < numberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
