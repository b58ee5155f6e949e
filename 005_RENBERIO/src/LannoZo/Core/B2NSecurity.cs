using System;
using System.Security.Cryptography;
using System.Text;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Used for the salted password hash.
    /// </summary>
    public class B2NSecurity
    {
        /// <summary>
        /// Расчет хэша пароля с солью
        /// </summary>
        /// <param name="salt">Соль</param>
        /// <param name="password">Пароль</param>
        /// <returns>Хэш в кодировке Base64</returns>
        public static String GetPasswordHash(String salt, String password)
        {
            // SHA256Managed is disposable but isn't disposed here.
            var sha = new SHA256Managed();
            // The salt is appended after the password before UTF-8 encoding; the same order must
            // be used wherever stored hashes are compared. A null password or salt concatenates as
            // an empty string.
            return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password + salt)));
        }
    }
}
