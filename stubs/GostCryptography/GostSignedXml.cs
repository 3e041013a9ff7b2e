// Stand-in for GostCryptography.Xml.GostSignedXml (XML signatures with GOST algorithms), as
// called by the licence check in src/Classes/Clientage.cs. There is no GOST crypto provider here,
// so no GOST signature can be verified: every check refuses, and the licence check stays in force.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace GostCryptography.Xml
{
    public class GostSignedXml
    {
        private const string XmlDsigNamespace = "http://www.w3.org/2000/09/xmldsig#";
        private XmlElement signature;

        public GostSignedXml(XmlDocument document)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));
        }

        /// <summary>Takes the Signature element to check.</summary>
        public void LoadXml(XmlElement value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            if (value.LocalName != "Signature" || value.NamespaceURI != XmlDsigNamespace)
                throw new CryptographicException("Malformed element Signature.");
            signature = value;
        }

        /// <summary>Always false: a GOST signature cannot be verified without a GOST provider.</summary>
        public bool CheckSignature()
        {
            RequireSignature();
            return false;
        }

        /// <summary>Always false: a GOST signature cannot be verified without a GOST provider.</summary>
        public bool CheckSignature(X509Certificate2 certificate, bool verifySignatureOnly)
        {
            RequireSignature();
            return false;
        }

        private void RequireSignature()
        {
            if (signature == null)
                throw new CryptographicException("There is no signature to check: LoadXml was not called.");
        }
    }
}
