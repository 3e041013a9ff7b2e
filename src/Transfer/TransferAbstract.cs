/*
 * Loads one file as XML when its extension is .xml, so that TestXsd can validate it against a
 * schema shipped with the program. Derived senders record posted messages through AddToMessageList
 * into a static list that every instance shares. WriteTransferInfo later appends that list to a
 * log XML in the user's application-data folder and empties it, so each write covers all messages
 * gathered since the previous one.
 */
using Diadoc.Api.Proto.Events;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace DiadocSender.Transfer
{
	public abstract class TransferAbstract
	{
		#region Поля
		/// <summary>
		/// Static, so messages from every transfer object gather here until WriteTransferInfo
		/// drains them; it stays null until the first add.
		/// </summary>
		internal static List<Diadoc.Api.Proto.Events.Message> DiadocApiMessages { get; set; }
		internal readonly Logger _logger = LogManager.GetCurrentClassLogger();
		internal DiadocDocumentFlow.DocumentFlow DocumentFlow;

		public FileInfo FileOper { get; set; }
		public XDocument XmlDoc { get; set; }
		#endregion

		#region Конструктор
		public TransferAbstract(FileInfo fileOper)
		{
			FileOper = fileOper;

			GetXml();
			DocumentFlow = DiadocDocumentFlow.DocumentFlow.Initial();
		}
		#endregion

		internal bool TestXsd(string schema)
		{
			var schemas = new XmlSchemaSet();
			// The schema path is relative to the program's own folder, so the Xml\Xsd directory has
			// to ship beside it.
			schemas.Add("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.PathToXsd, schema));
			var message = string.Empty;
			// The handler receives warnings as well as errors, and each event overwrites message,
			// so only the last one is logged; the method returns true only when no event fired.
			XmlDoc.Validate(schemas, (o, d) =>
			{
				message = d.Message;
			});
			if (!string.IsNullOrEmpty(message))
				_logger.Error(message);
			return string.IsNullOrEmpty(message);
		}

		private void GetXml()
		{
			// The comparison is case-sensitive, so a file ending in ".XML", or with any other
			// extension, leaves XmlDoc null.
			if (FileOper.Extension != ".xml")
				return;
			try
			{
				XmlDoc = XDocument.Load(FileOper.FullName);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, FileOper.Name);
			}
		}

		protected void AddToMessageList(Diadoc.Api.Proto.Events.Message message)
		{
			if (DiadocApiMessages == null)
				DiadocApiMessages = new List<Diadoc.Api.Proto.Events.Message>();
			DiadocApiMessages.Add(message);
		}

		internal static void WriteTransferInfo(List<Diadoc.Api.Proto.Events.Message> list = null)
		{
			// A passed list replaces the static one, so the Clear at the end also empties the
			// caller's own list.
			if (list != null)
				DiadocApiMessages = list;
			if (DiadocApiMessages == null)
				return;
			var path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\OVIONT INFORM\DiadocSender";
			var fileName = Path.Combine(path, "SendMessages.xml");

			if (!File.Exists(fileName))
				CreateInfoXml(fileName);

			var xml = XDocument.Load(fileName);
			// Each message becomes a Message element whose text is the message id, with one Entity
			// child per entity; the file is saved once after the loop.
			foreach (var message in DiadocApiMessages)
			{
				var messageElement = new XElement("Message", new XAttribute("FromBoxId", message.FromBoxId), new XAttribute("ToBoxId", message.ToBoxId),
					new XAttribute("Timestamp", message.Timestamp.ToString()), new XAttribute("MessageType", message.MessageType.ToString()));
				messageElement.Value = message.MessageId;
				foreach (var entity in message.Entities)
				{
					messageElement.Add(new XElement("Entity", new XAttribute("EntityId", entity.EntityId), new XAttribute("EntityType", entity.EntityType.ToString()),
						new XAttribute("AttachmentType", entity.AttachmentType.ToString()), new XAttribute("FileName", entity.FileName)));
				}
				xml.Root.Add(messageElement);
			}
			xml.Save(fileName);
			DiadocApiMessages.Clear();
		}

		private static bool CreateInfoXml(string path)
		{
			try
			{
				var xdoc = new XDocument();
				xdoc.Declaration = new XDeclaration("1.0", "UTF-8", null);
				xdoc.Add(new XElement("B2DiadocSenderMessages"));
				xdoc.Save(path);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
