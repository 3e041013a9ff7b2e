/*
 * Sends a file as a signed document attachment whose type id is chosen by the caller, adding
 * metadata from an optional FileToSendAttribute. GenerateMessageToPost reads and signs the raw
 * bytes, sets FileName and DocumentDate metadata, and appends the attachment to the message.
 * Document number and sum are added only for ProformaInvoice. Post then sends the message.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using DiadocSender.FileProccecing;
using DiadocSender.Special;

namespace DiadocSender.Transfer
{
    public class TransferSpecial : TransferFormalizeAbstract
    {
        public TransferSpecial(FileInfo fileOper) : base(fileOper)
        {
        }

        public void GenerateMessageToPost(ref MessageToPost messageToPost, string typeNamedId, FileToSendAttribute sendAttribute = null)
        {
            try
            {
                byte[] content =
                    File.ReadAllBytes(FileOper.FullName);
                byte[] signature = ApiClass.CurrentApi.GetSigningContent(content);
                // DocumentDate comes from sendAttribute.DocDate when an attribute is given.
                // Otherwise it is today's date, formatted with the current culture's short date
                // pattern.
                DocumentAttachment attachment = new DocumentAttachment
                {
                    SignedContent = new SignedContent
                    {
                        Content = content,
                        Signature = signature,
                        SignByAttorney = false,
                        PowerOfAttorney = !LocalSettings.Instance.UsePowerOfAttorney ? null : new PowerOfAttorneyToPost
                        {
                            UseDefault = true
                        }
                    },
                    TypeNamedId = typeNamedId,
                    Metadata =
                    {
                        new MetadataItem("FileName", FileOper.Name),
                        new MetadataItem("DocumentDate", sendAttribute== null ? DateTime.Today.ToShortDateString() : sendAttribute.DocDate)
                    }
                };
                // DocumentNumber and TotalSum are added only when an attribute is given and the
                // type id is exactly ProformaInvoice (case-sensitive). For example, type Invoice
                // with an attribute gets just FileName and DocumentDate.
                if (sendAttribute != null && typeNamedId == "ProformaInvoice")
                {
                    attachment.Metadata.Add(new MetadataItem("DocumentNumber", sendAttribute.DocNo));
                    attachment.Metadata.Add(new MetadataItem("TotalSum",
                        sendAttribute.Sum));
                }
                
                
                messageToPost.DocumentAttachments.Add(attachment);
            }

            catch (Exception exception)
            {
                // A failure at any step is logged, and the attachment is not added because the add
                // is the last statement.
                _logger.Error(exception, FileOper.Name);
            }
        }

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            throw new NotImplementedException();
        }

        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns an empty Message with the exception text on failure and an empty status on
        /// success.
        /// </summary>
        public override (Message message, string status) Post(MessageToPost messageToPost)
        {
            _logger.Info($"Отправляется файл {FileOper.Name}");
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
            throw new NotImplementedException();
        }

        public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }
    }
}
