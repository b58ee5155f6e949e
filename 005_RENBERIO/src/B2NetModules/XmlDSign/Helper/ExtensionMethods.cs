/*
 * Helpers for the XML-signing UI: a file picker that returns the chosen path or an empty string,
 * an error box that turns signing exceptions into readable Russian hints, and a reflection
 * accessor to the SignedXml held inside GostSignedXml. The error box uses StringUtils.TrimTo1000,
 * so the stack trace it shows is at most 1000 characters.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Reflection;
using GostCryptography.Xml;
using System.Security.Cryptography.Xml;

namespace RENBERIO.B2NetModules.XmlDSign.Helper
{
    public static class ExtensionMethods
    {
        public static string ShowDialogWithFilter(this OpenFileDialog dialog, string filter)
        {
            dialog.Filter = filter;
            // Any result other than OK, such as Cancel, yields String.Empty, so callers should
            // test for empty rather than null.
            if (dialog.ShowDialog() == DialogResult.OK) return dialog.FileName;
            return String.Empty;
        }
        public static void DisplayException(this System.Exception ex, string messageBoxTitle)
        {
            // обработка исключений при подписании ГОСТ алгоритмом
            var innerMessage = ex.GetBaseException().Message;
            var formatedMessage = string.Empty;
            // The branch is chosen by the type of the outer exception, while the text tests read
            // the innermost message, so an InvalidCastException wrapped in another type gets no
            // hint.
            if (ex is CryptographicException)
            {
                // This test is case-sensitive, unlike the ones below, which lower-case the message
                // first.
                if (innerMessage.Contains("password") || innerMessage.Contains("пароль"))
                {
                    formatedMessage = "Ошибка криптопровайдера. Неверный пароль для сертификата.";
                }
                else if (innerMessage.ToLower().Contains("ключ подписи не загружен") || innerMessage.ToLower().Contains("signing key is not loaded"))
                {
                    formatedMessage = "Ошибка криптопровайдера. Убедитесь, что для подписания выбран сертификат с нужным алгоритмом подписи.";
                }
                else
                {
                    formatedMessage = "Ошибка криптопровайдера.";
                }
            }
            else if (ex is NotSupportedException)
            {
                if (innerMessage.ToLower().Contains("aлгоритм ключа сертификата не поддерживается") ||
                    innerMessage.ToLower().Contains("the certificate key algorithm is not supported"))
                {
                    formatedMessage = "Ошибка криптопровайдера. Проверьте правильность используемого сертификата.";
                }
            }
            else if (ex is InvalidCastException)
            {
                if (!string.IsNullOrWhiteSpace(innerMessage) 
                    && innerMessage.ToLower().Contains("RSACryptoServiceProvider".ToLower()) 
                    && innerMessage.ToLower().Contains("GostAsymmetricAlgorithm".ToLower()))
                {
                    formatedMessage = "Сертификат подписи должен поддерживать алгоритм ГОСТ Р 34.11-2012/34.10-2012";
                }
            }

            // When a hint was found, a blank line and the raw message follow it. With no hint,
            // only the raw message remains, e.g. "Ошибка криптопровайдера." then \n\n then the
            // inner text.
            formatedMessage = formatedMessage + (string.IsNullOrEmpty(formatedMessage) ? string.Empty : "\n\n") + innerMessage;
            MessageBox.Show(formatedMessage + "\n\n" + StringUtils.TrimTo1000(ex.StackTrace), messageBoxTitle, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        public static SignedXml GetSignedXml(this GostSignedXml gsXml)
        {
            // The field is found by its private name, so the result depends on GostSignedXml
            // having a field called _signedXml; GetField returns null when no such field exists.
            FieldInfo signedXmlField = typeof(GostSignedXml)
            .GetField("_signedXml", BindingFlags.Instance | BindingFlags.NonPublic);
            return (SignedXml)signedXmlField.GetValue(gsXml);
        }
    }
}
