/*
 * Turns one universal transfer document file into a signed attachment on a message, and then posts
 * that message. GenerateMessageToPost takes the document's function and revision mark from XmlDoc
 * and runs the file's bytes through ParseTitleXml and then GenerateTitleXml of the current API. It
 * signs the generated content with the current certificate and appends the attachment to the
 * caller's MessageToPost. Post is called afterwards with that message and reports a failure as
 * text rather than throwing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using DiadocSender.Special;

namespace DiadocSender.Transfer
{
    /// <summary>
    /// Sends a universal transfer document of order 820 (formats 5.01 and 5.02) as TransferUpd970
    /// sends format 5.03.
    /// </summary>
    public class TransferUpd820 : TransferFormalizeAbstract
    {
        public bool NeedRecipientSignature { get; }
        public UpdSendMode UpdSendMode { get; }

        public TransferUpd820(FileInfo fileOper, bool needRecipientSignature, UpdSendMode updSendMode) : base(fileOper)
        {
            NeedRecipientSignature = needRecipientSignature;
            UpdSendMode = updSendMode;
        }

        /// <summary>
        /// Any VersForm other than exactly "5.02", null included, gives the 5.01 version string;
        /// CheckXsd uses the same test to pick its schema, so version and schema stay paired.
        /// </summary>
        private string Version => VersForm == "5.02" ? "utd820_05_02_01" : "utd820_05_01_01";

        public bool CheckXsd()
        {
            return TestXsd(VersForm == "5.02" ? "ON_NSCHFDOPPR_1_997_01_05_02_02.xsd" : "ON_NSCHFDOPPR_1_997_01_05_01_01.xsd");
        }

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            try
            {
                // A missing Файл or Документ element makes this line throw; the catch below logs
                // the error and the message gets no attachment.
                var document = XmlDoc.Element("Файл").Element("Документ");
                var function = document.Attribute("Функция")?.Value;
                // The presence of СвСчФакт/ИспрСчФ selects the revision type name; without that
                // element the plain type name is used.
                var typeNamedId = document.Element("СвСчФакт")?.Element("ИспрСчФ") != null
                    ? "UniversalTransferDocumentRevision" : "UniversalTransferDocument";
                var content = File.ReadAllBytes(FileOper.FullName);
                // Both calls get the same type name, function and version, with title index 0;
                // what is signed and sent is GenerateTitleXml's content, not the raw file.
                var info = ApiClass.CurrentApi.Api.ParseTitleXml(ApiClass.CurrentApi.AuthTokenCert, messageToPost.FromBoxId, typeNamedId,
                    function, Version, 0, content);
                var file = ApiClass.CurrentApi.Api.GenerateTitleXml(ApiClass.CurrentApi.AuthTokenCert, messageToPost.FromBoxId, typeNamedId,
                    function, Version, 0, info, false, null, null, null);

                // The power of attorney entry is set only when LocalSettings asks for it, and then
                // only as the default one.
                var attachment = new DocumentAttachment
                {
                    SignedContent = new SignedContent
                    {
                        Content = file.Content,
                        Signature = ApiClass.CurrentApi.Crypt.Sign(file.Content, ApiClass.CurrentApi.ReadCertContent()),
                        PowerOfAttorney = !LocalSettings.Instance.UsePowerOfAttorney ? null : new PowerOfAttorneyToPost
                        {
                            UseDefault = true
                        }
                    },
                    TypeNamedId = typeNamedId,
                    Function = function,
                    Version = Version,
                    NeedRecipientSignature = NeedRecipientSignature
                };
                // Mx1 and Mx3 replace only the type name, after the parsing and generating were
                // done under the transfer-document type; the function and version stay as read.
                if (UpdSendMode == UpdSendMode.Mx1)
                    attachment.TypeNamedId = "StorageInventoryAcceptanceCertificate";
                else if (UpdSendMode == UpdSendMode.Mx3)
                    attachment.TypeNamedId = "ReturnInventoryAcceptanceCertificate";

                messageToPost.DocumentAttachments.Add(attachment);
            }
            catch (Exception exception)
            {
                // Errors are only logged with the file name, and messageToPost keeps whatever it
                // held before.
                _logger.Error(exception, FileOper.Name);
            }
        }

        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }

        public override (Message message, string status) Post(MessageToPost messageToPost)
        {
            _logger.Info($"Отправляется файл {FileOper.Name}");
            // On failure the caller still gets a non-null Message, with the status set to the
            // exception text; an empty status means the post went through.
            Message postedMessage = new Message();
            string status = string.Empty;
            try
            {
                postedMessage = ApiClass.CurrentApi.Api.PostMessage(ApiClass.CurrentApi.AuthTokenCert, messageToPost);
            }
            catch (Exception e)
            {
                status = e.Message;
                _logger.Error(e, FileOper.Name);
            }
            return (postedMessage, status);
        }

        public override Task<Message> PostAsync(string fromBoxId, string toBoxId)
        {
            return null;
        }

        public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }
    }
}
