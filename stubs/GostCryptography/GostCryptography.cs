// Stand-in for GostCryptography (no registry serves it, and no machine here has a GOST crypto
// provider): only the members that the XML-DSig module calls. It hands on to
// System.Security.Cryptography.Xml.SignedXml and uses an RSA certificate's key with RSA-SHA256 in
// GOST's place, so signing and checking run with real signatures.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using GostCryptography.Base;

namespace GostCryptography.Xml
{
    public class GostSignedXml
    {
        private readonly SignedXml _signedXml;

        public GostSignedXml(XmlDocument document)
        {
            _signedXml = new SignedXml(document);
        }

        public KeyInfo KeyInfo
        {
            get => _signedXml.KeyInfo;
            set => _signedXml.KeyInfo = value;
        }

        public SignedInfo SignedInfo => _signedXml.SignedInfo;

        public void SetSigningCertificate(X509Certificate2 certificate) => _signedXml.SigningKey = certificate.GetRSAPrivateKey();

        public void AddReference(Reference reference) => _signedXml.AddReference(reference);

        public void ComputeSignature() => _signedXml.ComputeSignature();

        public XmlElement GetXml() => _signedXml.GetXml();

        public void LoadXml(XmlElement value) => _signedXml.LoadXml(value);

        public bool CheckSignature() => _signedXml.CheckSignature();
    }
}

namespace GostCryptography.Base
{
    public class GostAsymmetricAlgorithm : AsymmetricAlgorithm
    {
        private readonly RSA _key;

        public GostAsymmetricAlgorithm(RSA key)
        {
            _key = key;
        }

        public override string SignatureAlgorithm => SignedXml.XmlDsigRSASHA256Url;

        public override string KeyExchangeAlgorithm => null;

        public GostHashAlgorithm CreateHashAlgorithm() => new GostHashAlgorithm();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _key.Dispose();
            base.Dispose(disposing);
        }
    }

    public class GostHashAlgorithm : HashAlgorithm
    {
        private readonly SHA256 _hash = SHA256.Create();

        public string AlgorithmName => SignedXml.XmlDsigSHA256Url;

        public override void Initialize() => _hash.Initialize();

        protected override void HashCore(byte[] array, int ibStart, int cbSize) => _hash.TransformBlock(array, ibStart, cbSize, null, 0);

        protected override byte[] HashFinal()
        {
            _hash.TransformFinalBlock(new byte[0], 0, 0);
            return _hash.Hash;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _hash.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace System.Security.Cryptography.X509Certificates
{
    public static class GostCertificateExtensions
    {
        /// <summary>
        /// Accepts only a certificate with an RSA key and throws NotSupportedException otherwise,
        /// whereas GostCryptography's own extension returns a GOST algorithm object for a
        /// certificate with a GOST key.
        /// </summary>
        public static AsymmetricAlgorithm GetPublicKeyAlgorithm(this X509Certificate2 certificate) =>
            new GostAsymmetricAlgorithm(certificate.GetRSAPublicKey() ?? throw new NotSupportedException("The certificate key algorithm is not supported."));

        // The hash of the certificate's own signature, named before "RSA" in its algorithm name.
        public static Oid GetHashAlgorithm(this X509Certificate2 certificate)
        {
            var name = certificate.SignatureAlgorithm.FriendlyName;
            var end = name.IndexOf("RSA", StringComparison.Ordinal);
            if (end <= 0)
                throw new NotSupportedException("The certificate signature algorithm is not supported.");
            return Oid.FromFriendlyName(name.Substring(0, end), OidGroup.HashAlgorithm);
        }
    }
}
