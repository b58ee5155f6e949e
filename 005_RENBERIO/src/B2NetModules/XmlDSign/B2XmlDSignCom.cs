/*
 * Signs XML documents with GOST algorithms, using a certificate found by serial number in the
 * current user's personal store, and appends an enveloped XML-DSig Signature element to the
 * document's root. It also verifies such signatures and can build a short and a long
 * human-readable report about the signer's certificate. When signing, the text is parsed with
 * whitespace preserved and passed to DoSignXmlDocument, which takes the digest and signature
 * algorithm URIs from the certificate's public key. Verification parses the text the same way,
 * loads the first Signature element in the XML-DSig namespace and checks it; the file variants
 * first guess the file's encoding. VerifyCertificate is separate: it pulls the embedded
 * certificate, builds its chain with online revocation checks, and can compare the subject's INN
 * with an expected one.
 */
using GostCryptography.Xml;
using RENBERIO.B2NetModules.XmlDSign.Helper;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Security.Cryptography.Xml;

namespace RENBERIO.B2NetModules.XmlDSign
{
    public class B2XmlDSignCom : IB2XmlDSignCom
    {
        public const string Title = "Проверка подписи XML-DSig";
        public const string SigValidMsg = "Электронная подпись успешно прошла проверку.";
        public const string SigNotValidMsg = "Электронная подпись не прошла проверку.";
        public const string SigVerifyErr = "Ошибка при проверке электронной подписи";
        /// <summary>
        /// Thrown by both verify methods when there is no Signature element; DetectAlreadySigned
        /// recognises an unsigned document by looking for this exact text inside exception
        /// messages, so both sides depend on this one constant.
        /// </summary>
        public const string SigNodeNotFoundMsg = "В файле не обнаружена электронная подпись. Отсутствует узел Signature.";

        /// <summary>
        /// Returns the input document with a Signature element appended as the last child of the
        /// root, plus a signed SignatureProperties object holding a timestamp and a random GUID; an
        /// unknown serial gives ArgumentException, and malformed XML fails inside
        /// CreateXmlDocument.
        /// </summary>
        public string SignXmlDocument(string xmlDocument, string certSerial)
        {
            var certificate = GetCertificate(certSerial);
            if (certificate == null)
            {
                throw new ArgumentException("Не найден сертификат с серийным номером: "+certSerial);
            }
            var xd = CreateXmlDocument(xmlDocument);
            var signed = DoSignXmlDocument(xd, certificate);
            return signed.InnerXml;
        }


        /// <summary>
        /// Same as SignXmlDocument but without the SignatureProperties object, so only the document
        /// itself is referenced; ExtractGuidFromSignProperties and
        /// ExtractTimeStampFromSignProperties return null for this output.
        /// </summary>
        public string SignXmlDocumentWithoutExtra(string xmlDocument, string certSerial)
        {
            var certificate = GetCertificate(certSerial);
            if (certificate == null)
            {
                throw new ArgumentException("Не найден сертификат с серийным номером: " + certSerial);
            }
            var xd = CreateXmlDocument(xmlDocument);
            var signed = DoSignXmlDocument(xd, certificate, withExtra:false);
            return signed.InnerXml;
        }


        /// <summary>
        /// Only the first Signature element in document order is loaded and checked; any further
        /// signatures are ignored. No key is passed to CheckSignature, so the check works from the
        /// signature's own content.
        /// </summary>
        public bool VerifyXmlDSign(string xmlDocument)
        {
            var xml = CreateXmlDocument(xmlDocument);
            var gostSignedXml = new GostSignedXml(xml);
            
            // GetElementsByTagName matches the local name in the XML-DSig namespace at any depth,
            // so a Signature nested inside the payload counts as well as one under the root.
            var nodeList = xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (nodeList.Count == 0)
            {
                throw new Exception(SigNodeNotFoundMsg);
            }
            gostSignedXml.LoadXml((XmlElement)nodeList[0]);
            return gostSignedXml.CheckSignature();
        }


