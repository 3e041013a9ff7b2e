/*
 * Sends any file unchanged as a nonformalized document, either inside a signed message or as an
 * unsigned template. The message path reads the file bytes, gets a signature from the current API
 * and wraps both in a NonformalizedAttachment that keeps the original file name; Post then sends
 * the message. The template path puts the raw bytes into a template attachment that TemplatePost
 * sends. Both posting methods report failure through a status string instead of throwing.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using DiadocSender.Special;

namespace DiadocSender.Transfer
{
    public class TransferOrdinary : TransferFormalizeAbstract
    {
        public TransferOrdinary(FileInfo file) : base(file) { }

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

        /// <summary>
        /// The caller decides through needRecipientSignature whether the recipient is asked to sign
        /// back. A failure in reading, signing or adding is logged, and messageToPost is left
        /// without the attachment because the add is the last step.
        /// </summary>
        public void GenerateMessageToPost(ref MessageToPost messageToPost, bool needRecipientSignature)
        {
            try
            {
                byte[] content = File.ReadAllBytes(FileOper.FullName);
                byte[] signature = ApiClass.CurrentApi.GetSigningContent(content);

                NonformalizedAttachment attachment = new NonformalizedAttachment
                {
                    FileName = FileOper.Name,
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
                    NeedRecipientSignature = needRecipientSignature
                };
                
                messageToPost.NonformalizedDocuments.Add(attachment);
            }
            
            catch (Exception exception)
            {
                _logger.Error(exception, FileOper.Name);
            }
        }

       /// <summary>
       /// Works like Post: on failure an empty Template comes back with the exception text, and on
       /// success the status is empty.
       /// </summary>
       public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
        {
            _logger.Info($"Отправляется файл {FileOper.Name}");
            Template postedTemplate = new Template();
            string status = string.Empty;
            try
            {
                postedTemplate = ApiClass.CurrentApi.Api.PostTemplate(ApiClass.CurrentApi.AuthTokenCert, templateToPost);
            }
            catch (Exception e)
            {
                status = e.Message;
                _logger.Error(e, FileOper.Name);
            }
            return (postedTemplate, status);
        }

        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            // Unlike the message path, there is no try block here, so a file read error propagates
            // to the caller. The content is sent unsigned and is typed by the Nonformalized enum
            // member's name.
            byte[] content = File.ReadAllBytes(FileOper.FullName);


            TemplateDocumentAttachment templateDocumentAttachment = new TemplateDocumentAttachment();

            templateDocumentAttachment.UnsignedContent = new UnsignedContent { Content = content };
            templateDocumentAttachment.TypeNamedId = DocumentType.Nonformalized.ToString();
            
            templateToPost.DocumentAttachments.Add(templateDocumentAttachment);


        }

        public override Task<Message> PostAsync(string fromBoxId, string toBoxId)
        {
            throw new NotImplementedException();
        }

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            throw new NotImplementedException();
        }
    }
}
