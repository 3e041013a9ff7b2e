/*
 * Sends an acceptance certificate in a second format. Before generating, it looks up both
 * organizations by their box ids and writes their participant ids into the file's СвУчДокОбор
 * element, saving the file so that the title is generated from the updated bytes. The generated
 * title is signed with the current certificate and added to the MessageToPost, which Post then
 * sends. Each step logs and swallows its own errors, so a failure shows up as a missing attachment
 * or an error string.
 */
using Diadoc.Api.Proto.Events;
using System;
using System.IO;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
	public class TransferGeneral : TransferFormalizeAbstract
	{
		public TransferGeneral(FileInfo fileOper) : base(fileOper)
		{
			// This log line is written when the object is built, not when the message is sent.
			_logger.Info($"Отправляется файл {FileOper.Name}");
		}

		public bool CheckXsd()
		{
			var checkXsd = false;
			// For any other FormType checkXsd stays false, so the method logs the schema error and
			// returns false in that case too.
			if (FormType == AttachmentType.AcceptanceCertificate /*АКТ*/)
			{
				checkXsd = TestXsd("DP_REZRUISP_1_990_01_05_01_01.xsd");
			}
			if (!checkXsd)
				_logger.Error("Ошибка проверки соответствия документа схеме");
			return checkXsd;
		}

		public override void GenerateMessageToPost(ref MessageToPost messageToPost)
		{
			// Must run first: the generation step reads the file from disk, so the participant ids
			// reach it only through the save inside CorrectMemberInfo.
			var correct = CorrectMemberInfo(messageToPost.FromBoxId, messageToPost.ToBoxId);

			if (!correct)
				return;

			// Null after a generation error; then nothing is added, as when the ids cannot be
			// written.
			var attachment = GetAcceptAttachment();
			if (attachment != null)
				messageToPost.XmlAcceptanceCertificateSellerTitles.Add(attachment);
		}

		public override (Message message, string status) Post(MessageToPost messageToPost)
		{
			var message = new Message();
			var errorString = string.Empty;
			try
			{
				// On failure a new empty Message and the exception text are returned, and the
				// error is logged with the file name.
				message = ApiClass.CurrentApi.Api.PostMessage(ApiClass.CurrentApi.AuthTokenCert, messageToPost);
			}
			catch (Exception ex)
			{
				errorString = ex.Message;
				_logger.Error(ex, FileOper.Name);
			}
			return (message, errorString);
		}

		private XmlDocumentAttachment GetAcceptAttachment()
		{
			try
			{
				var content = GenerateAcceptanceCertificateSellerTitle();
				return new XmlDocumentAttachment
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
			}
			catch (Exception ex)
			{
				_logger.Error(ex.Message);
				return null;
			}
		}

		private GeneratedFile GenerateAcceptanceCertificateSellerTitle()
		{
			var fileBytes = File.ReadAllBytes(FileOper.FullName);
			var docInfo = ApiClass.CurrentApi.Api.ParseAcceptanceCertificate552SellerTitleXml(fileBytes);

			return ApiClass.CurrentApi.Api.GenerateAcceptanceCertificate552XmlForSeller(ApiClass.CurrentApi.AuthTokenCert, docInfo, false);
		}

		private bool CorrectMemberInfo(string senderBoxId, string recieverBoxId)
		{
			var result = true;
			try
			{
				var mainMember = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(senderBoxId);
				var tradeMember = ApiClass.CurrentApi.Api.GetOrganizationByBoxId(recieverBoxId);

				// A null XmlDoc, a missing СвУчДокОбор element or a missing attribute throws here
				// and lands in the catch, which returns false.
				var otpr = XmlDoc.Root.Element("СвУчДокОбор").Attribute("ИдОтпр");
				var pol = XmlDoc.Root.Element("СвУчДокОбор").Attribute("ИдПол");
				otpr.Value = mainMember.FnsParticipantId;
				pol.Value = tradeMember.FnsParticipantId;
				// Overwrites the source file in place.
				XmlDoc.Save(FileOper.FullName);
			}
			catch (Exception ex)
			{
				_logger.Error(ex.Message);
				result = false;
			}
			return result;
		}
		public override void GenerateTemplateToPost(ref TemplateToPost templateToPost)
		{
			throw new NotImplementedException();
		}

		public override (Template template, string status) TemplatePost(TemplateToPost templateToPost)
		{
			throw new NotImplementedException();
		}

		public override System.Threading.Tasks.Task<Message> PostAsync(string fromBoxId, string toBoxId)
		{
			return null;
		}
	}
}