        /// <summary>
        /// Like VerifyXmlDSign, but also fills two report strings. The short info is taken before
        /// the check, and the long info after it, so that the long report can state the check
        /// result; both helpers return fallback text instead of throwing.
        /// </summary>
        public bool VerifyXmlDSignEx(string xmlDocument, out string signShortInfo, out string signLongInfo)
        {
            signShortInfo = string.Empty;
            signLongInfo = string.Empty;
            var xml = CreateXmlDocument(xmlDocument);
            var gostSignedXml = new GostSignedXml(xml);

            var nodeList = xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (nodeList.Count == 0)
            {
                throw new Exception(SigNodeNotFoundMsg);
            }
            gostSignedXml.LoadXml((XmlElement)nodeList[0]);
            signShortInfo = GetSignShortInfo(xml);
            var result = gostSignedXml.CheckSignature();
            signLongInfo = GetSignLongInfo(xml, result);
            return result;
        }


        /// <summary>
        /// The encoding is guessed from the file content before reading, because the XML text is
        /// decoded here rather than by the XML parser. Read errors are rethrown with the path
        /// prepended and only the original message kept; parse and signature errors from
        /// VerifyXmlDSign propagate unchanged.
        /// </summary>
        public bool VerifyFileXmlDSign(string path)
        {
            var encoding = DetectEncoding(path);
            string xmlDocument;
            try
            {
                xmlDocument = File.ReadAllText(path, encoding);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Ошибка при чтении файла ({0}):\n", path)+ex.Message);
            }
            // A fresh instance is used; the class has no fields, so this behaves the same as
            // calling the method on this instance.
            var xds = new B2XmlDSignCom();
            return xds.VerifyXmlDSign(xmlDocument);
        }


        /// <summary>
        /// File counterpart of VerifyXmlDSignEx, with the same encoding detection and read-error
        /// wrapping as VerifyFileXmlDSign.
        /// </summary>
        public bool VerifyFileXmlDSignEx(string path, out string signShortInfo, out string signLongInfo)
        {
            var encoding = DetectEncoding(path);
            string xmlDocument;
            try
            {
                xmlDocument = File.ReadAllText(path, encoding);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Ошибка при чтении файла ({0}):\n", path) + ex.Message);
            }
            var xds = new B2XmlDSignCom();
            return xds.VerifyXmlDSignEx(xmlDocument, out signShortInfo, out signLongInfo);
        }


