// Stand-in for the document-exchange service's client library: what the service reads from a
// seller's title XML. The original bytes are kept so that the generated title is the document again.
namespace Diadoc.Api.Proto.Invoicing
{
    public abstract class SellerTitleInfo
    {
        public string DocumentNumber { get; set; }
        public string DocumentDate { get; set; }
        /// <summary>The title XML this was read from; null for one filled in by hand.</summary>
        public byte[] Xml { get; internal set; }
    }

    public class Torg12SellerTitleInfo : SellerTitleInfo
    {
        public Grounds Grounds { get; set; }
        public DocflowParticipant SellerDocflowParticipant { get; set; }
    }

    public class AcceptanceCertificateSellerTitleInfo : SellerTitleInfo { }

    public class AcceptanceCertificate552SellerTitleInfo : SellerTitleInfo { }

    public class UniversalTransferDocumentSellerTitleInfo : SellerTitleInfo { }

    public class UniversalCorrectionDocumentSellerTitleInfo : SellerTitleInfo { }

    public class Grounds
    {
        public string DocumentNumber { get; set; }
    }

    public class DocflowParticipant
    {
        public string FnsParticipantId { get; set; }
    }
}
