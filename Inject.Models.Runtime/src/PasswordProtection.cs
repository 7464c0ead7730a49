using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Framework.Encryption
{
    /// <summary>
    /// Reversible protection of secrets kept in files: AES with a key derived from the scope's
    /// owner (the current user or the machine) and the caller's entropy. Null stays null.
    /// </summary>
    public class PasswordProtection
    {
        public string Protect(string value, byte[] entropy, DataProtectionScope scope)
        {
            if (value == null)
                return null;

            using (var aes = Create(entropy, scope))
            using (var stream = new MemoryStream())
            {
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(value);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public string Unprotect(string value, byte[] entropy, DataProtectionScope scope)
        {
            if (value == null)
                return null;

            var data = Convert.FromBase64String(value);
            using (var aes = Create(entropy, scope))
            {
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var bytes = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(bytes);
                }
            }
        }

        private static Aes Create(byte[] entropy, DataProtectionScope scope)
        {
            var owner = scope == DataProtectionScope.CurrentUser
                ? Environment.UserDomainName + "\\" + Environment.UserName
                : Environment.MachineName;
            byte[] salt;
            using (var sha = SHA256.Create())
                salt = sha.ComputeHash(entropy ?? new byte[0]);

            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(owner), salt, 10000))
                aes.Key = derive.GetBytes(32);
            return aes;
        }
    }
}
