// Stand-in for the document-exchange service's client library: how the service reads and writes
// the formalized title XML (root Файл, windows-1251).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Documents;
using Diadoc.Api.Proto.Invoicing;

namespace Diadoc.Api
{
    /// <summary>
    /// Reads and writes formalized title XML locally, where the real service checks titles against
    /// their XML schemas. A title passes here if its root is Файл and its Документ has the expected
    /// КНД. Number and date come from the first element under Документ with attributes whose names
    /// begin with Ном and Дата.
    /// </summary>
    internal static class Titles
    {
        private static readonly Encoding Windows1251 = Encoding.GetEncoding(1251);

        internal static XDocument TryLoad(byte[] content)
        {
            if (content == null || content.Length == 0)
                return null;
            try
            {
                using (var stream = new MemoryStream(content))
                    return XDocument.Load(stream, LoadOptions.PreserveWhitespace);
            }
            catch (XmlException)
            {
                return null;
            }
        }

        internal static XDocument Load(byte[] content) =>
            TryLoad(content) ?? throw new ServiceException(400, "The content is not an XML document");

        /// <summary>Refuses a document that is not a Файл whose Документ/@КНД is the expected one (any, when null).</summary>
        internal static void CheckKnd(XDocument doc, string knd)
        {
            var actual = doc.Root?.Element("Документ")?.Attribute("КНД")?.Value;
            if (doc.Root?.Name != "Файл" || (knd != null && actual != knd))
                throw new ServiceException(400, $"The document (КНД '{actual}') is not a title with КНД {knd}");
        }

        internal static T Read<T>(T info, byte[] content, string knd) where T : SellerTitleInfo
        {
            var doc = Load(content);
            CheckKnd(doc, knd);
            var documentInfo = Info(doc);
            info.DocumentNumber = documentInfo?.DocumentNumber;
            info.DocumentDate = documentInfo?.DocumentDate;
            info.Xml = (byte[])content.Clone();
            return info;
        }

        internal static string FileName(XDocument doc)
        {
            var id = doc?.Root?.Attribute("ИдФайл")?.Value;
            return string.IsNullOrEmpty(id) ? null : id + ".xml";
        }

        /// <summary>Number and date: the first element of Документ with both a Ном… and a Дата… attribute.</summary>
        internal static DocumentInfo Info(XDocument doc)
        {
            if (doc?.Root?.Name != "Файл")
                return null;
            foreach (var element in (doc.Root.Element("Документ") ?? doc.Root).DescendantsAndSelf())
            {
                var number = element.Attributes().FirstOrDefault(a => a.Name.LocalName.StartsWith("Ном"));
                var date = element.Attributes().FirstOrDefault(a => a.Name.LocalName.StartsWith("Дата"));
                if (number != null && date != null)
                    return new DocumentInfo { DocumentNumber = number.Value, DocumentDate = date.Value };
            }
            return null;
        }

        /// <summary>
        /// The recipient among the other organizations: by СвУчДокОбор/@ИдПол, by a participant id in
        /// @ИдФайл, or by the buyer's INN (and KPP) in СвПокуп.
        /// </summary>
        internal static Organization FindRecipient(XDocument doc, List<Organization> organizations, Organization sender)
        {
            var others = organizations.Where(o => o.OrgId != sender.OrgId && !string.IsNullOrEmpty(o.FnsParticipantId)).ToList();
            var receiverId = doc.Root.Element("СвУчДокОбор")?.Attribute("ИдПол")?.Value;
            var fileIdParts = (doc.Root.Attribute("ИдФайл")?.Value ?? string.Empty).Split('_');
            var found = others.FirstOrDefault(o => o.FnsParticipantId == receiverId) ?? others.FirstOrDefault(o => fileIdParts.Contains(o.FnsParticipantId));
            if (found != null)
                return found;
            var buyer = doc.Descendants("СвПокуп").Descendants().FirstOrDefault(e => e.Attribute("ИННЮЛ") != null || e.Attribute("ИННФЛ") != null);
            var inn = (buyer?.Attribute("ИННЮЛ") ?? buyer?.Attribute("ИННФЛ"))?.Value;
            var kpp = buyer?.Attribute("КПП")?.Value;
            return inn == null ? null : others.FirstOrDefault(o => o.Inn == inn && o.Kpp == kpp) ?? others.FirstOrDefault(o => o.Inn == inn);
        }

        internal static void SetParticipants(XDocument doc, string senderId, string recipientId)
        {
            var participants = doc.Root.Element("СвУчДокОбор");
            if (participants == null)
                doc.Root.AddFirst(participants = new XElement("СвУчДокОбор"));
            participants.SetAttributeValue("ИдОтпр", senderId);
            participants.SetAttributeValue("ИдПол", recipientId);
        }

        internal static byte[] Save(XDocument doc)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = Windows1251 }))
                    doc.Save(writer);
                return stream.ToArray();
            }
        }

        /// <summary>A title made from information filled in by hand: the КНД, number, date and sender.</summary>
        internal static byte[] Minimal(string knd, SellerTitleInfo info, string senderId)
        {
            // The generated title holds only ИдФайл, the format version, the participants, the
            // КНД, the number and the date. The seller's other filled-in data is not written, and
            // a missing date becomes today's.
            var doc = new XDocument(new XDeclaration("1.0", "windows-1251", null),
                new XElement("Файл",
                    new XAttribute("ИдФайл", "STANDIN_" + Guid.NewGuid().ToString("N")),
                    new XAttribute("ВерсФорм", "5.01"),
                    new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", senderId ?? string.Empty), new XAttribute("ИдПол", string.Empty)),
                    new XElement("Документ",
                        new XAttribute("КНД", knd),
                        new XElement("СвДок",
                            new XAttribute("НомДок", info.DocumentNumber ?? string.Empty),
                            new XAttribute("ДатаДок", info.DocumentDate ?? DateTime.Today.ToString("dd.MM.yyyy"))))));
            return Save(doc);
        }
    }
}