        /// <summary>
        /// Checks only the embedded certificate, not the XML signature. Every failure inside the
        /// try block, including XML parse errors, turns into false with its message in err. The
        /// chain is checked first, and the INN is compared only when the chain passes and targetInn
        /// is non-empty; for example, a PartialChain failure returns that text and skips the INN
        /// test.
        /// </summary>
        public bool VerifyCertificate(string xmlDocument, string targetInn, out string err)
        {
            err = string.Empty;
            try
            {
                // ExtractCertificate returns null both when the element is missing and when its
                // Base64 or certificate data cannot be decoded, so the message below covers both
                // cases.
                var cert = ExtractCertificate(XDocument.Parse(xmlDocument));
                if (cert == null)
                {
                    throw new Exception("В XML не найден элемент X509Certificate.");
                }
                err = VerifyCertChain(cert);
                if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(targetInn))
                {
                    err = VerifyCertInn(cert, targetInn);
                }
                return string.IsNullOrEmpty(err);
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Returns this assembly's display name, which includes its name, version, culture and
        /// public key token.
        /// </summary>
        public string Test()
        {
            return Assembly.GetExecutingAssembly().FullName;
        }


        /// <summary>
        /// MessageBox.Show is modal, so the calling thread blocks until the user closes the box.
        /// </summary>
        public void Ping(string msg)
        {
            MessageBox.Show("Значение переданного параметра: " + msg, "Модуль XML-DSign для B2W");
        }


        /// <summary>
        /// Reads the whole file through the Ude detector and maps the detected charset name onto a
        /// .NET Encoding. When nothing is detected, or the name is not listed, it falls back to
        /// Encoding.Default. The file is opened here and then opened again by the caller's
        /// File.ReadAllText.
        /// </summary>
        public static Encoding DetectEncoding(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                var cdet = new Ude.CharsetDetector();
                cdet.Feed(stream);
                cdet.DataEnd();
                if (cdet.Charset != null)
                {
                    switch (cdet.Charset)
                    {
                        // x-mac-cyrillic is decoded as code page 1251 rather than as a Mac
                        // encoding.
                        case "windows-1251":
                        case "x-mac-cyrillic":
                            return Encoding.GetEncoding(1251);
                        case "windows-1253":
                            return Encoding.GetEncoding(1253);
                        case "windows-1255":
                            return Encoding.GetEncoding(1255);
                        case "KOI8-R":
                            return Encoding.GetEncoding("koi8-r");
                        case "UTF-16BE":
                            // unicodeFFFE is the .NET name for big-endian UTF-16.
                            return Encoding.GetEncoding("unicodeFFFE");
                        case "UTF-16LE":
                            return Encoding.GetEncoding("utf-16");
                        case "UTF-32BE":
                            return Encoding.GetEncoding("utf-32BE");
                        case "UTF-32LE":
                            return Encoding.GetEncoding("utf-32");
                        case "UTF-8":
                            return Encoding.GetEncoding("utf-8");
                        case "windows-1252":
                        // Pure ASCII input is read as code page 1252, which decodes the same bytes
                        // to the same characters.
                        case "ASCII":
                            return Encoding.GetEncoding(1252);
                        case "IBM866":
                            return Encoding.GetEncoding("cp866");
                        case "IBM850":
                            return Encoding.GetEncoding(850);
                        case "IBM855":
                            return Encoding.GetEncoding(855);
                        case "ISO-8859-2":
                            return Encoding.GetEncoding("iso-8859-2");
                        case "ISO-8859-5":
                            return Encoding.GetEncoding("iso-8859-5");
                        case "ISO-8859-7":
                            return Encoding.GetEncoding("iso-8859-7");
                        case "ISO-8859-8":
                            return Encoding.GetEncoding("iso-8859-8");
                    }
                }
                // On .NET Framework, Encoding.Default is the system ANSI code page, so an
                // undetected file is decoded with whatever that machine uses.
                return Encoding.Default;
            }
        }


        /// <summary>
        /// Returns an empty string when the chain builds. Otherwise it returns the decoded texts of
        /// every ChainStatus entry, joined with "|"; for example, UntrustedRoot followed by
        /// RevocationStatusUnknown yields "text1|text2". When Build succeeds, ChainStatus is not
        /// read at all.
        /// </summary>
        public string VerifyCertChain(X509Certificate2 cert)
        {
            string err = string.Empty;

            var certChain = new X509Chain();
            // Online revocation means CRLs are fetched over the network, so with no connectivity
            // the result usually carries OfflineRevocation or RevocationStatusUnknown; NoFlag
            // allows no relaxation of any check.
            certChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            certChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
            if (!certChain.Build(cert))
            {
                foreach (var flag in certChain.ChainStatus.Select(s => s.Status))
                {
                    if (!string.IsNullOrEmpty(err))
                    {
                        err += "|";
                    }
                    err += DecodeChainStatus(flag);
                }
            }
            return err;
        }


        #region Приватные методы

