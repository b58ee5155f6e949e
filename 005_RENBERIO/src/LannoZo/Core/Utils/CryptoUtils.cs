/*
 * Reversibly scrambles a password. ShufflePassword puts ten random characters in front, XORs the
 * UTF-16 bytes with a running key stream and Base64-encodes the result; UnshufflePassword undoes
 * each step. Both return an empty string on empty input or on any exception.
 */
using System;
using System.Text;

namespace RENBERIO.LannoZo.Core.Utils
{
    public class CryptoUtils
    {
        private const int ImitoLength = 10;

        private static string GetRandomImitoString(int length)
        {
            const string allowedChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZйцукенгшщзхъфывапролджэячсмитьбюЙЦУКЕНГШЩЗХЪФЫВАПРОЛДЖЭЯЧСМИТЬБЮ0123456789";
            var chars = new char[length];
            // A new generator is seeded from the tick count on each call, and characters are drawn
            // uniformly from allowedChars.
            var rd = new Random(Environment.TickCount);

            for (var i = 0; i < length; i++)
                chars[i] = allowedChars[rd.Next(0, allowedChars.Length)];

            return new string(chars);
        }

        const ushort KeyBegin = 55665;
        const ushort Key1 = 52845;
        const ushort Key2 = 22719;

        /// <summary>
        /// Перемешивание пароля (не шифрование!)
        /// и укорачивание перебираемого пространства за счет 
        /// искусственного ввода имитовставки
        /// </summary>
        /// <param name="plainText">пароль</param>
        /// <returns></returns>
        public string ShufflePassword(string plainText)
        {
            try
            {
                if (string.IsNullOrEmpty(plainText))
                    return string.Empty;

                // The random prefix makes repeated calls for the same password give different
                // output.
                plainText = GetRandomImitoString(ImitoLength) + plainText;

                var bytes = Encoding.Unicode.GetBytes(plainText);
                EncodeData(bytes);
                return Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private void EncodeData(byte[] plain)
        {
            ushort key = KeyBegin;
            for (var i = 0; i < plain.Length; i++)
            {
                // Each byte is XORed with the key's high byte; for the first byte that is 55665 >>
                // 8 = 217.
                var br = Convert.ToByte(plain[i] ^ Convert.ToByte(key >> 8));
                // The key then advances from the output byte, with the int result cut to 16 bits,
                // so each byte depends on every byte before it.
                key = (ushort)((br + key) * Key1 + Key2);
                plain[i] = br;
            }
        }

        /// <summary>
        /// Восстановление пароля (не дешифрование!)
        /// </summary>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public string UnshufflePassword(string cipherText)
        {
            try
            {
                if (string.IsNullOrEmpty(cipherText))
                    return string.Empty;

                var cipher = Convert.FromBase64String(cipherText);
                DecodeData(cipher);
                string plainText = Encoding.Unicode.GetString(cipher);
                // Text of ten characters or fewer cannot hold a password after the prefix, so it
                // yields empty.
                if (string.IsNullOrEmpty(plainText) || plainText.Length <= ImitoLength)
                    return string.Empty;

                return plainText.Substring(ImitoLength);

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private void DecodeData(byte[] cipher)
        {
            ushort key = KeyBegin;
            for (var i = 0; i < cipher.Length; i++)
            {
                var b = Convert.ToByte(cipher[i] ^ Convert.ToByte(key >> 8));
                // The key must advance from the scrambled byte, read before it is overwritten, so
                // that it stays in step with EncodeData.
                key = (ushort)((cipher[i] + key) * Key1 + Key2);
                cipher[i] = b;
            }
        }
    }
}
