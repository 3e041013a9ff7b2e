/*
 * Loads an XML list of exchange parties and turns one entry into an IxsabexClient carrying names,
 * tax codes, address, bank details and, for counterparties, contract data. The constructor runs
 * Initial, which loads the file into ClientXDoc; GetIxsabexClient then only reads that document
 * and never reloads it. A load failure leaves the document null, and a warning dialog appears only
 * when not in automatic mode.
 */
using DiadocSender.Forms.ConvertForms;
using DiadocSender.Special;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public class IxsabexDictionary
    {
        private readonly bool isAutomatic;

        public XDocument ClientXDoc { get; set; }

        public IxsabexDictionary(bool isAutomatic)
        {
            this.isAutomatic = isAutomatic;
            // Initial reads isAutomatic, so the field has to be assigned before this call.
            this.Initial();
        }

        private void Initial()
        {
            // An empty or missing ServicePath setting falls back to Constants.DefaultFolderPath;
            // the file name is fixed.
            var xmlPath = Path.Combine(string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath")) ? Constants.DefaultFolderPath : LocalSettings.GetValue("ServicePath"), "IxsabexCounteragents.xml");
            try
            {
                ClientXDoc = XDocument.Load(xmlPath);
            }
            catch (Exception e)
            {
                // In automatic mode the failure is silent, so the null document is the only sign
                // of it.
                if (!isAutomatic)
                {
                    MessageBox.Show(e.Message + "\nНе найден файл с информацией об участниках обмена.\n" +
                                    "Выберите в настройках программы папку и поместите в нее необходимый файл.", "Конвертация УПД", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // A failed load leaves ClientXDoc null, and GetIxsabexClient then dereferences it
                // without a check, so callers must test ClientXDoc before asking for a party.
                ClientXDoc = null;
            }
        }

        /// <summary>
        /// Returns null when no Client element matches the party.
        /// </summary>
        public IxsabexClient GetIxsabexClient(string party)
        {
            IxsabexClient result = null;

            var xdoc = this.ClientXDoc;
            // The literal "Ixsabex" selects the root element's own attributes; the root has no
            // contract data, so those fields stay null for it.
            if (party == "Ixsabex")
            {
                result = new IxsabexClient
                {
                    Name = xdoc.Root.Attribute("Name")?.Value,
                    Inn = xdoc.Root.Attribute("Inn")?.Value,
                    Kpp = xdoc.Root.Attribute("Kpp")?.Value,
                    Address = xdoc.Root.Attribute("Address")?.Value,
                    
                    Bank = new BankValues
                    {
                        Account = xdoc.Root.Element("Bank")?.Attribute("Account")?.Value,
                        BankName = xdoc.Root.Element("Bank")?.Attribute("BankName")?.Value,
                        Bic = xdoc.Root.Element("Bank")?.Attribute("Bic")?.Value,
                        CorAccount = xdoc.Root.Element("Bank")?.Attribute("CorAccount")?.Value
                    }
                };
            }
            else
            {
                // Value joins all text inside the element, so `<Client> Shop </Client>` matches
                // "Shop" but not " Shop", because only the element side is trimmed. The match is
                // case-sensitive, Client elements at any depth count, and the first one in
                // document order wins.
                var element = xdoc.Root.Descendants("Client").FirstOrDefault(f => f.Value.Trim() == party);

                if (element != null)
                {
                    // Bank is always created, even when the element has no Bank child; its fields
                    // are then null.
                    result = new IxsabexClient
                    {
                        Name = element.Attribute("Name")?.Value,
                        Inn = element.Attribute("Inn")?.Value,
                        Kpp = element.Attribute("Kpp")?.Value,
                        Address = element.Attribute("Address")?.Value,

                        ContractNumber = element.Element("Contract")?.Attribute("Number")?.Value,
                        ContractDate = element.Element("Contract")?.Attribute("Date")?.Value,
                        ContractAdditional = element.Element("Contract")?.Attribute("ДопСвОсн")?.Value,

                        Bank = new BankValues
                        {
                            Account = element.Element("Bank")?.Attribute("Account")?.Value,
                            BankName = element.Element("Bank")?.Attribute("BankName")?.Value,
                            Bic = element.Element("Bank")?.Attribute("Bic")?.Value,
                            CorAccount = element.Element("Bank")?.Attribute("CorAccount")?.Value
                        }
                    };
                }
            }

            return result;
        }
    }
}
