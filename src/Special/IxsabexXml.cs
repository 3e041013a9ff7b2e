/*
 * Keeps an in-memory XDocument of the counteragent settings file and converts between its XML and
 * the form objects used for editing. The constructor resolves the path, optionally rotates
 * numbered backups and loads the file. The getters read the root organisation with its signer and
 * bank, the Client rows and the Подписанты signers. The setters rewrite the matching nodes in xDoc
 * and save the whole document to the same path. The list getters return an empty list on a read
 * error; GetIxsabex, the setters and a failed load throw to the caller, while backup failures are
 * only logged.
 */
using DiadocSender.Forms.ConvertForms;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DiadocSender.Special
{
    /// <summary>
    /// Wraps the partner's settings file (IxsabexCounteragents.xml under the ServicePath setting,
    /// or Constants.DefaultFolderPath when it is empty);
    /// xDoc stays null when the file does not exist, so every method but the two list getters
    /// expects the file to be present.
    /// </summary>
    public class IxsabexXml
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly bool backUp;
        /// <summary>
        /// Public and mutable, so callers can read or edit the tree directly; it is null when the
        /// file was missing at construction, and nothing here reloads it afterwards.
        /// </summary>
        public XDocument xDoc;
        /// <summary>
        /// Resolved in InitXDoc before the existence check, so it is set even when xDoc stays null;
        /// each setter saves to it, overwriting the loaded file.
        /// </summary>
        private string filePath;

        public IxsabexXml(bool backUp = false)
        {
            this.backUp = backUp;
            InitXDoc();
        }

        private void InitXDoc()
        {
            try
            {
                // An empty or missing ServicePath falls back to DefaultFolderPath, whose getter
                // creates that folder; the file name itself is fixed.
                filePath = Path.Combine(string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath")) ? Constants.DefaultFolderPath : LocalSettings.GetValue("ServicePath"), "IxsabexCounteragents.xml");
                if(!File.Exists(filePath))
                    return;
                if (backUp)
                    CreateBackup(filePath);
                xDoc = XDocument.Load(filePath);
            }
            catch (Exception)
            {
                // The rethrow passes path and parse errors, such as malformed XML, unchanged to
                // the constructor's caller.
                throw;
            }
        }

        /// <summary>
        /// Filters the parsed client list, so it yields an empty array when the file is missing or
        /// unreadable; an entry is null for a flagged client without an Inn attribute.
        /// </summary>
        public string[] GetPacketSendInn()
        {
            return GetIxsabexCounterList().Where(w => w.PacketSend).Select(s => s.Inn).ToArray();
        }

        /// <summary>
        /// Client elements are found with Descendants, so they match at any depth of the document,
        /// not only under Counteragents.
        /// </summary>
        public List<IxsabexCounterRow> GetIxsabexCounterList()
        {
            var counterRows = new List<IxsabexCounterRow>();
            if(xDoc == null)
                return counterRows;
            // ToList runs the whole projection inside the try, so an exception from any client
            // leaves counterRows as the empty list above, never a partial one. Each row gets a
            // non-null Bank whose fields are null when there is no Bank element.
            try
            {
                // A non-numeric FranchiseOne reads as 0 and a PacketSend that is not true or
                // false as false, so one odd value does not empty the list that a save writes back.
                counterRows = xDoc.Descendants("Client")
                    .Select(client => new IxsabexCounterRow()
                    {
                        Name = client.Attribute("Name")?.Value,
                        Inn = client.Attribute("Inn")?.Value,
                        Kpp = client.Attribute("Kpp")?.Value,
                        Address = client.Attribute("Address")?.Value,
                        ContractNumber = client.Element("Contract")?.Attribute("Number")?.Value,
                        ContractDate = client.Element("Contract")?.Attribute("Date")?.Value,
                        ContractAdditional = client.Element("Contract")?.Attribute("ДопСвОсн")?.Value,
                        Id = client?.Value,
                        PacketSend = bool.TryParse(client.Attribute("PacketSend")?.Value, out var packetSend) && packetSend,
                        Bank = new BankValues()
                        {
                            Account = client.Element("Bank")?.Attribute("Account")?.Value,
                            BankName = client.Element("Bank")?.Attribute("BankName")?.Value,
                            Bic = client.Element("Bank")?.Attribute("Bic")?.Value,
                            CorAccount = client.Element("Bank")?.Attribute("CorAccount")?.Value
                        },
                        EdoSystem = client.Element("Extend")?.Attribute("EdoSystem")?.Value,
                        ProfileName = client.Element("Extend")?.Attribute("ProfileName")?.Value,
                        ProfileStamp = client.Element("Extend")?.Attribute("ProfileStamp")?.Value,
                        SignerId = client.Element("Extend")?.Attribute("SignerId")?.Value,
                        FranchiseOne = (Franchise)(int.TryParse(client.Element("Extend")?.Attribute("FranchiseOne")?.Value, out var franchise) ? franchise : 0)
                    })
                    .ToList();
            }
            catch
            {
            }
            // Id is the element's text content, which includes the text of all child elements.
            return counterRows;
        }

        /// <summary>
        /// Reading has a side effect: when the root lacks Подписанты, an empty one is added and the
        /// file saved at once, even though the returned list is then empty.
        /// </summary>
        public List<IxsabexSigner> GetIxsabexSignerList()
        {
            var signers = new List<IxsabexSigner>();
            if (xDoc == null)
                return signers;

            try
            {
                XElement signersNode = xDoc.Root.Element("Подписанты");
                if (signersNode == null)
                {
                    xDoc.Root.Add(new XElement("Подписанты"));
                    signersNode = xDoc.Root.Element("Подписанты");
                    xDoc.Save(filePath);
                }
                signers = signersNode
                    .Descendants("Подписант")
                    .Select(signer => new IxsabexSigner
                    {
                        SignerStatus = (signer.Attribute("Статус")?.Value),
                        SignerCredentArray = (signer.Attribute("ОблПолн")?.Value),
                        SignerCredentBase = (signer.Attribute("ОснПолн")?.Value),
                        Key = int.TryParse(signer.Attribute("Ключ")?.Value, out var key) ? key : -1,
                        OrgName = (signer.Element("ЮЛ")?.Attribute("НаимОрг")?.Value),
                        OrgInn = (signer.Element("ЮЛ")?.Attribute("ИННЮЛ")?.Value),
                        Position = (signer.Element("ЮЛ")?.Attribute("Должн")?.Value),
                        SignerFirstName = (signer.Element("ЮЛ")?.Element("ФИО")?.Attribute("Имя")?.Value),
                        SignerMidName = (signer.Element("ЮЛ")?.Element("ФИО")?.Attribute("Отчество")?.Value),
                        SignerLastName = (signer.Element("ЮЛ")?.Element("ФИО")?.Attribute("Фамилия")?.Value),
                        SignType970 = signer.Attribute("ТипПодпис")?.Value,
                        WayConfirm970 = signer.Attribute("СпосПодтПолном")?.Value
                    })
                    .ToList();
            }catch(Exception)
            {
            }
            // A signer without a numeric Ключ gets Key -1, which neither Add nor the stored
            // default key gives, so all signers are still listed and kept by a save.
            return signers;
        }
        
        /// <summary>
        /// Requires a root-level Подписант element, because signerNode is used without a null
        /// check; Bank is optional and gives a BankValues of nulls when absent. A missing root Name
        /// reads as the literal fallback, while other missing attributes read as null.
        /// </summary>
        public IxsabexMain GetIxsabex()
        {
            var rootNode = xDoc.Root;
            var signerNode = xDoc.Root.Element("Подписант");
            var bankNode = xDoc.Root.Element("Bank");
            IxsabexMain ixsabex = new IxsabexMain()
            {
                Name = rootNode.Attribute("Name")?.Value ?? "Re=re",
                Inn = rootNode.Attribute("Inn")?.Value,
                Kpp = rootNode.Attribute("Kpp")?.Value,
                Address = rootNode.Attribute("Address")?.Value,
                SignerStatus = (signerNode.Attribute("Статус")?.Value),
                SignerCredentArray = (signerNode.Attribute("ОблПолн")?.Value),
                SignerCredentBase = (signerNode.Attribute("ОснПолн")?.Value)
            };
            ixsabex.OrgName = signerNode.Element("ЮЛ")?.Attribute("НаимОрг")?.Value;
            ixsabex.OrgInn = signerNode.Element("ЮЛ")?.Attribute("ИННЮЛ")?.Value;
            ixsabex.Position = signerNode.Element("ЮЛ")?.Attribute("Должн")?.Value;
            ixsabex.SignerFirstName = signerNode.Element("ЮЛ")?.Element("ФИО")?.Attribute("Имя")?.Value;
            ixsabex.SignerMidName = signerNode.Element("ЮЛ")?.Element("ФИО")?.Attribute("Отчество")?.Value;
            ixsabex.SignerLastName = signerNode.Element("ЮЛ")?.Element("ФИО")?.Attribute("Фамилия")?.Value;
            ixsabex.Bank = new BankValues()
            {
                Account = bankNode?.Attribute("Account")?.Value,
                BankName = bankNode?.Attribute("BankName")?.Value,
                Bic = bankNode?.Attribute("Bic")?.Value,
                CorAccount = bankNode?.Attribute("CorAccount")?.Value
            };
            return ixsabex;
        }

        /// <summary>
        /// Writes through existing attributes: each root, Подписант, ЮЛ and ФИО attribute set here
        /// must already exist, and assigning null to XAttribute.Value throws ArgumentNullException,
        /// so those fields must be non-null; only the bank fields are coalesced to empty strings.
        /// </summary>
        public void SetIxsabexData(IxsabexMain ixsabex)
        {
            xDoc.Root.Attribute("Name").Value = ixsabex.Name;
            xDoc.Root.Attribute("Inn").Value = ixsabex.Inn;
            xDoc.Root.Attribute("Kpp").Value = ixsabex.Kpp;
            xDoc.Root.Attribute("Address").Value = ixsabex.Address;
            xDoc.Root.Element("Подписант").Attribute("ОснПолн").Value = ixsabex.SignerCredentBase;
            xDoc.Root.Element("Подписант").Attribute("ОблПолн").Value = ixsabex.SignerCredentArray;
            xDoc.Root.Element("Подписант").Attribute("Статус").Value = ixsabex.SignerStatus;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Attribute("ИННЮЛ").Value = ixsabex.OrgInn;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Attribute("Должн").Value = ixsabex.Position;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Attribute("НаимОрг").Value = ixsabex.OrgName;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Element("ФИО").Attribute("Фамилия").Value = ixsabex.SignerLastName;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Element("ФИО").Attribute("Имя").Value = ixsabex.SignerFirstName;
            xDoc.Root.Element("Подписант").Element("ЮЛ").Element("ФИО").Attribute("Отчество").Value = ixsabex.SignerMidName;
            if (xDoc.Root.Element("Bank") == null) // Нет банковских данныз
            {
                xDoc.Root.Add(new XElement("Bank",
                    new XAttribute("Account", ixsabex.Bank.Account ?? string.Empty),
                    new XAttribute("BankName", ixsabex.Bank.BankName ?? string.Empty),
                    new XAttribute("Bic", ixsabex.Bank.Bic ?? string.Empty),
                    new XAttribute("CorAccount", ixsabex.Bank.CorAccount ?? string.Empty)));
            }
            else
            {
                xDoc.Root.Element("Bank").Attribute("Account").Value = ixsabex.Bank.Account ?? string.Empty;
                xDoc.Root.Element("Bank").Attribute("BankName").Value = ixsabex.Bank.BankName ?? string.Empty;
                xDoc.Root.Element("Bank").Attribute("Bic").Value = ixsabex.Bank.Bic ?? string.Empty;
                xDoc.Root.Element("Bank").Attribute("CorAccount").Value = ixsabex.Bank.CorAccount ?? string.Empty;
            }

            // The file is saved once at the end, so an exception partway leaves xDoc partly
            // changed in memory while the file keeps its previous content.
            xDoc.Save(filePath);
        }

        /// <summary>
        /// Replaces the whole client list: all Client elements anywhere below the root are removed,
        /// then each row is added under Counteragents, which must exist. Name, Inn, Kpp and Address
        /// must be non-null because the XAttribute constructor rejects a null value.
        /// </summary>
        public void SetIxsabexCounteragents(List<IxsabexCounterRow> counterRows)
        {
            xDoc.Root.Descendants("Client").Remove();
            // Each row round-trips with the reader: PacketSend is written as true or false,
            // FranchiseOne as its integer, and Id as the text of Extend, which
            // GetIxsabexCounterList reads back as part of the Client's text.
            foreach (var client in counterRows)
            {
                // LINQ to XML skips null content items, which is how Contract and each of its
                // attributes are left out when empty; for example a row with only ContractDate set
                // writes Contract with a Date attribute alone.
                xDoc.Root.Element("Counteragents").Add(
                    new XElement("Client",
                        new XAttribute("Name", client.Name),
                        new XAttribute("Inn", client.Inn),
                        new XAttribute("Kpp", client.Kpp),
                        new XAttribute("Address", client.Address),
                        new XAttribute("PacketSend", client.PacketSend),
                        new XElement("Bank",
                            new XAttribute("Account", client.Bank.Account ?? string.Empty),
                            new XAttribute("BankName", client.Bank.BankName ?? string.Empty),
                            new XAttribute("Bic", client.Bank.Bic ?? string.Empty),
                            new XAttribute("CorAccount", client.Bank.CorAccount ?? string.Empty)),
                        (string.IsNullOrEmpty(client.ContractNumber) && string.IsNullOrEmpty(client.ContractDate) && string.IsNullOrEmpty(client.ContractAdditional))
                            ? null : new XElement("Contract",
                                        (string.IsNullOrEmpty(client.ContractNumber)) ? null : new XAttribute("Number", client.ContractNumber),
                                        (string.IsNullOrEmpty(client.ContractDate)) ? null : new XAttribute("Date", client.ContractDate),
                                        (string.IsNullOrEmpty(client.ContractAdditional)) ? null : new XAttribute("ДопСвОсн", client.ContractAdditional)),
                        new XElement("Extend",
                            new XAttribute("EdoSystem", client.EdoSystem ?? string.Empty),
                            new XAttribute("SignerId", client.SignerId ?? string.Empty),
                            new XAttribute("ProfileName", client.ProfileName ?? string.Empty),
                            new XAttribute("ProfileStamp", client.ProfileStamp ?? string.Empty),
                            new XAttribute("FranchiseOne", ((int)client.FranchiseOne).ToString()),
                            client.Id)

                    )
                );
            }
            // An exception while building a row leaves the old clients removed and earlier rows
            // added in memory only, since the save is never reached.
            xDoc.Save(filePath);
        }
        public void SetIxsabexSigner(List<IxsabexSigner> signers)
        {
            // Replaces all signers with the passed list; the Подписанты element must already
            // exist, which GetIxsabexSignerList ensures.
            xDoc.Root.Element("Подписанты").Descendants("Подписант").Remove();
            foreach (var signer in signers)
            {
                // Key is written as its decimal text, so an unparsed key is stored as -1; null
                // ТипПодпис and СпосПодтПолном fall back to the fixed defaults 1 and 4, while each
                // other text field must be non-null for the XAttribute constructor.
                xDoc.Root.Element("Подписанты").Add(new XElement("Подписант",
                        new XAttribute("Ключ", signer.Key.ToString()),
                        new XAttribute("ОснПолн", signer.SignerCredentBase),
                        new XAttribute("ОблПолн", signer.SignerCredentArray),
                        new XAttribute("Статус", signer.SignerStatus),
                        new XAttribute("ТипПодпис", signer.SignType970 ?? "1"),
                        new XAttribute("СпосПодтПолном", signer.WayConfirm970 ?? "4"),
                        new XElement("ЮЛ",
                            new XAttribute("ИННЮЛ", signer.OrgInn),
                            new XAttribute("Должн", signer.Position),
                            new XAttribute("НаимОрг", signer.OrgName),
                            new XElement("ФИО",
                                new XAttribute("Фамилия", signer.SignerLastName),
                                new XAttribute("Имя", signer.SignerFirstName),
                                new XAttribute("Отчество", signer.SignerMidName)
                         ))
                ));
            }
            xDoc.Save(filePath);
        }

        /// <summary>
        /// Keeps numbered copies named by appending 0.bak to 6.bak to the full file name. For
        /// example with copies 0 to 3 and 3 newest, the file is copied to 4.bak; with 6 newest, 5
        /// is copied over 6, 4 over 5 and so on down to 0 over 1, then the file over 0.
        /// </summary>
        private void CreateBackup(string filePath)
        {
            int lastBackupNumber = 6;
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                string[] backUpFiles = Directory.GetFiles(fileInfo.DirectoryName, fileInfo.Name + "*.bak");
                if (backUpFiles.Length == 0)
                {
                    File.Copy(fileInfo.FullName, fileInfo.FullName + "0.bak");
                }
                else
                {
                    ReadOnlyCollection<FileInfo> backups = backUpFiles
                        .Aggregate(new List<FileInfo>(), (List<FileInfo> o, string a) => { o.Add(new FileInfo(a)); return o; }).AsReadOnly();
                    // The once-a-day check uses last access time, not creation time, so merely
                    // reading any backup today also suppresses a new copy.
                    if (backups.Any(a => a.LastAccessTime.Date == DateTime.Today) == true)
                    {
                        return;
                    }
                    FileInfo newest = backups.FirstOrDefault(f => f.CreationTime == backups.Max(m => m.CreationTime));
                    // Newest is the copy with the latest creation time, and its number is the
                    // single character before .bak, matching the one-digit names this method
                    // writes; for example IxsabexCounteragents.xml3.bak loses .bak and its last
                    // character parses as 3.
                    var newestNumber = int.Parse(newest.Name.Replace(newest.Extension, "").Last().ToString());
                    if (newestNumber < lastBackupNumber)
                    {
                        File.Copy(fileInfo.FullName, fileInfo.FullName + string.Format("{0}.bak", newestNumber + 1));
                    }
                    else
                    {
                        // The shift runs from high to low so each copy is passed on before its own
                        // file is overwritten; it expects each number from 0 to 5 to exist,
                        // otherwise backup is null and the exception ends in the catch below.
                        for (int i = lastBackupNumber - 1; i >= 0; i--)
                        {
                            var suffix = string.Format("{0}.bak", i);
                            FileInfo backup = backups.FirstOrDefault(f => f.Name.EndsWith(suffix));
                            File.Copy(backup.FullName, backup.FullName.Replace(suffix, string.Format("{0}.bak", i + 1)), true);
                        }
                        File.Copy(fileInfo.FullName, fileInfo.FullName + "0.bak", true);
                    }
                }
            }
            catch(Exception exc)
            {
                // Only the message is logged and nothing is rethrown, so a failed backup never
                // prevents the document from loading.
                _logger.Error(exc.Message);
            }
        }
    }
}
