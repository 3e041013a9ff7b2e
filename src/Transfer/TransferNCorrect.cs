/*
 * Sends a universal correction document through the API's generic title calls.
 * GenerateMessageToPost stores the sender and receiver box ids in private state, writes both
 * organizations' participant ids into the file and saves it, reads the document function from the
 * XML, then parses and regenerates the title from the saved bytes. The signed result goes into
 * DocumentAttachments under the same type name used in those calls, and Post sends the finished
 * message. Only GenerateMessageToPost fills the private properties, so CorrectUkd and
 * GenerateCorrectInvoiceXml depend on it having run first.
 */
using Diadoc.Api.Proto.Events;
using System;
using System.IO;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
	public class TransferNCorrect : TransferFormalizeAbstract
	{
		public TransferNCorrect(FileInfo fileOper) : base(fileOper)
		{
		}

		private string StartBoxId { get; set; }
		private string EndBoxId { get; set; }

		private string Function { get; set; }

		public bool CheckXsd() => TestXsd("ON_NKORSCHFDOPPR_1_996_03_05_01_06.xsd");

		public override (Message message, string status) Post(MessageToPost messageToPost)
		{
			_logger.Info($"Отправляется файл {FileOper.Name}");
			var message = new Message();
			var errorString = string.Empty;
			try
			{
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
				// Set before CorrectUkd and GenerateCorrectInvoiceXml run, because both read these
				// properties instead of taking parameters.
				StartBoxId = messageToPost.FromBoxId;
				EndBoxId = messageToPost.ToBoxId;

				var correct = CorrectUkd();

				// If the ids could not be written, nothing is added, and the caller learns of it
				// only through the log.
				if (!correct)
					return;

				// The null-conditional leaves Function null when the Документ element has no
				// Функция attribute, and that null is passed on to the parse and generate calls; a
				// missing Файл or Документ element throws and is caught below.
				Function = XmlDoc.Element("Файл").Element("Документ").Attribute("Функция")?.Value;

				// A null result from a failed generation makes content.Content throw; the catch
				// below logs that, so no attachment is added.
				var content = GenerateCorrectInvoiceXml();
				var xmlAttachment = new DocumentAttachment
				{
					TypeNamedId = "UniversalCorrectionDocument",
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
				messageToPost.DocumentAttachments.Add(xmlAttachment);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, FileOper.Name);
			}
		}

		public GeneratedFile GenerateCorrectInvoiceXml()
		{
			GeneratedFile title = null;
			try
			{
				var fileBytes = File.ReadAllBytes(FileOper.FullName);

				// The parsed result is passed straight to GenerateTitleXml with the same box,
				// type, function and version arguments, so the two calls must be kept in
				// agreement.
				var titleXml = ApiClass.CurrentApi.Api.ParseTitleXml(ApiClass.CurrentApi.AuthTokenCert, StartBoxId, "UniversalCorrectionDocument",
					Function, "ucd736_05_01_02", 0, fileBytes);
				title = ApiClass.CurrentApi.Api.GenerateTitleXml(ApiClass.CurrentApi.AuthTokenCert, StartBoxId, "UniversalCorrectionDocument",
					Function, "ucd736_05_01_02", 0, titleXml);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Ошибка генерации УКД");
			}
			return title;
		}

		private bool CorrectUkd()
		{
			var result = true;
			try
			{
				var mainMember = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(StartBoxId);
				var tradeMember = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(EndBoxId);
				var otpr = XmlDoc.Root.Element("СвУчДокОбор").Attribute("ИдОтпр");
				var pol = XmlDoc.Root.Element("СвУчДокОбор").Attribute("ИдПол");
				otpr.Value = mainMember.FnsParticipantId;
				pol.Value = tradeMember.FnsParticipantId;
				// Saved to disk because GenerateCorrectInvoiceXml reads the file's bytes, not
				// XmlDoc.
				XmlDoc.Save(FileOper.FullName);
			}
			catch (Exception ex)
			{
				_logger.Error(ex.Message);
				result = false;
			}
			return result;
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
