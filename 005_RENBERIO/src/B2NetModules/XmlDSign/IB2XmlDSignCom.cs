/*
 * Contract of the XML-DSig module that the host creates, taking XML as strings or file paths and
 * picking certificates by serial number: two signing calls, signature checks with optional short
 * and long signer descriptions, a certificate check against a target INN, detection of an existing
 * signature, and Test and Ping calls.
 */
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace RENBERIO.B2NetModules.XmlDSign
{
    /// <summary>
    /// Модуль XML-DSig, который создает программа-хост
    /// </summary>
    public interface IB2XmlDSignCom
    {
        string SignXmlDocument(string xmlDocument, string certSerial);

        string SignXmlDocumentWithoutExtra(string xmlDocument, string certSerial);

        bool VerifyXmlDSign(string xmlDocument);

        bool VerifyXmlDSignEx(string xmlDocument, out string signShortInfo, out string signLongInfo);

        bool VerifyFileXmlDSign(string path);

        bool VerifyFileXmlDSignEx(string path, out string signShortInfo, out string signLongInfo);

        bool VerifyCertificate(string xmlDocument, string targetInn, out string err);

        string Test();

        void Ping(string msg);

        string VerifyCertChain(X509Certificate2 cert);

        string GetSignShortInfo(XmlDocument xmlDoc);

        string GetSignShortInfo(X509Certificate2 cert);

        bool DetectAlreadySigned(string xmlDoc, out bool verifySign, out string signShortInfo);
    }
}
