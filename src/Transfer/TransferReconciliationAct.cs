/*
 * Sends a reconciliation act XML file as a formalized document attachment. GenerateMessageToPost
 * records the message's sender and recipient box ids, signs the file's bytes as read from disk,
 * and adds one DocumentAttachment with a fixed type, function and version. Post then sends the
 * message. CheckXsd validates the file against a fixed schema through the base class's TestXsd.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using DiadocSender.Special;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
    public class TransferReconciliationAct : TransferFormalizeAbstract
    {
        /// <summary>
        /// Set only by GenerateMessageToPost from the message being built, so both stay null until
        /// it runs.
        /// </summary>
        public string StartBoxId { get; private set; }
        public string EndBoxId { get; private set; }


        public TransferReconciliationAct(System.IO.FileInfo fileOper) : base(fileOper)
        {
        }

        internal bool CheckXsd()
        {
            return TestXsd("ON_AKTSVEROTP_1_972_01_05_01_01.xsd");
        }

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            try
            {
                StartBoxId = messageToPost.FromBoxId;
                EndBoxId = messageToPost.ToBoxId;

                byte[] content = File.ReadAllBytes(FileOper.FullName);

                // The file goes out as read, without being regenerated through the API, under the
                // fixed type, function and version names below. The power of attorney is added
                // only when the local setting enables it.
                DocumentAttachment attachment = new DocumentAttachment()
                {
                    TypeNamedId = "ReconciliationAct",
                    Function = "default",
                    Version = "reconciliationact405_05_01_01",
                    SignedContent = new SignedContent
                    {
                        Content = content,
                        Signature = ApiClass.CurrentApi.Crypt.Sign(content, ApiClass.CurrentApi.ReadCertContent()),
                        PowerOfAttorney = !LocalSettings.Instance.UsePowerOfAttorney ? null : new PowerOfAttorneyToPost
                        {
                            UseDefault = true
                        }
                    }
                };
                messageToPost.DocumentAttachments.Add(attachment);
            }

            catch (Exception exception)
            {
                // Any failure is logged with the file name. The box ids may already be stored at
                // that point, but the message gets no attachment.
                _logger.Error(exception, FileOper.Name);
            }
        }


        public GeneratedFile GenerateReconcActXml()
        {
            return null;
        }

        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Failures come back as an empty Message plus the exception text; an empty status means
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
