// Stand-in for the document-exchange service's client library: the client object, whose calls the
// service answers in the program's own process from the folder named by DIADOC_STANDIN_DIR (see
// StandInService.cs), and the crypto provider that signs for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Diadoc.Api.Cast;
using Diadoc.Api.Cryptography;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Docflow;
using Diadoc.Api.Proto.Documents;
using Diadoc.Api.Proto.Events;
using Diadoc.Api.Proto.Invoicing;

namespace Diadoc.Api.Cryptography
{
    /// <summary>
    /// Stands in for the Windows GOST crypto provider: the detached signature is SHA-256 over the
    /// certificate's bytes followed by the content's.
    /// </summary>
    public class WinApiCrypt
    {
        /// <summary>
        /// Unlike the library, which returns a CMS detached signature made through the Windows
        /// crypto API, this returns the bare 32-byte digest. PostMessage here accepts a signature
        /// only when this same call over the content and the session's certificate reproduces it.
        /// </summary>
        public byte[] Sign(byte[] content, byte[] certificate)
        {
            using (var sha = SHA256.Create())
            {
                var cert = certificate ?? new byte[0];
                var data = content ?? new byte[0];
                sha.TransformBlock(cert, 0, cert.Length, null, 0);
                sha.TransformFinalBlock(data, 0, data.Length);
                return sha.Hash;
            }
        }
    }
}

namespace Diadoc.Api
{
    /// <summary>The service refused a call; the message carries its status and AdditionalMessage.</summary>
    public class ServiceException : Exception
    {
        public ServiceException(int statusCode, string additionalMessage)
            : base($"Stand-in service answered {statusCode}, AdditionalMessage={additionalMessage}")
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }

    public class DiadocApi
    {
        private readonly string clientId;
        private readonly string apiUrl;
        private readonly WinApiCrypt crypt;

        /// <summary>The url is kept but never contacted.</summary>
        public DiadocApi(string clientId, string apiUrl, WinApiCrypt crypt)
        {
            this.clientId = clientId;
            this.apiUrl = apiUrl;
            this.crypt = crypt;
        }

        /// <summary>
        /// useLocalMachineStorage is ignored and no private key is used. The library instead has
        /// the service encrypt a token for the certificate and decrypts it with the crypto
        /// provider. Here the token is a local session opened for the certificate's INN.
        /// </summary>
        public string Authenticate(byte[] certificate, bool useLocalMachineStorage = false)
        {
            var db = Connect();
            X509Certificate2 cert;
            try
            {
                cert = new X509Certificate2(certificate);
            }
            catch (Exception ex)
            {
                throw new ServiceException(401, "Invalid certificate: " + ex.Message);
            }
            var inn = StandInService.CertificateInn(cert);
            if (string.IsNullOrEmpty(inn) || db.OrganizationsFor(inn).Count == 0)
                throw new ServiceException(401, $"No organization accepts the certificate with subject INN '{inn}'");
            return StandInService.OpenSession(clientId, certificate, inn);
        }

        public OrganizationList GetMyOrganizations(string authToken, bool autoRegister = true)
        {
            var db = Connect();
            return new OrganizationList { Organizations = db.OrganizationsFor(Session(authToken).Inn) };
        }

        public Organization GetOrganizationByBoxId(string boxId)
        {
            return Connect().ByBox(boxId)?.Organization ?? throw new ServiceException(404, $"Box '{boxId}' is not found");
        }

        /// <summary>One page of the box owner's counteragents after afterIndexKey; an empty page at the end.</summary>
        public CounteragentList GetCounteragentsV3(string authToken, string myBoxId, string counteragentStatus = null, string afterIndexKey = null)
        {
            var db = Connect();
            var session = Session(authToken);
            if (db.IsUnpaid(clientId))
                throw new ServiceException(402, "DiadocApi.PaymentRequired: the API client id is not paid for");
            var all = MyBox(db, session, myBoxId).Counteragents
                .Where(c => string.IsNullOrEmpty(counteragentStatus) || c.Status == counteragentStatus)
                .Select(c => c.Counteragent)
                .OrderBy(c => c.IndexKey, StringComparer.Ordinal)
                .ToList();
            return new CounteragentList
            {
                TotalCount = all.Count,
                Counteragents = all.Where(c => string.CompareOrdinal(c.IndexKey, afterIndexKey ?? string.Empty) > 0).Take(db.PageSize).ToList()
            };
        }