        /// <summary>
        /// PreserveWhitespace keeps whitespace text nodes, which canonicalization includes in
        /// digests; loading without it would change the digest of a document signed with whitespace
        /// and make its verification fail. Malformed input throws XmlException.
        /// </summary>
        public static XmlDocument CreateXmlDocument(string xmlDocument)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xmlDocument);
            return doc;
        }


        /// <summary>
        /// Any failure while reading the certificate gives the same fallback text as a missing
        /// certificate.
        /// </summary>
        public string GetSignShortInfo(XmlDocument xmlDoc)
        {
            try
            {
                var cert = ExtractCertificate(xmlDoc);
                return cert != null ? GetSignShortInfo(cert) : @"Нет данных о сертификате.";
            }
            catch
            {
                return @"Нет данных о сертификате.";
            }
        }


        /// <summary>
        /// Appends surname, given name, common name and INN, each only when non-blank, and then the
        /// expiry. For example, sn "A", gn "B", cn "C" and inn "1" give "Сертификат:  A B C (1)
        /// действителен до " plus the date and time; there are two spaces after the colon because
        /// the prefix ends with one and each part starts with one. The date and time follow the
        /// current culture.
        /// </summary>
        public string GetSignShortInfo(X509Certificate2 cert)
        {
            try
            {
                if (cert != null)
                {
                    var sn = X509CertHelper.GetSubjectProp(cert, "SN");
                    var gn = X509CertHelper.GetSubjectProp(cert, "G");
                    var cn = cert.GetNameInfo(X509NameType.SimpleName, false);
                    var inn = X509CertHelper.GetSertificateSubjectInn(cert);
                    var result = new StringBuilder("Сертификат: ");
                    if (!string.IsNullOrWhiteSpace(sn))
                    {
                        result.Append(" "+sn);
                    }
                    if (!string.IsNullOrWhiteSpace(gn))
                    {
                        result.Append(" " + gn);
                    }
                    if (!string.IsNullOrWhiteSpace(cn))
                    {
                        result.Append(" " + cn);
                    }
                    if (!string.IsNullOrWhiteSpace(inn))
                    {
                        result.AppendFormat(" ({0})",  inn);
                    }
                    result.Append(" действителен до " + cert.NotAfter.ToShortDateString() + " " + cert.NotAfter.ToLongTimeString());
                    return result.ToString();
                }
                return @"Нет данных о сертификате.";
            }
            catch
            {
                return @"Нет данных о сертификате.";
            }
        }


        public static XDocument ToXDocument(XmlDocument xmlDocument)
        {
            using (var nodeReader = new XmlNodeReader(xmlDocument))
            {
                // MoveToContent skips the XML declaration, comments and whitespace, so that
                // XDocument.Load starts at the root element.
                nodeReader.MoveToContent();
                return XDocument.Load(nodeReader);
            }
        }


        /// <summary>
        /// Every conversion or extraction error is swallowed and becomes null.
        /// </summary>
        public static X509Certificate2 ExtractCertificate(XmlDocument xmlDoc)
        {
            try
            {
                return ExtractCertificate(ToXDocument(xmlDoc));
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Takes the first X509Certificate element in document order, matching by local name in any
        /// namespace, whichever Signature it belongs to; a missing element, bad Base64 or bad
        /// certificate data all give null.
        /// </summary>
        public static X509Certificate2 ExtractCertificate(XDocument xDoc)
        {
            try
            {
                var certNode = xDoc.Descendants().FirstOrDefault(d => d.Name.LocalName == "X509Certificate");
                if (certNode == null)
                {
                    return null;
                }
                return new X509Certificate2(Convert.FromBase64String(certNode.Value));
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// The XPath starts at the root, so it finds a Signature only when it is a direct child of
        /// the document element, which is where DoSignXmlDocument appends it. It reads the Id
        /// attribute of the GUID written by the extra properties, and returns null for documents
        /// signed without them.
        /// </summary>
        public static string ExtractGuidFromSignProperties(XmlDocument xmlDoc)
        {
            try
            {
                XmlNode root = xmlDoc.DocumentElement;
                var manager = new XmlNamespaceManager(xmlDoc.NameTable);
                manager.AddNamespace("def", "http://www.w3.org/2000/09/xmldsig#");
                XmlNode guidNode = root.SelectSingleNode(
                 "def:Signature/def:Object/def:SignatureProperties/def:SignatureProperty[@Id='OISignInfoId']/def:GUID", manager);
                // If the GUID element has no Id attribute, the indexer returns null and the
                // resulting exception is caught, so the method returns null.
                return guidNode != null ? guidNode.Attributes["Id"].Value : null;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the DateTime attribute as written by DoSignXmlDocument: local time in the
        /// sortable yyyy-MM-ddTHH:mm:ss form, with no offset. It returns null when the element or
        /// attribute is missing.
        /// </summary>
        public static string ExtractTimeStampFromSignProperties(XmlDocument xmlDoc)
        {
            try
            {
                XmlNode root = xmlDoc.DocumentElement;
                var manager = new XmlNamespaceManager(xmlDoc.NameTable);
                manager.AddNamespace("def", "http://www.w3.org/2000/09/xmldsig#");
                XmlNode timeNode = root.SelectSingleNode(
                 "def:Signature/def:Object/def:SignatureProperties/def:SignatureProperty[@Id='OISignInfoId']/def:SigningTimeStamp", manager);
                return timeNode != null ? timeNode.Attributes["DateTime"].Value : null;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Returns true whenever a Signature element exists, whether or not it is valid, with
        /// verifySign holding the check result; it returns false when the element is missing. Other
        /// errors, such as malformed XML, are rethrown, and verifySign then stays false.
        /// </summary>
        public bool DetectAlreadySigned(string xmlDoc, out bool verifySign, out string signShortInfo)
        {
            signShortInfo = string.Empty;
            verifySign = false;

            try
            {
                string longInfo;
                verifySign = this.VerifyXmlDSignEx(xmlDoc, out signShortInfo, out longInfo);
                return true;
            }
            catch(Exception ex)
            {
                // The missing-signature case is recognised only by its message text, so any other
                // exception that contains the same text is also treated as unsigned.
                if (ex.Message.Contains(SigNodeNotFoundMsg))
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// X509Store(StoreName.My) opens the current user's personal store. validOnly is false, so
        /// expired or untrusted certificates also match; the first match is returned, and null when
        /// there is none.
        /// </summary>
        static X509Certificate2 GetCertificate(string certSerial)
        {
            var xstore = new X509Store(StoreName.My);
            xstore.Open(OpenFlags.ReadOnly);
            X509Certificate2 cert = null;
            var found = xstore.Certificates.Find(X509FindType.FindBySerialNumber,
                ClearHexString(certSerial), false);// выбор по серийному номеру сертификата из профиля пользователя
            if (found.Count > 0)
            {
                cert = found[0];
            }
            xstore.Close();
            return cert;
        }


        /// <summary>
        /// Removes every non-hex character and uppercases the rest, so a serial copied with
        /// separators still matches; for example, "0a-1B 2c" becomes "0A1B2C". A null argument
        /// makes Regex.Replace throw.
        /// </summary>
        static string ClearHexString(string sslCertificateSerialNumber)
        {
            var regex = new Regex("[^a-fA-F0-9]");
            return regex.Replace(sslCertificateSerialNumber, string.Empty).ToUpper();
        }


        /// <summary>
        /// Modifies and returns the same XmlDocument instance. The certificate's key signs, and the
        /// certificate itself is embedded in KeyInfo as X509Data; that is the element
        /// ExtractCertificate later reads back. The certificate must have a usable private key for
        /// ComputeSignature to succeed.
        /// </summary>
        static XmlDocument DoSignXmlDocument(XmlDocument xmlDocument, X509Certificate2 certificate, bool withExtra = true)
        {
            var signedXml = new GostSignedXml(xmlDocument); //Иначе будет использован алгоритм rsa-...
            var sxml = signedXml.GetSignedXml();
            signedXml.SetSigningCertificate(certificate);

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.KeyInfo = keyInfo;

            // Extra
            if (withExtra)
            {
                // The SignatureProperties element is created by the document but never attached to
                // its tree; it becomes the content of the DataObject, and SelectNodes(".")
                // supplies it as a one-node list.
                var signPropsNode = xmlDocument.CreateElement("SignatureProperties",
                    "http://www.w3.org/2000/09/xmldsig#");
                var dataObject = new System.Security.Cryptography.Xml.DataObject
                {
                    Id = "OISignaturePropertiesId",
                    Data = signPropsNode.SelectNodes(".")
                };
                sxml.AddObject(dataObject);

                // This reference points to the object by its Id and uses the same digest algorithm
                // as the payload reference, so the timestamp and GUID are covered by the
                // signature.
                var signPropsReference = new Reference { DigestMethod = GetDigestMethod(certificate) };
                signPropsReference.Uri = "#OISignaturePropertiesId";
                signPropsReference.Type = "http://www.w3.org/2000/09/xmldsig#SignatureProperties";
                sxml.AddReference(signPropsReference);

                // first signature property - ds:SignatureProperty for signature timestamp
                var signPropNode = xmlDocument.CreateElement("SignatureProperty",
                    "http://www.w3.org/2000/09/xmldsig#");
                signPropNode.SetAttribute("Id", "OISignInfoId");
                // The Signature gets a fixed Id so that the SignatureProperty's Target attribute
                // can point back to it.
                sxml.Signature.Id = "OISignatureId";
                signPropNode.SetAttribute("Target", "#" + sxml.Signature.Id);
                signPropsNode.AppendChild(signPropNode);

                var timeNode = xmlDocument.CreateElement("SigningTimeStamp", "http://www.w3.org/2000/09/xmldsig#");
                // The "s" format gives local time with no time zone, which is the value
                // ExtractTimeStampFromSignProperties returns.
                timeNode.SetAttribute("DateTime", string.Format("{0:s}", DateTime.Now));
                signPropNode.AppendChild(timeNode);

                var guidNode = xmlDocument.CreateElement("GUID", "http://www.w3.org/2000/09/xmldsig#");
                // A new GUID for each signing makes two signatures of the same content differ;
                // ExtractGuidFromSignProperties returns this value.
                guidNode.SetAttribute("Id", Guid.NewGuid().ToString());
                signPropNode.AppendChild(guidNode);
            }

            // Payload
            var xmlDsigReference = new Reference
            {
                Uri = string.Empty,
                DigestMethod = GetDigestMethod(certificate)
            };
            // An empty Uri references the whole document. The enveloped-signature transform
            // removes the Signature element before digesting; this is required because the
            // signature is appended inside the document it signs, and without it verification
            // would digest a different document. Exclusive canonicalization follows.
            xmlDsigReference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            xmlDsigReference.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(xmlDsigReference);

            // SignedInfo itself is canonicalized with exclusive C14N, and the signature method URI
            // is taken from the key so that it matches the GOST key type.
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signedXml.SignedInfo.SignatureMethod = GetSignatureMethod(certificate);
            signedXml.ComputeSignature();

            var signatureNode = signedXml.GetXml();
            // ImportNode brings the element from GetXml into this document before it is appended;
            // placing it as the last child of the root is what the XPath in the Extract... methods
            // relies on.
            xmlDocument.DocumentElement.AppendChild(xmlDocument.ImportNode(signatureNode, true));
            return xmlDocument;
        }


        /// <summary>
        /// The explicit cast throws InvalidCastException when the certificate's key is not a GOST
        /// key, so signing with such a certificate fails here.
        /// </summary>
        static string GetSignatureMethod(X509Certificate2 certificate)
        {
            using (var publicKey = (GostCryptography.Base.GostAsymmetricAlgorithm)certificate.GetPublicKeyAlgorithm())
            {
                return publicKey.SignatureAlgorithm;
            }
        }


        /// <summary>
        /// Asks the key for its matching hash algorithm and returns that algorithm's URI, disposing
        /// both objects afterwards.
        /// </summary>
        static string GetDigestMethod(X509Certificate2 certificate)
        {
            using (var publicKey = (GostCryptography.Base.GostAsymmetricAlgorithm)certificate.GetPublicKeyAlgorithm())
            {
                using (var hashAlgorithm = publicKey.CreateHashAlgorithm())
                {
                    return hashAlgorithm.AlgorithmName;
                }
            }
        }


        /// <summary>
        /// Builds a multi-line report. It returns an empty string when there is no Signature, and
        /// fallback text when no certificate is found or when any step throws. The certificate is
        /// the first X509Certificate in the document, and the validity line is computed
        /// independently of verifySign.
        /// </summary>
        string GetSignLongInfo(XmlDocument xmlDoc, bool verifySign)
        {
            try
            {
                var nodeList = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (nodeList.Count <= 0)
                {
                    return string.Empty;
                }
                var result = new StringBuilder("Информация об электронной подписи\n\n");
                result.AppendFormat("Статус проверки: {0}\n", verifySign ? @"Действителен" : @"Недействителен");
                var signature = XElement.Parse(nodeList[0].OuterXml);
                var cert = ExtractCertificate(xmlDoc);
                if (cert != null)
                {
                    // Both lines describe the certificate's own algorithm fields, read from the
                    // certificate rather than from the SignedInfo of the XML signature.
                    result.AppendFormat("Алгоритм хэширования: {0}\n", cert.GetHashAlgorithm().FriendlyName);
                    result.AppendFormat("Алгоритм электронной подписи: {0}\n", cert.SignatureAlgorithm.FriendlyName);

                    // Зашифрованный хеш
                    var signatureValue = signature.Descendants().FirstOrDefault(d => d.Name.LocalName == "SignatureValue");
                    if (signatureValue != null)
                    {
                        // The Base64 SignatureValue is shown as space-separated hex bytes; for
                        // example, bytes 0x0A and 0xFF are printed as "0A FF".
                        result.AppendFormat("Зашифрованный хэш: {0}\n", BitConverter.ToString(Convert.FromBase64String(signatureValue.Value)).Replace("-"," "));
                    }

                    // Обработка ссылок и канонизации
                    var reference = signature.Descendants().FirstOrDefault(d => d.Name.LocalName == "Reference");
                    if (reference != null)
                    {
                        var transforms = reference.Descendants().Where(d => d.Name.LocalName == "Transform");
                        result.AppendFormat("Преобразования XML:\n");
                        foreach (var xElement in transforms)
                        {
                            var algorithm = xElement.Attribute("Algorithm");
                            if (algorithm != null)
                            {
                                // Any algorithm URI containing "c14n", in any letter case, is
                                // reported as a generic canonicalization line; any other URI, such
                                // as the enveloped-signature one, is printed as it is.
                                if (algorithm.Value.ToLower().Contains("c14n"))
                                {
                                    result.AppendFormat(@"   Канонизация по алгоритму c14n" + "\n");
                                }
                                else
                                {
                                    result.AppendFormat("   {0}\n", algorithm.Value);
                                }
                            }
                        }
                    }

                    // Информация о сертификате ЭП
                    result.Append("\nИнформация о сертификате электронной подписи\n\n");
                    result.Append("Статус проверки на текущий момент: ");
                    var now = DateTime.Now;
                    // Compares the current local time with NotBefore and NotAfter, which
                    // X509Certificate2 reports in local time. No chain or revocation check takes
                    // place here.
                    result.AppendLine(cert.NotBefore <= now && now <= cert.NotAfter ? "Действительный" : "Недействительный");

                    result.AppendFormat("Серийный номер: {0}\n", cert.SerialNumber);
                    result.AppendFormat("Действителен с: {0}\n", cert.NotBefore.ToString("dd.MM.yyyy HH:mm:ss"));
                    result.AppendFormat("Действителен до: {0}\n", cert.NotAfter.ToString("dd.MM.yyyy HH:mm:ss"));

                    // Владелец
                    result.AppendLine("Владелец:");
                    // The helper reformats the distinguished name for display; the same helper is
                    // used for the issuer below.
                    result.AppendLine(X509CertHelper.ParseString(cert.Subject));
                    // Издатель
                    result.AppendLine("Издатель:");
                    result.AppendLine(X509CertHelper.ParseString(cert.Issuer));

                    return result.ToString();
                }
                return @"Нет данных о сертификате.";
            }
            catch
            {
                return @"Нет данных о сертификате.";
            }
        }


        /// <summary>
        /// Uses an exact, case-sensitive string comparison, so surrounding spaces or any other
        /// difference count as a mismatch. When the certificate has no INN, the message is shown
        /// with an empty value.
        /// </summary>
        string VerifyCertInn(X509Certificate2 cert, string targetInn)
        {
            string err = string.Empty;
            var certInn = X509CertHelper.GetSertificateSubjectInn(cert);
            if (certInn != targetInn)
            {
                err = string.Format("Неверный ИНН подписанта {0}", certInn);
            }
            return err;
        }


        /// <summary>
        /// Turns one chain status flag into a descriptive text; values not listed fall through to
        /// the default branch.
        /// </summary>
        private string DecodeChainStatus(X509ChainStatusFlags s)
        {
            string status = string.Empty;
            switch (s)
            {
                case X509ChainStatusFlags.CtlNotSignatureValid:
                    status += "Список доверия сертификатов (CTL) содержит недопустимую подпись.";
                    break;
                case X509ChainStatusFlags.CtlNotTimeValid:
                    status += "Список доверия сертификатов (CTL) является недопустимым из-за недопустимого значения времени (например, значения, указывающего, что срок действия списка CTL истек).";
                    break;
                case X509ChainStatusFlags.CtlNotValidForUsage:
                    status += "Список доверия сертификатов (CTL) недопустим для использования в данном случае.";
                    break;
                case X509ChainStatusFlags.Cyclic:
                    status += "Невозможно построить цепочку X509.";
                    break;
                case X509ChainStatusFlags.HasExcludedNameConstraint:
                    status += "Цепочка X509 является недопустимой, так как сертификат исключил ограничение имен.";
                    break;
                case X509ChainStatusFlags.HasNotDefinedNameConstraint:
                    status += "Сертификат имеет неопределенное ограничение имен.";
                    break;
                case X509ChainStatusFlags.HasNotPermittedNameConstraint:
                    status += "Сертификат имеет недопустимое ограничение имен.";
                    break;
                case X509ChainStatusFlags.HasNotSupportedNameConstraint:
                    status += "У сертификата отсутствует поддерживаемое ограничение имен или имеется неподдерживаемое ограничение имен.";
                    break;
                case X509ChainStatusFlags.InvalidBasicConstraints:
                    status += "Цепочка X509 является недопустимой из-за недопустимых базовых ограничений.";
                    break;
                case X509ChainStatusFlags.InvalidExtension:
                    status += "Цепочка X509 является недопустимой из-за недопустимого расширения.";
                    break;
                case X509ChainStatusFlags.InvalidNameConstraints:
                    status += "Цепочка X509 является недопустимой из-за недопустимых ограничений имен.";
                    break;
                case X509ChainStatusFlags.InvalidPolicyConstraints:
                    status += "Цепочка X509 является недопустимой из-за недопустимых ограничений политик.";
                    break;
                case X509ChainStatusFlags.NoError:
                    status += "Цепочка X509 не содержит ошибок.";
                    break;
                case X509ChainStatusFlags.NoIssuanceChainPolicy:
                    status += "В сертификате отсутствует расширение политики сертификата. Эта ошибка возникает в том случае, если групповая политика указала, что все сертификаты должны иметь политику сертификата.";
                    break;
                case X509ChainStatusFlags.NotSignatureValid:
                    status += "Цепочка X509 является недопустимой из-за недопустимой подписи сертификата.";
                    break;
                case X509ChainStatusFlags.NotTimeNested:
                    status += "Сертификат ЦС (центра сертификации) и выданный сертификат имеют сроки действия, которые не являются вложенными. Например, сертификат ЦС может действовать с 1 января по 1 декабря, а выданный сертификат — со 2 января по 2 декабря, что означает, что сроки действия не являются вложенными.";
                    break;
                case X509ChainStatusFlags.NotTimeValid:
                    status += "Цепочка X509 является недопустимой из-за недопустимого значения времени (например, значения, указывающего сертификат с истекшим сроком действия).";
                    break;
                case X509ChainStatusFlags.NotValidForUsage:
                    status += "Использование ключа недопустимо.";
                    break;
                case X509ChainStatusFlags.OfflineRevocation:
                    status += "Веб-список отзыва сертификатов (CRL), от которого зависит цепочка X509, в настоящий момент находится в автономном режиме.";
                    break;
                case X509ChainStatusFlags.PartialChain:
                    status += "Невозможно построить цепочку X509 до корневого сертификата.";
                    break;
                case X509ChainStatusFlags.RevocationStatusUnknown:
                    status += "Невозможно определить, был ли сертификат отозван. Это может быть вызвано с тем, что список отзыва сертификатов (CRL) отключен или недоступен.";
                    break;
                case X509ChainStatusFlags.Revoked:
                    status += "Цепочка X509 является недопустимой из-за отозванного сертификата.";
                    break;
                case X509ChainStatusFlags.UntrustedRoot:
                    status += "Цепочка X509 является недопустимой из-за ненадежного корневого сертификата.";
                    break;
                // The default branch appends the enum's ToString, so an unlisted or combined flags
                // value appears as its enum member name or names.
                default:
                    status += s;
                    break;
            }
            return status;
        }
        #endregion

    }
}
