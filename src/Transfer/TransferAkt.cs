/*
 * Sends an acceptance-certificate XML file as a formalized seller title. The API parses the file's
 * bytes into document info and generates the seller title XML from it, and the result is signed
 * with the current certificate and added to a MessageToPost. Post then sends an already filled
 * MessageToPost and reports a failure as text instead of throwing.
 */
using Diadoc.Api.Proto.Events;
using System;
using System.IO;
using Message = Diadoc.Api.Proto.Events.Message;

namespace DiadocSender.Transfer
{
	public class TransferAkt : TransferFormalizeAbstract
	{
		public TransferAkt(FileInfo file) : base(file)
		{ }

		#region Методы
		/// <summary>
		/// Validates the XmlDoc loaded in the constructor, so the file must have been an .xml file
		/// that parsed there.
		/// </summary>
		public bool CheckXsd() => TestXsd("DP_REZRUISP_1_990_01_05_01_02.xsd");

		public override (Message message, string status) Post(MessageToPost messageToPost)
		{
			_logger.Info($"Отправляется файл {FileOper.Name}");
			var message = new Message();
			var errorString = string.Empty;
			try
			{
				var content = GenerateAcceptanceCertificateSellerTitle();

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

				// On any exception the caller gets a new empty Message with the exception text as
				// the status; on success the status is an empty string.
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
				var content = GenerateAcceptanceCertificateSellerTitle();

				// The power-of-attorney block is set to the default one only when the local
				// setting asks for it; otherwise it stays null.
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
				messageToPost.XmlAcceptanceCertificateSellerTitles.Add(xmlAttachment);
			}
			catch (Exception ex)
			{
				// Errors from parsing, generation or signing are logged and swallowed, so
				// messageToPost is left without this document.
				_logger.Error(ex, FileOper.Name);
			}
		}

		public GeneratedFile GenerateAcceptanceCertificateSellerTitle()
		{
			// Reads the file from disk rather than XmlDoc, so changes made to XmlDoc reach the API
			// only once they are saved.
			var fileBytes = File.ReadAllBytes(FileOper.FullName);
			var docInfo = ApiClass.CurrentApi.Api.ParseAcceptanceCertificateSellerTitleXml(fileBytes);

			return ApiClass.CurrentApi.Api.GenerateAcceptanceCertificateXmlForSeller(ApiClass.CurrentApi.AuthTokenCert, docInfo, false);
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
		#endregion
	}
}
