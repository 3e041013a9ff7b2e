// Stand-in for the document-exchange service's client library: the service's state. Boxes.xml in
// the folder named by DIADOC_STANDIN_DIR is its database (client ids, organizations, their boxes,
// the certificates that sign in for them and their counteragents); sent messages are stored under
// Messages/<MessageId>/ there. Sign-in sessions and print forms live in the process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Docflow;
using Diadoc.Api.Proto.Events;

namespace Diadoc.Api
{
    /// <summary>
    /// Keeps the exchange service's state in local files and in this process, not on a remote
    /// server, so no request goes over the network. Load parses Boxes.xml again on every call, so
    /// edits to the file take effect at once. Counteragents get index keys numbered per
    /// organization in file order, such as 00000001, then 00000002. A sent message becomes a folder
    /// of files. Session tokens and print forms live only in static dictionaries, so they are lost
    /// when the process ends.
    /// </summary>
    internal static class StandInService
    {
        private static readonly ConcurrentDictionary<string, Session> Sessions = new ConcurrentDictionary<string, Session>();
        private static readonly ConcurrentDictionary<string, byte[]> PrintForms = new ConcurrentDictionary<string, byte[]>();

        internal sealed class Session
        {
            public string ClientId;
            public byte[] Certificate;
            public string Inn;
        }

        internal sealed class OrganizationRecord
        {
            public Organization Organization;
            public List<string> CertificateInns;
            public List<(Counteragent Counteragent, string Status)> Counteragents = new List<(Counteragent, string)>();
        }

        internal sealed class Database
        {
            public int PageSize;
            public Dictionary<string, bool> Clients = new Dictionary<string, bool>();
            public List<OrganizationRecord> Records = new List<OrganizationRecord>();

            public List<Organization> Organizations => Records.Select(r => r.Organization).ToList();

            public bool IsClient(string clientId) => clientId != null && Clients.ContainsKey(clientId);

            public bool IsUnpaid(string clientId) => IsClient(clientId) && Clients[clientId];

            public List<Organization> OrganizationsFor(string certificateInn) =>
                Records.Where(r => r.CertificateInns.Contains(certificateInn)).Select(r => r.Organization).ToList();

            /// <summary>A box is named by its BoxId or its BoxIdGuid.</summary>
            public OrganizationRecord ByBox(string boxId) =>
                string.IsNullOrEmpty(boxId) ? null : Records.FirstOrDefault(r => r.Organization.Boxes.Any(b => b.BoxId == boxId || b.BoxIdGuid == boxId));
        }

        internal sealed class Attachment
        {
            public AttachmentType Type;
            public string TypeNamedId, Function, Version, FileName;
            public List<MetadataItem> Metadata;
            public byte[] Content, Signature;
            public bool NeedRecipientSignature;
        }

