using System;
using System.Security.Cryptography;
using System.Text;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Reversible encryption of the passwords kept in the device database (users.password,
    /// parms.db_password). The same text always gives the same cipher text, so a stored password
    /// can be compared with Encrypt(typed password) in a WHERE clause.
    /// </summary>
    public static class PelmeviaCrypt
    {
        private static readonly byte[] m_abSalt = Encoding.UTF8.GetBytes("Pelmevia.MobileAsset");

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            Rijndael alg = Rijndael.Create();
            Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("MobileAsset device database", m_abSalt, 1000);
            alg.Key = key.GetBytes(32);
            alg.IV = key.GetBytes(16);
            return alg;
        }

        public static string Encrypt(string sText)
        {
            using (SymmetricAlgorithm alg = CreateAlgorithm())
            using (ICryptoTransform enc = alg.CreateEncryptor())
            {
                byte[] abText = Encoding.UTF8.GetBytes(sText ?? "");
                return Convert.ToBase64String(enc.TransformFinalBlock(abText, 0, abText.Length));
            }
        }

        public static string Decrypt(string sCipherText)
        {
            if (String.IsNullOrEmpty(sCipherText))
                return "";

            using (SymmetricAlgorithm alg = CreateAlgorithm())
            using (ICryptoTransform dec = alg.CreateDecryptor())
            {
                byte[] abCipher = Convert.FromBase64String(sCipherText);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(abCipher, 0, abCipher.Length));
            }
        }
    }
}
