/*
 * Sends a universal transfer document seller title read from a local XML file.
 * GenerateMessageToPost first runs GenerateInvoiceXml, which has the API parse the file and
 * regenerate the seller title XML. It then signs that generated content rather than the original
 * bytes, and files it under invoices or seller titles depending on the document's Функция
 * attribute. Post sends the filled message, and CheckXsd validates the file against a fixed schema
 * through the base class's TestXsd.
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
    public class TransferInvoice : TransferFormalizeAbstract
    {
        public TransferInvoice(FileInfo file) : base(file) { }

        public bool CheckXsd()
        {
            return TestXsd("ON_SCHFDOPPR_1_995_01_05_01_05.xsd");
        }

        /// <summary>
        /// Failures are not thrown: the caller gets an empty Message with the exception text as
        /// status, and an empty status string means success.
        /// </summary>
        public override (Message message, string status) Post(Diadoc.Api.Proto.Events.MessageToPost messageToPost)
        {
            _logger.Info($"Отправляется файл {FileOper.Name}");
            Diadoc.Api.Proto.Events.Message postedMessage = new Diadoc.Api.Proto.Events.Message();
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

        public override void GenerateMessageToPost(ref MessageToPost messageToPost)
        {
            try
            {
                GeneratedFile file = GenerateInvoiceXml();
                // A null file means GenerateInvoiceXml has already logged its own error, so
                // nothing is added and messageToPost stays as it came in.
                if (file == null)
                {
                    _logger.Error("Отправка файла прервана");
                    return;
                }

                XmlDocumentAttachment attachment = new XmlDocumentAttachment();
                // The signature is computed over the generated content with the certificate read
                // from the current API. A default power of attorney is attached only when the
                // local setting enables it; otherwise the field stays null.
                attachment.SignedContent = new SignedContent
                {
                    Content = file.Content,
                    Signature = ApiClass.CurrentApi.Crypt.Sign(file.Content, ApiClass.CurrentApi.ReadCertContent()),
                    PowerOfAttorney = !LocalSettings.Instance.UsePowerOfAttorney ? null : new PowerOfAttorneyToPost
                    {
                        UseDefault = true
                    }
                };

                string documentFunction = XmlDoc.Element("Файл").Element("Документ").Attribute("Функция")?.Value;

                // Only the function value СЧФ, compared in upper case, goes to Invoices; every
                // other value goes to UniversalTransferDocumentSellerTitles. An exception anywhere
                // above, such as a missing Файл or Документ element, lands in the catch below, and
                // nothing is added.
                if (documentFunction.ToUpper() == "СЧФ")
                {
                    messageToPost.Invoices.Add(attachment);
                }
                else
                {
                    messageToPost.UniversalTransferDocumentSellerTitles.Add(attachment);
                }
            }

            catch (Exception exception)
            {
                _logger.Error(exception, FileOper.Name);
            }
        }

        public GeneratedFile GenerateInvoiceXml()
        {
            GeneratedFile file = null;

            try
            {
                var fileBytes = File.ReadAllBytes(FileOper.FullName);
                // The raw file bytes are parsed with the fixed format string utd_05_01_05, and the
                // parsed info is turned back into XML by the API. On any failure the error is
                // logged and null is returned.
                UniversalTransferDocumentSellerTitleInfo infoFromFile =
                    ApiClass.CurrentApi.Api.ParseUniversalTransferDocumentSellerTitleXml(fileBytes, "utd_05_01_05");
                file = ApiClass.CurrentApi.Api.GenerateUniversalTransferDocumentXmlForSeller(
                    ApiClass.CurrentApi.AuthTokenCert, infoFromFile, false);

            }

            catch (Exception exception)
            {
                _logger.Error(exception, "Ошибка генерации УПД");
            }

            return file;
        }
        public override Task<Message> PostAsync(string fromBoxId, string toBoxId)
        {
            return null;
        }

        public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }

        public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            throw new NotImplementedException();
        }
    }
}