        internal static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("DIADOC_STANDIN_DIR");
                if (string.IsNullOrEmpty(folder))
                    throw new InvalidOperationException("DIADOC_STANDIN_DIR is not set: it names the folder of the stand-in service's Boxes.xml");
                return folder;
            }
        }

        /// <summary>Reads Boxes.xml afresh, so every call sees the file as it is now.</summary>
        internal static Database Load()
        {
            var root = XDocument.Load(Path.Combine(Folder, "Boxes.xml")).Root;
            var db = new Database { PageSize = (int?)root.Attribute("PageSize") ?? 100 };
            foreach (var client in root.Elements("Client"))
                db.Clients[(string)client.Attribute("Id")] = (bool?)client.Attribute("Unpaid") ?? false;
            foreach (var org in root.Elements("Organization"))
            {
                db.Records.Add(new OrganizationRecord
                {
                    Organization = new Organization
                    {
                        OrgId = (string)org.Attribute("OrgId"),
                        Inn = (string)org.Attribute("Inn"),
                        Kpp = (string)org.Attribute("Kpp"),
                        FullName = (string)org.Attribute("FullName"),
                        ShortName = (string)org.Attribute("ShortName") ?? (string)org.Attribute("FullName"),
                        FnsParticipantId = (string)org.Attribute("FnsParticipantId"),
                        Boxes = org.Elements("Box").Select(b => new Box { BoxId = (string)b.Attribute("BoxId"), BoxIdGuid = (string)b.Attribute("BoxIdGuid") }).ToList()
                    },
                    CertificateInns = org.Elements("Certificate").Select(c => (string)c.Attribute("Inn")).ToList()
                });
            }
            foreach (var (org, record) in root.Elements("Organization").Zip(db.Records, (o, r) => (o, r)))
            {
                var index = 0;
                foreach (var agent in org.Elements("Counteragent"))
                {
                    var orgId = (string)agent.Attribute("OrgId");
                    var other = db.Records.FirstOrDefault(r => r.Organization.OrgId == orgId)
                        ?? throw new InvalidDataException($"Boxes.xml: counteragent OrgId '{orgId}' is not an organization");
                    var counteragent = new Counteragent { IndexKey = (++index).ToString("D8"), Organization = other.Organization };
                    record.Counteragents.Add((counteragent, (string)agent.Attribute("Status") ?? "IsMyCounteragent"));
                }
            }
            return db;
        }

        internal static string OpenSession(string clientId, byte[] certificate, string inn)
        {
            var token = Guid.NewGuid().ToString("N");
            Sessions[token] = new Session { ClientId = clientId, Certificate = (byte[])certificate.Clone(), Inn = inn };
            return token;
        }

        internal static Session GetSession(string token) =>
            token != null && Sessions.TryGetValue(token, out var session) ? session : null;

        internal static string PutPrintForm(byte[] content)
        {
            var id = Guid.NewGuid().ToString("N");
            PrintForms[id] = (byte[])content.Clone();
            return id;
        }

        internal static byte[] GetPrintForm(string id) =>
            id != null && PrintForms.TryGetValue(id, out var content) ? content : null;

        /// <summary>
        /// The subject INN of a certificate: the legal entity's INN (INNLE, OID 1.2.643.100.4, ИНН ЮЛ)
        /// first, any INN (INN, OID 1.2.643.3.131.1.1, ИНН) next, read from the encoded subject and
        /// from its text. A 12-digit value with leading zeros is a padded 10-digit INN.
        /// </summary>
        internal static string CertificateInn(X509Certificate2 cert)
        {
            var subject = string.Join(", ", SubjectAttributes(cert.SubjectName.RawData)) + ", " + cert.Subject;
            foreach (var pattern in new[] { @"(ИНН ЮЛ|ИНН ФЛ|INNLE|1\.2\.643\.100\.4)", @"(ИНН|INN|1\.2\.643\.3\.131\.1\.1)" })
            {
                var match = Regex.Match(subject, pattern + @"\s*=\s*""?(\d{12}|\d{10})(?!\d)");
                if (match.Success)
                {
                    var inn = match.Groups[2].Value;
                    return inn.StartsWith("00") ? inn.TrimStart('0') : inn;
                }
            }
            return null;
        }

        /// <summary>"oid=value" for each attribute of a DER-encoded X.500 name.</summary>
        private static List<string> SubjectAttributes(byte[] der)
        {
            var result = new List<string>();
            try
            {
                var pos = 0;
                var (_, nameStart, nameLength) = ReadTlv(der, ref pos);
                for (var set = nameStart; set < nameStart + nameLength;)
                {
                    var (_, setStart, setLength) = ReadTlv(der, ref set);
                    for (var atv = setStart; atv < setStart + setLength;)
                    {
                        var (_, atvStart, _) = ReadTlv(der, ref atv);
                        var p = atvStart;
                        var (_, oidStart, oidLength) = ReadTlv(der, ref p);
                        var (tag, valueStart, valueLength) = ReadTlv(der, ref p);
                        var encoding = tag == 0x1E ? Encoding.BigEndianUnicode : Encoding.UTF8;
                        result.Add(Oid(der, oidStart, oidLength) + "=" + encoding.GetString(der, valueStart, valueLength));
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            return result;
        }

        private static (int Tag, int Start, int Length) ReadTlv(byte[] der, ref int pos)
        {
            int tag = der[pos++], length = der[pos++];
            if ((length & 0x80) != 0)
            {
                var count = length & 0x7F;
                length = 0;
                for (var i = 0; i < count; i++)
                    length = (length << 8) | der[pos++];
            }
            var start = pos;
            pos += length;
            return (tag, start, length);
        }

        private static string Oid(byte[] der, int start, int length)
        {
            var parts = new List<long> { der[start] / 40, der[start] % 40 };
            long value = 0;
            for (var i = start + 1; i < start + length; i++)
            {
                value = (value << 7) | (der[i] & 0x7FL);
                if ((der[i] & 0x80) == 0)
                {
                    parts.Add(value);
                    value = 0;
                }
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Stores a message under Messages/&lt;MessageId&gt;/: message.xml with sender, recipient, time
        /// and entities, and beside it each entity's content (&lt;EntityId&gt; plus the file's extension)
        /// and signature (&lt;EntityId&gt;.sig).
        /// </summary>
        internal static (string MessageId, DateTime Timestamp, List<Entity> Entities) Store(MessageType type,
            OrganizationRecord from, string fromBoxId, OrganizationRecord to, string toBoxId, string operationId, List<Attachment> attachments)
        {
            if (attachments.Count == 0)
                throw new ServiceException(400, "The message has no attachments");
            var messageId = Guid.NewGuid().ToString();
            var timestamp = DateTime.Now;
            var folder = Directory.CreateDirectory(Path.Combine(Folder, "Messages", messageId)).FullName;
            XElement Party(string name, OrganizationRecord record, string boxId) => new XElement(name,
                new XAttribute("BoxId", boxId),
                new XAttribute("OrgId", record.Organization.OrgId ?? string.Empty),
                new XAttribute("Inn", record.Organization.Inn ?? string.Empty),
                new XAttribute("Kpp", record.Organization.Kpp ?? string.Empty),
                new XAttribute("Name", record.Organization.ShortName ?? string.Empty));
            var xml = new XElement("Message",
                new XAttribute("MessageId", messageId),
                new XAttribute("MessageType", type),
                new XAttribute("Timestamp", timestamp.ToString("o")),
                operationId == null ? null : new XAttribute("OperationId", operationId),
                Party("Sender", from, fromBoxId),
                Party("Recipient", to, toBoxId));
            var entities = new List<Entity>();
            foreach (var a in attachments)
            {
                var entityId = Guid.NewGuid().ToString();
                // Any content is stored: bytes that are not XML are kept as they are, and no
                // signature is checked against the content or a certificate. The real service
                // refuses invalid formalized documents and bad signatures.
                var doc = Titles.TryLoad(a.Content);
                var fileName = a.FileName ?? Meta(a, "FileName") ?? (Titles.FileName(doc) ?? entityId + ".bin");
                var info = Titles.Info(doc);
                if (Meta(a, "DocumentNumber") != null || Meta(a, "DocumentDate") != null)
                    info = new Proto.Documents.DocumentInfo { DocumentNumber = Meta(a, "DocumentNumber"), DocumentDate = Meta(a, "DocumentDate") };
                var contentFile = entityId + Path.GetExtension(fileName);
                File.WriteAllBytes(Path.Combine(folder, contentFile), a.Content);
                if (a.Signature != null)
                    File.WriteAllBytes(Path.Combine(folder, entityId + ".sig"), a.Signature);
                xml.Add(new XElement("Entity",
                    new XAttribute("EntityId", entityId),
                    new XAttribute("EntityType", EntityType.Attachment),
                    new XAttribute("AttachmentType", a.Type),
                    a.TypeNamedId == null ? null : new XAttribute("TypeNamedId", a.TypeNamedId),
                    a.Function == null ? null : new XAttribute("Function", a.Function),
                    a.Version == null ? null : new XAttribute("Version", a.Version),
                    new XAttribute("FileName", fileName),
                    new XAttribute("ContentFile", contentFile),
                    a.Signature == null ? null : new XAttribute("SignatureFile", entityId + ".sig"),
                    info?.DocumentNumber == null ? null : new XAttribute("DocumentNumber", info.DocumentNumber),
                    info?.DocumentDate == null ? null : new XAttribute("DocumentDate", info.DocumentDate),
                    a.NeedRecipientSignature ? new XAttribute("NeedRecipientSignature", true) : null,
                    a.Metadata.Select(m => new XElement("Metadata", new XAttribute("Key", m.Key ?? string.Empty), new XAttribute("Value", m.Value ?? string.Empty)))));
                entities.Add(new Entity { EntityId = entityId, EntityType = EntityType.Attachment, AttachmentType = a.Type, FileName = fileName, DocumentInfo = info });
            }
            new XDocument(xml).Save(Path.Combine(folder, "message.xml"));
            return (messageId, timestamp, entities);
        }

        private static string Meta(Attachment a, string key) => a.Metadata.FirstOrDefault(m => m.Key == key)?.Value;
    }
}
