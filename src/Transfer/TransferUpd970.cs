/*
 * Sends a universal transfer document through the API's generic title parse and generate calls.
 * GenerateMessageToPost stores the message's box ids, then CorrectUpd rewrites the file's ИдФайл
 * from the sender and recipient organizations and saves the file back to disk. The document is
 * then classed as a revision or not, regenerated by Generate970UpdXml, signed, and attached with a
 * type id chosen by UpdSendMode. Post sends the message, and CheckXsd validates the file through
 * TestXsd.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using Diadoc.Api.Proto.Invoicing;
using DiadocSender.Special;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
    public class TransferUpd970 : TransferFormalizeAbstract
    {
        private string Function { get; set; }
        public UpdSendMode UpdSendMode { get; }
        /// <summary>
        /// Copied from the message in GenerateMessageToPost. CorrectUpd reads them, so they must be
        /// set before it runs.
        /// </summary>
        private string StartBoxId;
        private string EndBoxId;

        public TransferUpd970(System.IO.FileInfo fileOper, UpdSendMode updSendMode) : base(fileOper)
        {
            UpdSendMode = updSendMode;
        }

        public bool CheckXsd()
        {
            return TestXsd("ON_NSCHFDOPPR_1_997_01_05_03_05.xsd");
        }

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            try
            {
                StartBoxId = messageToPost.FromBoxId;
                EndBoxId = messageToPost.ToBoxId;

                // CorrectUpd changes both XmlDoc and the file on disk. If it fails, the error is
                // already logged and nothing is attached.
                if (!CorrectUpd())
                    return;
                
                Function = XmlDoc.Element("Файл").Element("Документ").Attribute("Функция")?.Value;
                // A document counts as a revision when СвСчФакт holds an ИспрДок element. That
                // choice drives the generation type id and, in Standard mode, the attachment type.
                bool isRevision = XmlDoc.Element("Файл").Element("Документ").Element("СвСчФакт").Element("ИспрДок") !=
                                  null;
                var typeNamedId = isRevision ? "UniversalTransferDocumentRevision" : "UniversalTransferDocument";

                GeneratedFile file = Generate970UpdXml(messageToPost.FromBoxId, typeNamedId,
                    Function);
                // A null file means generation failed and was logged in Generate970UpdXml, so the
                // message is left without an attachment.
                if (file == null)
                {
                    _logger.Error("Отправка файла прервана");
                    return;
                }

                DocumentAttachment attachment = new DocumentAttachment
                {
                    SignedContent = new SignedContent
                    {
                        Content = file.Content,
                        Signature = ApiClass.CurrentApi.Crypt.Sign(file.Content, ApiClass.CurrentApi.ReadCertContent()),
                        PowerOfAttorney = !LocalSettings.Instance.UsePowerOfAttorney ? null : new PowerOfAttorneyToPost
                        {
                            UseDefault = true
                        }
                    }
                };

                // In Standard mode the type repeats the one used for generation; the two Mx modes
                // override it.
                if (UpdSendMode == UpdSendMode.Standard)
                    attachment.TypeNamedId = isRevision ? "UniversalTransferDocumentRevision" : "UniversalTransferDocument";
                if (UpdSendMode == UpdSendMode.Mx1)
                    attachment.TypeNamedId = "StorageInventoryAcceptanceCertificate";
                else if (UpdSendMode == UpdSendMode.Mx3)
                    attachment.TypeNamedId = "ReturnInventoryAcceptanceCertificate";


                messageToPost.DocumentAttachments.Add(attachment);
            }

            catch (Exception exception)
            {
                _logger.Error(exception, FileOper.Name);
            }
        }


        public GeneratedFile Generate970UpdXml(string orgBoxId, string typeNamedId, string function)
        {
            GeneratedFile file = null;

            try
            {
                var fileBytes = File.ReadAllBytes(FileOper.FullName);
                // Parses the saved file with the given box, type id, function and fixed version
                // string. It then regenerates XML from the parsed data with the same parameters;
                // any failure is logged and null is returned.
                var infoFromFile =
                    ApiClass.CurrentApi.Api.ParseTitleXml(ApiClass.CurrentApi.AuthTokenCert, orgBoxId, typeNamedId,
                        function, "utd970_05_03_01", 0, fileBytes);
                file = ApiClass.CurrentApi.Api.GenerateTitleXml(ApiClass.CurrentApi.AuthTokenCert, orgBoxId, typeNamedId,
                    function, "utd970_05_03_01", 0, infoFromFile, false, null, null, null
                );
            }

            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка генерации УПД");
            }

            return file;
        }
        
        private bool CorrectUpd()
        {
            bool isReady = true;
            try
            {
                Organization senderOrg = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(StartBoxId);
                Organization receiverOrg = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(EndBoxId);
                var idFileAttribute = XmlDoc.Root.Attribute("ИдФайл");
                string[] idFileParts = idFileAttribute.Value.Split('_');
                string tail=string.Empty;
                // The tail starts at the first underscore-separated piece of the id that is
                // exactly 8 characters long. For example, A_BC_12345678_XY gives the tail
                // 12345678_XY. With no such piece the tail stays empty and the new id ends with an
                // underscore.
                foreach (var part in idFileParts)
                {
                    if (part.Length == 8)
                    {
                        // IndexOf finds the first occurrence of the piece's text anywhere in the
                        // id, and the tail begins there.
                        tail = idFileAttribute.Value.Substring(idFileAttribute.Value.IndexOf(part));
                        break;
                    }
                }
                // The new id puts the recipient's FnsParticipantId before the sender's, followed
                // by the kept tail. Saving writes the changed document over the source file, so
                // the change persists after the send.
                idFileAttribute.Value = $@"ON_NSCHFDOPPR_{receiverOrg.FnsParticipantId}_{senderOrg.FnsParticipantId}_{tail}";
                XmlDoc.Save(FileOper.FullName);
            }
            catch (Exception ex)
            {
                // Any failure, such as an organization lookup error or a missing ИдФайл attribute,
                // is logged by message only and reported as false.
                _logger.Error(ex.Message);
                isReady = false;
            }
            return isReady;
        }
        
        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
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