        public Message PostMessage(string authToken, MessageToPost message, string operationId = null)
        {
            var db = Connect();
            var session = Session(authToken);
            var from = MyBox(db, session, message.FromBoxId);
            var to = db.ByBox(message.ToBoxId) ?? throw new ServiceException(404, $"Recipient box '{message.ToBoxId}' is not found");
            var attachments = new List<StandInService.Attachment>();
            void AddSigned(SignedContent signed, AttachmentType type, string fileName = null, DocumentAttachment document = null, bool needRecipientSignature = false)
            {
                if (signed?.Content == null || signed.Content.Length == 0)
                    throw new ServiceException(400, "An attachment has no content");
                if (signed.Signature == null || !signed.Signature.SequenceEqual(new WinApiCrypt().Sign(signed.Content, session.Certificate)))
                    throw new ServiceException(400, "An attachment's signature does not match its content and the signed-in certificate");
                attachments.Add(new StandInService.Attachment
                {
                    Type = type,
                    TypeNamedId = document?.TypeNamedId,
                    Function = document?.Function,
                    Version = document?.Version,
                    Metadata = document?.Metadata ?? new List<MetadataItem>(),
                    FileName = fileName,
                    Content = signed.Content,
                    Signature = signed.Signature,
                    NeedRecipientSignature = needRecipientSignature
                });
            }
            foreach (var a in message.NonformalizedDocuments)
                AddSigned(a?.SignedContent, AttachmentType.Nonformalized, a?.FileName, needRecipientSignature: a?.NeedRecipientSignature ?? false);
            foreach (var a in message.Invoices)
                AddSigned(a?.SignedContent, AttachmentType.Invoice);
            foreach (var a in message.XmlTorg12SellerTitles)
                AddSigned(a?.SignedContent, AttachmentType.XmlTorg12);
            foreach (var a in message.XmlAcceptanceCertificateSellerTitles)
                AddSigned(a?.SignedContent, AttachmentType.XmlAcceptanceCertificate);
            foreach (var a in message.UniversalTransferDocumentSellerTitles)
                AddSigned(a?.SignedContent, AttachmentType.UniversalTransferDocument);
            foreach (var a in message.DocumentAttachments)
                AddSigned(a?.SignedContent, DocumentKinds.AttachmentTypeOf(a?.TypeNamedId), document: a, needRecipientSignature: a?.NeedRecipientSignature ?? false);

            var stored = StandInService.Store(MessageType.Letter, from, message.FromBoxId, to, message.ToBoxId, operationId, attachments);
            return new Message
            {
                MessageId = stored.MessageId,
                FromBoxId = message.FromBoxId,
                ToBoxId = message.ToBoxId,
                Timestamp = stored.Timestamp,
                MessageType = MessageType.Letter,
                Entities = stored.Entities
            };
        }

        public Template PostTemplate(string authToken, TemplateToPost template, string operationId = null)
        {
            var db = Connect();
            var session = Session(authToken);
            var from = MyBox(db, session, template.FromBoxId);
            var to = db.ByBox(template.ToBoxId) ?? throw new ServiceException(404, $"Recipient box '{template.ToBoxId}' is not found");
            var attachments = template.DocumentAttachments.Select(a =>
            {
                if (a?.UnsignedContent?.Content == null || a.UnsignedContent.Content.Length == 0)
                    throw new ServiceException(400, "A template attachment has no content");
                return new StandInService.Attachment
                {
                    Type = DocumentKinds.AttachmentTypeOf(a.TypeNamedId),
                    TypeNamedId = a.TypeNamedId,
                    Metadata = new List<MetadataItem>(),
                    Content = a.UnsignedContent.Content
                };
            }).ToList();

            var stored = StandInService.Store(MessageType.Template, from, template.FromBoxId, to, template.ToBoxId, operationId, attachments);
            return new Template
            {
                MessageId = stored.MessageId,
                FromBoxId = template.FromBoxId,
                ToBoxId = template.ToBoxId,
                Timestamp = stored.Timestamp,
                MessageType = MessageType.Template,
                Entities = stored.Entities
            };
        }

        public Torg12SellerTitleInfo ParseTorg12SellerTitleXml(byte[] content) =>
            Titles.Read(new Torg12SellerTitleInfo(), content, "1175010");

        public GeneratedFile GenerateTorg12XmlForSeller(string authToken, Torg12SellerTitleInfo info, bool disableValidation = false) =>
            Generate(authToken, info, "1175010", info?.SellerDocflowParticipant?.FnsParticipantId);

        public AcceptanceCertificateSellerTitleInfo ParseAcceptanceCertificateSellerTitleXml(byte[] content) =>
            Titles.Read(new AcceptanceCertificateSellerTitleInfo(), content, "1175012");

        public GeneratedFile GenerateAcceptanceCertificateXmlForSeller(string authToken, AcceptanceCertificateSellerTitleInfo info, bool disableValidation = false) =>
            Generate(authToken, info, "1175012");

        public AcceptanceCertificate552SellerTitleInfo ParseAcceptanceCertificate552SellerTitleXml(byte[] content) =>
            Titles.Read(new AcceptanceCertificate552SellerTitleInfo(), content, "1175012");

        public GeneratedFile GenerateAcceptanceCertificate552XmlForSeller(string authToken, AcceptanceCertificate552SellerTitleInfo info, bool disableValidation = false) =>
            Generate(authToken, info, "1175012");

        public UniversalTransferDocumentSellerTitleInfo ParseUniversalTransferDocumentSellerTitleXml(byte[] content, string documentVersion) =>
            Titles.Read(new UniversalTransferDocumentSellerTitleInfo(), content, DocumentKinds.KndOf("UniversalTransferDocument", documentVersion));

        public GeneratedFile GenerateUniversalTransferDocumentXmlForSeller(string authToken, UniversalTransferDocumentSellerTitleInfo info, bool disableValidation = false) =>
            Generate(authToken, info, "1115131");

