/*
 * Base class for transfers whose source file is an XML form. After the base constructor loads the
 * document, this constructor reads the root's ВерсФорм and ИдФайл attributes and picks an
 * attachment type from the file id. Each subclass then supplies its own message building, template
 * building and posting.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Diadoc.Api.Proto.Events;

namespace DiadocSender.Transfer
{
    public abstract class TransferFormalizeAbstract : TransferAbstract
    {
        protected TransferAbstract Transfer;
        protected string VersForm { get; set; }
        protected string IdFile { get; set; }
        protected AttachmentType FormType { get; set; }

        public TransferFormalizeAbstract(System.IO.FileInfo fileOper) : base(fileOper)
        {
            GetFormData();
        }

        private void GetFormData()
        {
            if (XmlDoc != null)
            {
                VersForm = XmlDoc.Root.Attribute("ВерсФорм")?.Value;
                IdFile = XmlDoc.Root.Attribute("ИдФайл")?.Value;
                // An ИдФайл starting with DP_REZRUISP (case-sensitive) gives
                // AcceptanceCertificate. Any other id gives Nonformalized, including a missing
                // attribute, which is coalesced to an empty string.
                if (Regex.IsMatch(IdFile ?? String.Empty,
                    @"^DP_REZRUISP"))
                    FormType = AttachmentType.AcceptanceCertificate;
                else
                    FormType = AttachmentType.Nonformalized;
            }
        }

        public abstract void GenerateMessageToPost(ref MessageToPost messageToPost);
        public abstract void GenerateTemplateToPost(ref TemplateToPost templateToPost);
        public abstract (Message message, string status) Post(MessageToPost messageToPost);
        public abstract Task<Diadoc.Api.Proto.Events.Message> PostAsync(string fromBoxId, string toBoxId);
        public abstract (Template template, string status) TemplatePost(TemplateToPost templateToPost);
    }
}
