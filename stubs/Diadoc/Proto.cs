// Stand-in for the document-exchange service's client library: the organisation, box and
// counteragent types, the signed-content type and the small namespaces the program imports.
using System.Collections.Generic;
using Diadoc.Api.Proto.Events;

namespace Diadoc.Api.Proto
{
    public class Box
    {
        public string BoxId { get; set; }
        public string BoxIdGuid { get; set; }
    }

    public class Organization
    {
        public string OrgId { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string FnsParticipantId { get; set; }
        public List<Box> Boxes { get; set; } = new List<Box>();
    }

    public class OrganizationList
    {
        public List<Organization> Organizations { get; set; } = new List<Organization>();
    }

    public class Counteragent
    {
        public string IndexKey { get; set; }
        public Organization Organization { get; set; }
    }

    public class CounteragentList
    {
        public List<Counteragent> Counteragents { get; set; } = new List<Counteragent>();
        public int TotalCount { get; set; }
    }

    public class SignedContent
    {
        public byte[] Content { get; set; }
        public byte[] Signature { get; set; }
        public bool SignByAttorney { get; set; }
        public PowerOfAttorneyToPost PowerOfAttorney { get; set; }
    }

    public class UnsignedContent
    {
        public byte[] Content { get; set; }
    }

    public enum DocumentType
    {
        Nonformalized,
        Torg12,
        AcceptanceCertificate,
        UniversalTransferDocument,
        UniversalCorrectionDocument
    }
}

namespace Diadoc.Api.Proto.Documents
{
    /// <summary>Number and date of a sent document, where its content gives them.</summary>
    public class DocumentInfo
    {
        public string DocumentNumber { get; set; }
        public string DocumentDate { get; set; }
    }

    /// <summary>The renderer's answer: content at once, or a wait in seconds.</summary>
    public class PrintFormResult
    {
        public PrintFormContent Content { get; set; }
        public int RetryAfter { get; set; }
        public bool HasContent => Content != null;
    }

    public class PrintFormContent
    {
        public string FileName { get; set; }
        public byte[] Bytes { get; set; }

        public void SaveToFile(string path) => System.IO.File.WriteAllBytes(path, Bytes);
    }
}

namespace Diadoc.Api.Proto.Docflow
{
    public enum MessageType
    {
        Letter,
        Template
    }

    public enum EntityType
    {
        Attachment
    }
}

namespace Diadoc.Api.Cast
{
    /// <summary>Maps document type names and format versions to attachment types and КНД codes.</summary>
    public static class DocumentKinds
    {
        public static AttachmentType AttachmentTypeOf(string typeNamedId) =>
            System.Enum.TryParse(typeNamedId, out AttachmentType type) ? type : AttachmentType.Unknown;

        /// <summary>The КНД a title of this type and version must carry, or null if any is accepted.</summary>
        public static string KndOf(string typeNamedId, string version)
        {
            version = version ?? string.Empty;
            if (version.StartsWith("utd820") || version.StartsWith("utd970")) return "1115131";
            if (version.StartsWith("utd")) return "1115125";
            if (version.StartsWith("ucd736")) return "1115133";
            if (version.StartsWith("ucd")) return "1115127";
            switch (typeNamedId)
            {
                case "UniversalTransferDocument":
                case "UniversalTransferDocumentRevision":
                    return "1115131";
                case "UniversalCorrectionDocument":
                case "UniversalCorrectionDocumentRevision":
                    return "1115133";
                case "Torg12":
                    return "1175010";
                case "AcceptanceCertificate":
                    return "1175012";
                default:
                    return null;
            }
        }
    }
}