        public UniversalCorrectionDocumentSellerTitleInfo ParseUniversalCorrectionDocumentSellerTitleXml(byte[] content, string documentVersion) =>
            Titles.Read(new UniversalCorrectionDocumentSellerTitleInfo(), content, DocumentKinds.KndOf("UniversalCorrectionDocument", documentVersion));

        public GeneratedFile GenerateUniversalCorrectionDocumentXmlForSeller(string authToken, UniversalCorrectionDocumentSellerTitleInfo info, bool disableValidation = false) =>
            Generate(authToken, info, "1115133");

        /// <summary>Reads a generic title: returns its XML once the КНД is the one of the type and version.</summary>
        public byte[] ParseTitleXml(string authToken, string boxId, string documentTypeNamedId, string documentFunction, string documentVersion, int titleIndex, byte[] content)
        {
            var db = Connect();
            MyBox(db, Session(authToken), boxId);
            CheckTitleIndex(titleIndex);
            Titles.CheckKnd(Titles.Load(content), DocumentKinds.KndOf(documentTypeNamedId, documentVersion));
            // Returns the title itself, where the library returns user-data XML that the service
            // derives from the title; here that output, passed to GenerateTitleXml, is the title
            // again.
            return (byte[])content.Clone();
        }

        /// <summary>
        /// Generates a generic title from its XML, with СвУчДокОбор/@ИдОтпр and @ИдПол set to the
        /// participant ids of the sender's box and of the recipient, when both are known.
        /// </summary>
        public GeneratedFile GenerateTitleXml(string authToken, string boxId, string documentTypeNamedId, string documentFunction, string documentVersion,
            int titleIndex, byte[] userContractData, bool disableValidationErrors = false, string editingSettingId = null, string letterId = null, string documentId = null)
        {
            var db = Connect();
            var sender = MyBox(db, Session(authToken), boxId).Organization;
            CheckTitleIndex(titleIndex);
            var doc = Titles.Load(userContractData);
            Titles.CheckKnd(doc, DocumentKinds.KndOf(documentTypeNamedId, documentVersion));
            var recipient = Titles.FindRecipient(doc, db.Organizations, sender);
            if (recipient == null || string.IsNullOrEmpty(sender.FnsParticipantId))
                return new GeneratedFile { FileName = Titles.FileName(doc), Content = (byte[])userContractData.Clone() };
            Titles.SetParticipants(doc, sender.FnsParticipantId, recipient.FnsParticipantId);
            return new GeneratedFile { FileName = Titles.FileName(doc), Content = Titles.Save(doc) };
        }

        /// <summary>Stands in for the renderer: the print form is the attachment itself, ready at once.</summary>
        public string GeneratePrintFormFromAttachment(string authToken, DocumentType documentType, byte[] content)
        {
            Connect();
            Session(authToken);
            if (content == null || content.Length == 0)
                throw new ServiceException(400, "The attachment has no content");
            return StandInService.PutPrintForm(content);
        }

        public PrintFormResult GetGeneratedPrintForm(string authToken, string printFormId)
        {
            Connect();
            Session(authToken);
            var content = StandInService.GetPrintForm(printFormId) ?? throw new ServiceException(404, $"Print form '{printFormId}' is not found");
            return new PrintFormResult { Content = new PrintFormContent { Bytes = content } };
        }

        private StandInService.Database Connect()
        {
            var db = StandInService.Load();
            if (!db.IsClient(clientId))
                throw new ServiceException(401, "Invalid API client id");
            return db;
        }

        private static StandInService.Session Session(string authToken) =>
            StandInService.GetSession(authToken) ?? throw new ServiceException(401, "Invalid authentication token");

        /// <summary>The organization record of a box that the signed-in certificate may use.</summary>
        private static StandInService.OrganizationRecord MyBox(StandInService.Database db, StandInService.Session session, string boxId)
        {
            var record = db.ByBox(boxId) ?? throw new ServiceException(404, $"Box '{boxId}' is not found");
            if (!record.CertificateInns.Contains(session.Inn))
                throw new ServiceException(403, $"Box '{boxId}' is not one of the signed-in certificate's boxes");
            return record;
        }

        private static void CheckTitleIndex(int titleIndex)
        {
            // Only index 0 passes here, while the library also handles later titles such as the
            // buyer's.
            if (titleIndex != 0)
                throw new ServiceException(400, "Only the seller's title (index 0) is known to the stand-in");
        }

        private GeneratedFile Generate(string authToken, SellerTitleInfo info, string knd, string senderId = null)
        {
            Connect();
            Session(authToken);
            if (info == null)
                throw new ServiceException(400, "No title information");
            // A title read by a Parse method comes back byte for byte, so fields changed on info
            // after parsing have no effect; the library instead builds the XML from the fields.
            // Only an info filled in by hand gets a minimal generated XML.
            var content = info.Xml != null ? (byte[])info.Xml.Clone() : Titles.Minimal(knd, info, senderId);
            return new GeneratedFile { FileName = Titles.FileName(Titles.Load(content)), Content = content };
        }
    }
}
