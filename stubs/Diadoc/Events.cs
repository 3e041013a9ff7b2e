// Stand-in for the document-exchange service's client library: messages and templates to post,
// their attachments, and what the service returns for them.
using System;
using System.Collections.Generic;
using Diadoc.Api.Proto.Docflow;
using Diadoc.Api.Proto.Documents;

namespace Diadoc.Api.Proto.Events
{
    public enum AttachmentType
    {
        Unknown,
        Nonformalized,
        Invoice,
        XmlTorg12,
        XmlAcceptanceCertificate,
        AcceptanceCertificate,
        UniversalTransferDocument,
        UniversalTransferDocumentRevision,
        UniversalCorrectionDocument,
        StorageInventoryAcceptanceCertificate,
        ReturnInventoryAcceptanceCertificate,
        ReconciliationAct,
        ProformaInvoice
    }

    public class PowerOfAttorneyToPost
    {
        public bool UseDefault { get; set; }
    }

    public class MetadataItem
    {
        public MetadataItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class XmlDocumentAttachment
    {
        public SignedContent SignedContent { get; set; }
    }

    public class NonformalizedAttachment
    {
        public string FileName { get; set; }
        public SignedContent SignedContent { get; set; }
        public bool NeedRecipientSignature { get; set; }
    }

    public class DocumentAttachment
    {
        public string TypeNamedId { get; set; }
        public string Function { get; set; }
        public string Version { get; set; }
        public bool NeedRecipientSignature { get; set; }
        public SignedContent SignedContent { get; set; }
        public List<MetadataItem> Metadata { get; set; } = new List<MetadataItem>();
    }

    public class TemplateDocumentAttachment
    {
        public string TypeNamedId { get; set; }
        public UnsignedContent UnsignedContent { get; set; }
    }

    public class MessageToPost
    {
        public string FromBoxId { get; set; }
        public string ToBoxId { get; set; }
        public List<NonformalizedAttachment> NonformalizedDocuments { get; set; } = new List<NonformalizedAttachment>();
        public List<XmlDocumentAttachment> Invoices { get; set; } = new List<XmlDocumentAttachment>();
        public List<XmlDocumentAttachment> XmlTorg12SellerTitles { get; set; } = new List<XmlDocumentAttachment>();
        public List<XmlDocumentAttachment> XmlAcceptanceCertificateSellerTitles { get; set; } = new List<XmlDocumentAttachment>();
        public List<XmlDocumentAttachment> UniversalTransferDocumentSellerTitles { get; set; } = new List<XmlDocumentAttachment>();
        public List<DocumentAttachment> DocumentAttachments { get; set; } = new List<DocumentAttachment>();
    }

    public class TemplateToPost
    {
        public string FromBoxId { get; set; }
        public string ToBoxId { get; set; }
        public List<TemplateDocumentAttachment> DocumentAttachments { get; set; } = new List<TemplateDocumentAttachment>();
    }

    public class Entity
    {
        public string EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public AttachmentType AttachmentType { get; set; }
        public string FileName { get; set; }
        public DocumentInfo DocumentInfo { get; set; }
    }

    public class Message
    {
        public string MessageId { get; set; }
        public string FromBoxId { get; set; }
        public string ToBoxId { get; set; }
        public DateTime Timestamp { get; set; }
        public MessageType MessageType { get; set; }
        public List<Entity> Entities { get; set; } = new List<Entity>();
    }

    public class Template
    {
        public string MessageId { get; set; }
        public string FromBoxId { get; set; }
        public string ToBoxId { get; set; }
        public DateTime Timestamp { get; set; }
        public MessageType MessageType { get; set; }
        public List<Entity> Entities { get; set; } = new List<Entity>();
    }

    public class GeneratedFile
    {
        public string FileName { get; set; }
        public byte[] Content { get; set; }
    }
}
