/*
 * Keeps a local XML journal of sent Diadoc messages under the user's application-data folder.
 * Initial creates one shared instance, which makes sure the folder exists and then loads the file
 * or starts a new DiadocMessages document in memory. SaveFlowXml turns a Message and its entities
 * into a Message element, appends it to that document and rewrites the whole file. GetListFlow
 * reads Message and Entity elements from a document back into FlowStructure and FlowEntity
 * objects.
 */
using Diadoc.Api.Proto.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace DiadocSender.DiadocDocumentFlow
{
    public class DocumentFlow
    {
        /// <summary>
        /// The in-memory document is loaded once and never reloaded. Each save writes this copy, so
        /// changes made to the file by anything else after loading are overwritten.
        /// </summary>
        XDocument xDoc;
        private static DocumentFlow instance;
        /// <summary>
        /// The file name is fixed. Its folder is Constants.DocumentFlowBasePath under the roaming
        /// application-data folder.
        /// </summary>
        private string xmlPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.DocumentFlowBasePath, "DocumentFlowBase.xml");

        private DocumentFlow()
        {
            var dirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.DocumentFlowBasePath);
            // Creating the folder up front keeps the first Save from failing on a missing
            // directory.
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            if (xDoc == null)
            {
                xDoc = GetBaseXml();
            }
        }

        /// <summary>
        /// The instance is created on first call. If the constructor throws, for example on a
        /// malformed file, instance stays null and the next call tries again.
        /// </summary>
        public static DocumentFlow Initial()
        {
            if (instance == null)
            {
                instance = new DocumentFlow();
            }

            return instance;
        }

        /// <summary>
        /// This method reads the document passed in, not the cached field. Descendants finds
        /// Message elements at any depth. Missing attributes become null, except SendDate, where a
        /// missing or unparsable value makes DateTime.Parse throw.
        /// </summary>
        public ListFlow GetListFlow(XDocument xDoc)
        {
            var list = new ListFlow();
            foreach (var item in xDoc.Descendants("Message"))
            {
                var flow = new FlowStructure()
                {
                    MessageId = item.Attribute("MessageId")?.Value,
                    FromBoxId = item.Attribute("FromBoxId")?.Value,
                    ToBoxId = item.Attribute("ToBoxId")?.Value,
                    SendDate = DateTime.Parse(item.Attribute("SendDate")?.Value),
                };
                foreach (var flowItem in item.Elements("Entity"))
                {
                    flow.Entities.Add(new FlowEntity
                    {
                        EntityId = flowItem.Attribute("EntityId")?.Value,
                        FileName = flowItem.Attribute("FileName")?.Value,
                        EntityType = flowItem.Attribute("EntityType")?.Value,
                        AttachmentType = flowItem.Attribute("AttachmentType")?.Value,
                        DocumentNumber = flowItem.Attribute("DocumentNumber")?.Value,
                        DocumentDate = flowItem.Attribute("DocumentDate")?.Value,
                    });
                }

                list.Add(flow);
            }

            return list;
        }

        public void SaveFlowXml(Message message)
        {
            var element = SetFlowToXml(message);
            // A message that could not be converted is silently not saved.
            if (element == null)
            {
                return;
            }

            xDoc.Root.Add(element);
            // The return value of SetBaseXml is ignored. If the write fails, the element stays in
            // memory and is written by the next successful save.
            SetBaseXml(xDoc);
        }

        private XElement SetFlowToXml(Message message)
        {
            try
            {
                // A null value for any attribute makes the XAttribute constructor throw, and the
                // whole message is skipped. Only the DocumentInfo fields are replaced with empty
                // strings. SendDate uses the timestamp's default string form, which GetListFlow
                // later parses.
                var messageElement = new XElement("Message",
                                        new XAttribute("MessageId", message.MessageId),
                                        new XAttribute("FromBoxId", message.FromBoxId),
                                        new XAttribute("ToBoxId", message.ToBoxId),
                                        new XAttribute("SendDate", message.Timestamp.ToString()));
                foreach (var item in message.Entities)
                {
                    messageElement.Add(new XElement("Entity", new XAttribute("EntityId", item.EntityId)
                   , new XAttribute("FileName", item.FileName)
                   , new XAttribute("EntityType", item.EntityType)
                   , new XAttribute("AttachmentType", item.AttachmentType)
                   , new XAttribute("DocumentNumber", item.DocumentInfo?.DocumentNumber ?? string.Empty)
                   , new XAttribute("DocumentDate", item.DocumentInfo?.DocumentDate ?? string.Empty)));
                }

                return messageElement;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        private XDocument GetBaseXml()
        {
            var xml = new XDocument();
            if (!File.Exists(xmlPath))
            {
                // A new document exists only in memory until the first save creates the file.
                xml.Declaration = new XDeclaration("1.0", "UTF-8", "");
                xml.Add(new XElement("DiadocMessages"));
            }
            else
            {
                // Malformed XML throws here and propagates out of the constructor and Initial.
                xml = XDocument.Load(xmlPath);
            }

            return xml;
        }

        private bool SetBaseXml(XDocument xDoc)
        {
            try
            {
                // Save replaces the whole file with the current document each time.
                xDoc.Save(xmlPath);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// A named list type for the result of GetListFlow; it adds no members.
    /// </summary>
    public class ListFlow : List<FlowStructure>
    {
    }

    public class FlowStructure
    {
        /// <summary>
        /// Entities starts as an empty list, so GetListFlow can add to it without a null check.
        /// </summary>
        public FlowStructure()
        {
            Entities = new List<FlowEntity>();
        }

        public string MessageId { get; set; }
        public string FromBoxId { get; set; }
        public string ToBoxId { get; set; }
        public DateTime SendDate { get; set; }

        public List<FlowEntity> Entities { get; set; }
    }

    public class FlowEntity
    {
        public string EntityId { get; set; }
        public string FileName { get; set; }
        public string EntityType { get; set; }
        public string AttachmentType { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentDate { get; set; }
    }
}
