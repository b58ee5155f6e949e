/*
 * Tests for the XML signature module: signing with a certificate chosen by serial number,
 * verifying and catching a changed amount, the optional GUID and timestamp properties, verifying a
 * signed file written in windows-1251, checking the signer's certificate and INN, and certificate
 * helpers. The static constructor runs certmgr once before any test, and every test depends on the
 * store state it leaves. Signer is loaded from data/signer.cer beside the test binaries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using RENBERIO.B2NetModules.XmlDSign;
using RENBERIO.B2NetModules.XmlDSign.Helper;
using Xunit;

public class XmlDSignTests
{
    /// <summary>
    /// The amount is the value the tamper test changes.
    /// </summary>
    private const string Document = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Отчет><ИНН>7705042179</ИНН><Сумма>1000</Сумма></Отчет>";
    private static readonly X509Certificate2 Signer = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "signer.cer"));
    private readonly B2XmlDSignCom module = new B2XmlDSignCom();

    // Puts the test signer (subject INN 007705042179) and its key into Mono's personal store,
    // and trusts it and a certificate that expired in 2021, as certmgr does for a user.
    static XmlDSignTests()
    {
        var data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        // Importing the key with the pfx password lets signing find a private key; the Trust
        // entries make the chain checks pass for the signer and run against the expired
        // certificate.
        foreach (var args in new[] { "-importKey -c -p test My signer.pfx", "-add -c My signer.cer", "-add -c Trust signer.cer", "-add -c Trust expired.cer" })
        {
            using (var process = Process.Start(new ProcessStartInfo("certmgr", args) { WorkingDirectory = data, UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block
                // certmgr.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }
    }

    [Fact]
    public void SignedDocumentVerifiesUntilChanged()
    {
        var signed = module.SignXmlDocument(Document, Signer.SerialNumber);
        Assert.True(module.VerifyXmlDSign(signed));
        Assert.True(module.VerifyXmlDSignEx(signed, out var shortInfo, out var longInfo));
        // The short info shows the signer's INN in parentheses.
        Assert.Contains("(7705042179)", shortInfo);
        Assert.Contains("Статус проверки: Действителен", longInfo);
        Assert.True(module.DetectAlreadySigned(signed, out var verified, out _));
        Assert.True(verified);
        // A changed amount makes verification return false rather than throw.
        Assert.False(module.VerifyXmlDSign(signed.Replace("<Сумма>1000", "<Сумма>2000")));
    }

    [Fact]
    public void UnsignedDocumentAndUnknownCertificate()
    {
        // An unsigned document makes VerifyXmlDSign throw, while DetectAlreadySigned just returns
        // false.
        var error = Assert.Throws<Exception>(() => module.VerifyXmlDSign(Document));
        Assert.Equal(B2XmlDSignCom.SigNodeNotFoundMsg, error.Message);
        Assert.False(module.DetectAlreadySigned(Document, out var verified, out _));
        Assert.False(verified);
        // A serial number with no matching certificate gives an ArgumentException.
        Assert.Throws<ArgumentException>(() => module.SignXmlDocument(Document, "00-11-22"));
    }

    [Fact]
    public void SignaturePropertiesAreWrittenOnlyWithExtra()
    {
        // One second of slack keeps a timestamp that drops fractions of a second inside the range.
        var before = DateTime.Now.AddSeconds(-1);
        var signed = B2XmlDSignCom.CreateXmlDocument(module.SignXmlDocument(Document, Signer.SerialNumber));
        Assert.True(Guid.TryParse(B2XmlDSignCom.ExtractGuidFromSignProperties(signed), out _));
        Assert.InRange(DateTime.Parse(B2XmlDSignCom.ExtractTimeStampFromSignProperties(signed)), before, DateTime.Now);
        // The certificate embedded in the signature equals the signer.
        Assert.Equal(Signer, B2XmlDSignCom.ExtractCertificate(signed));

        var plain = module.SignXmlDocumentWithoutExtra(Document, Signer.SerialNumber);
        Assert.True(module.VerifyXmlDSign(plain));
        // Without the extra, the signature still verifies but has no GUID or timestamp properties.
        Assert.Null(B2XmlDSignCom.ExtractGuidFromSignProperties(B2XmlDSignCom.CreateXmlDocument(plain)));
        Assert.Null(B2XmlDSignCom.ExtractTimeStampFromSignProperties(B2XmlDSignCom.CreateXmlDocument(plain)));
    }

    [Fact]
    public void FileIsReadInItsDetectedEncoding()
    {
        var text = "<?xml version=\"1.0\" encoding=\"windows-1251\"?><Отчет><Организация>Публичное акционерное общество «Страховая компания»</Организация>"
            + "<Примечание>Сведения о доходах и расходах организации за отчетный период представлены полностью</Примечание></Отчет>";
        var path = Path.GetTempFileName();
        // The signed text is written in code page 1251, which matches its XML declaration.
        File.WriteAllText(path, module.SignXmlDocument(text, Signer.SerialNumber), Encoding.GetEncoding(1251));
        Assert.Equal(1251, B2XmlDSignCom.DetectEncoding(path).CodePage);
        Assert.True(module.VerifyFileXmlDSign(path));
        Assert.True(module.VerifyFileXmlDSignEx(path, out var shortInfo, out _));
        Assert.Contains("Тестовый Подписант", shortInfo);
        File.Delete(path);
    }

    [Fact]
    public void CertificateChainAndInn()
    {
        var signed = module.SignXmlDocument(Document, Signer.SerialNumber);
        Assert.True(module.VerifyCertificate(signed, "7705042179", out var err), err);
        // On a wrong INN, the message names the signer's actual INN.
        Assert.False(module.VerifyCertificate(signed, "7700000000", out err));
        Assert.Equal("Неверный ИНН подписанта 7705042179", err);
        // A document with no X509Certificate element fails with its own message.
        Assert.False(module.VerifyCertificate(Document, null, out err));
        Assert.Equal("В XML не найден элемент X509Certificate.", err);

        var expired = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "expired.cer")));
        // A bare element holding the expired certificate is enough to trigger the expiry error.
        Assert.False(module.VerifyCertificate("<Отчет><X509Certificate>" + expired + "</X509Certificate></Отчет>", "7705042179", out err));
        Assert.Contains("истекшим сроком действия", err);
    }

    [Fact]
    public void CertificateHelpers()
    {
        // The leading zeros of the subject INN are dropped.
        Assert.Equal("7705042179", X509CertHelper.GetSertificateSubjectInn(Signer));
        Assert.Equal("Тестовый Подписант", X509CertHelper.GetSubjectProp(Signer, "CN"));
        // CN becomes "Имя" and O becomes "Организация", an unknown key is kept, the quoted value
        // comes out as shown, a segment without "=" is dropped, and each line is indented three
        // spaces.
        Assert.Equal("   Имя: Иван\n   Организация: Рога\"\n   X: 1\n", X509CertHelper.ParseString("CN=Иван, O=\"\"\"Рога\"\"\", X=1, broken"));
        // HasPrivateKey holds only because the static constructor imported the key.
        Assert.True(X509CertHelper.GetMyActualCertificates().Find(X509FindType.FindBySerialNumber, Signer.SerialNumber, false)[0].HasPrivateKey);
    }
}
