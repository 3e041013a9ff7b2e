/*
 * Sends a correction document file. The API parses the file's bytes as a universal correction
 * document seller title and regenerates it, and the result is signed with the current certificate
 * and added to a MessageToPost's invoice list; Post then sends that message. Failures are logged
 * and show up as a missing attachment or an error string, not as exceptions.
 */
using Diadoc.Api.Proto.Events;
using System;
using System.IO;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
	public class TransferCorrect : TransferFormalizeAbstract
	{
		public TransferCorrect(FileInfo fileOper) : base(fileOper)
		{
		}

		public bool CheckXsd() => TestXsd("ON_KORSCHFDOPPR_1_996_01_05_01_03.xsd");

		public override (Message message, string status) Post(MessageToPost messageToPost)
		{
			_logger.Info($"Отправляется файл {FileOper.Name}");
			var message = new Message();
			var errorString = string.Empty;
			try
			{
				// On failure the caller receives a new empty Message and the exception text; on
				// success the status is an empty string.
				message = ApiClass.CurrentApi.Api.PostMessage(ApiClass.CurrentApi.AuthTokenCert, messageToPost);
			}
			catch (Exception ex)
			{
				errorString = ex.Message;
				_logger.Error(ex, FileOper.Name);
			}
			return (message, errorString);
		}

		public override void GenerateMessageToPost(ref MessageToPost messageToPost)
		{
			try
			{
				var content = GenerateCorrectInvoiceXml();
				var xmlAttachment = new XmlDocumentAttachment
				{
					SignedContent = new Diadoc.Api.Proto.SignedContent
					{
						Content = content.Content,
						Signature = ApiClass.CurrentApi.Crypt.Sign(content.Content, ApiClass.CurrentApi.ReadCertContent()),
						PowerOfAttorney = DiadocSender.Special.LocalSettings.Instance.UsePowerOfAttorney
							? new PowerOfAttorneyToPost
							{
								UseDefault = true
							}
							: null,
					}
				};
				// Reached only when generation and signing both succeed; any exception skips the
				// add and is logged below.
				messageToPost.Invoices.Add(xmlAttachment);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, FileOper.Name);
			}
		}

		public GeneratedFile GenerateCorrectInvoiceXml()
		{
			var fileBytes = File.ReadAllBytes(FileOper.FullName);
			// The second argument names the format version that the parser expects the file to be
			// in.
			var docInfo = ApiClass.CurrentApi.Api.ParseUniversalCorrectionDocumentSellerTitleXml(fileBytes, "ucd_05_01_03");

			return ApiClass.CurrentApi.Api.GenerateUniversalCorrectionDocumentXmlForSeller(ApiClass.CurrentApi.AuthTokenCert, docInfo, false);
		}

		public override System.Threading.Tasks.Task<Message> PostAsync(string fromBoxId, string toBoxId)
		{
			return null;
		}
		public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
		{
			throw new NotImplementedException();
		}

		public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
		{
			throw new NotImplementedException();
		}
	}
}
