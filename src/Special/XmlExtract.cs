/*
 * Pulls identifying fields out of electronic-document XML into a ReturnValue. GetXmlAttribute
 * loads a path, byte array or MemoryStream into an XDocument and passes it to ParseXDoc. ParseXDoc
 * reads the КНД code, picks a layout by it, and reads number, dates, correction data and the
 * seller and buyer parties from fixed element paths; a load failure or an unknown code gives null.
 * ExistsKnd separately tests whether a file has any КНД attribute below its root. XmlSetting holds
 * the path of settings.xml in the program folder and a list of PairClass entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

namespace DiadocSender.Special
{
    /// <summary>
    /// All members are static and the class keeps no state between calls.
    /// </summary>
    public class XmlExtract
    {
        /// <summary>
        /// Извлечение атрибутов из XML
        /// </summary>
        public static ReturnValue GetXmlAttribute(object xml)
        {
            try
            {
                XDocument xDoc = null;
                // A string goes to XDocument.Load as a file path or URI, not as XML text.
                if (xml is string)
                {
                    xDoc = XDocument.Load((string)xml);
                }
                else if (xml is byte[])
                {
                    xDoc = XDocument.Load(new MemoryStream(xml as byte[]));
                }
                else if (xml is MemoryStream)
                {
                    // The stream is read from its current position.
                    xDoc = XDocument.Load(xml as MemoryStream);
                }
                // Any other argument type, or null, leaves xDoc null; ParseXDoc then throws and
                // the catch below turns that into null.
                return ParseXDoc(xDoc);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Chooses a layout by the КНД code and fills a new ReturnValue; a missing or unlisted code
        /// returns null.
        /// </summary>
        private static ReturnValue ParseXDoc(XDocument xDoc)
        {
            ReturnValue returnValue = null;
            // The code is read from the first Документ element anywhere in the tree, or failing
            // that from an ИнфПок child of the root.
            var knd = xDoc.Descendants("Документ").FirstOrDefault()?.Attribute("КНД")?.Value ??
                xDoc.Root.Element("ИнфПок")?.Attribute("КНД")?.Value;
            switch (knd)
            {
                // Both codes map to XmlDocType.Upd and share one layout, with the invoice data
                // under Документ/СвСчФакт taken as direct children of the root.
                case "1115131":
                case "1115125":
                    // A field read through a ?. chain is null whenever any element or attribute on
                    // its path is missing.
                    returnValue = new ReturnValue()
                    {
                        DocType = XmlDocType.Upd,
                        DocNum = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Attribute("НомерСчФ")?.Value,
                        DocDate = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Attribute("ДатаСчФ")?.Value,
                        DocName = xDoc.Root.Element("Документ")?.Attribute("ПоФактХЖ")?.Value,
                        CorrDocNum = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("ИспрСчФ")?.Attribute("НомИспрСчФ")?.Value,
                        CorrDocDate = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("ИспрСчФ")?.Attribute("ДатаИспрСчФ")?.Value,
                        IdEdo = xDoc.Root.Element("СвУчДокОбор")?.Element("СвОЭДОтпр")?.Attribute("ИдЭДО")?.Value,
                        Function = xDoc.Root.Element("Документ")?.Attribute("Функция")?.Value
                    };

                    // For the seller party, СвЮЛУч is taken when present, otherwise СвИП; the INN
                    // comes from ИННЮЛ, or else from ИННФЛ.
                    var org = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("СвПрод")?.Element("ИдСв")?.Element("СвЮЛУч") ??
                        xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("СвПрод")?.Element("ИдСв")?.Element("СвИП");

                    returnValue.OrgInn = org?.Attribute("ИННЮЛ")?.Value ?? org?.Attribute("ИННФЛ")?.Value;
                    returnValue.OrgKpp = org?.Attribute("КПП")?.Value;
                    // When НаимОрг is absent, the name is the Фамилия, Имя and Отчество attributes
                    // joined by single spaces; with no party at all each part is null and the
                    // result is two spaces.
                    returnValue.OrgName = org?.Attribute("НаимОрг")?.Value ??
                        org?.Element("ФИО")?.Attribute("Фамилия")?.Value + " " +
                        org?.Element("ФИО")?.Attribute("Имя")?.Value + " " +
                        org?.Element("ФИО")?.Attribute("Отчество")?.Value;

                    // The buyer party is found the same way under СвПокуп.
                    var counter = xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("СвПокуп")?.Element("ИдСв")?.Element("СвЮЛУч") ??
                        xDoc.Root.Element("Документ")?.Element("СвСчФакт")?.Element("СвПокуп")?.Element("ИдСв")?.Element("СвИП");

                    returnValue.CounterInn = counter?.Attribute("ИННЮЛ")?.Value ?? counter?.Attribute("ИННФЛ")?.Value;
                    returnValue.CounterKpp = counter?.Attribute("КПП")?.Value;
                    returnValue.CounterName = counter?.Attribute("НаимОрг")?.Value ??
                        counter?.Element("ФИО")?.Attribute("Фамилия")?.Value + " " +
                        counter?.Element("ФИО")?.Attribute("Имя")?.Value + " " +
                        counter?.Element("ФИО")?.Attribute("Отчество")?.Value;

                    // The title joins the number and date as they stand; DocNum "15" with no date
                    // gives "УПД № 15 от ".
                    returnValue.Title = "УПД № " + returnValue.DocNum + " от " + returnValue.DocDate;
                    // A non-empty correction number marks the document as a revision and picks the
                    // second type name.
                    returnValue.TypeNamedId = String.IsNullOrEmpty(returnValue.CorrDocNum) ? "UniversalTransferDocument" : "UniversalTransferDocumentRevision";
                    break;
                // These two codes map to XmlDocType.Ukd, read from Документ/СвКСчФ, with the
                // correction attributes named after that element.
                case "1115133":
                case "1115127":
                    returnValue = new ReturnValue()
                    {
                        DocType = XmlDocType.Ukd,
                        DocNum = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Attribute("НомерКСчФ")?.Value,
                        DocDate = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Attribute("ДатаКСчФ")?.Value,
                        DocName = xDoc.Root.Element("Документ")?.Attribute("ПоФактХЖ")?.Value,
                        CorrDocNum = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("ИспрКСчФ")?.Attribute("НомИспрКСчФ")?.Value,
                        CorrDocDate = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("ИспрКСчФ")?.Attribute("ДатаИспрКСчФ")?.Value,
                        IdEdo = xDoc.Root.Element("СвУчДокОбор")?.Element("СвОЭДОтпр")?.Attribute("ИдЭДО")?.Value,
                        Function = xDoc.Root.Element("Документ")?.Attribute("Функция")?.Value
                    };

                    // Seller and buyer are located as in the Upd branch, but under СвКСчФ.
                    var correctionOrg = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("СвПрод")?.Element("ИдСв")?.Element("СвЮЛУч") ??
                        xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("СвПрод")?.Element("ИдСв")?.Element("СвИП");

                    returnValue.OrgInn = correctionOrg?.Attribute("ИННЮЛ")?.Value ?? correctionOrg?.Attribute("ИННФЛ")?.Value;
                    returnValue.OrgKpp = correctionOrg?.Attribute("КПП")?.Value;
                    // Unlike the Upd branch, only the Фамилия attribute is used when НаимОрг is
                    // missing.
                    returnValue.OrgName = correctionOrg?.Attribute("НаимОрг")?.Value ??
                        correctionOrg?.Element("ФИО")?.Attribute("Фамилия")?.Value;

                    var correctionCounter = xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("СвПокуп")?.Element("ИдСв")?.Element("СвЮЛУч") ??
                        xDoc.Root.Element("Документ")?.Element("СвКСчФ")?.Element("СвПокуп")?.Element("ИдСв")?.Element("СвИП");

                    returnValue.CounterInn = correctionCounter?.Attribute("ИННЮЛ")?.Value ?? correctionCounter?.Attribute("ИННФЛ")?.Value;
                    returnValue.CounterKpp = correctionCounter?.Attribute("КПП")?.Value;
                    returnValue.CounterName = correctionCounter?.Attribute("НаимОрг")?.Value ??
                        correctionCounter?.Element("ФИО")?.Attribute("Фамилия")?.Value;

                    returnValue.Title = "УКД № " + returnValue.DocNum + " от " + returnValue.DocDate;
                    // Same rule as the Upd branch: any correction number picks the revision type
                    // name.
                    returnValue.TypeNamedId = String.IsNullOrEmpty(returnValue.CorrDocNum) ? "UniversalCorrectionDocument" : "UniversalCorrectionDocumentRevision";
                    break;
                // The two codes below set only DocType and IdFileProd, read from the ИдФайлИнфПр
                // attribute of the root's ИнфПок; every string field stays null.
                case "1115132":
                    returnValue = new ReturnValue()
                    {
                        DocType = XmlDocType.UpdTitPok,
                        IdFileProd = xDoc.Root.Element("ИнфПок")?.Attribute("ИдФайлИнфПр")?.Value
                    };
                    break;
                case "1115134":
                    returnValue = new ReturnValue()
                    {
                        DocType = XmlDocType.UkdTitPok,
                        IdFileProd = xDoc.Root.Element("ИнфПок")?.Attribute("ИдФайлИнфПр")?.Value
                    };
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        public static ReturnValue GetServiceXmlAttribute(object xml)
        {
            try
            {
                XDocument xDoc = null;
                if (xml is string)
                {
                    xDoc = XDocument.Load((string)xml);
                }
                else if (xml is byte[])
                {
                    xDoc = XDocument.Load(new MemoryStream(xml as byte[]));
                }
                else if (xml is MemoryStream)
                {
                    xDoc = XDocument.Load(xml as MemoryStream);
                }
                return ParseServiceXDoc(xDoc);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        private static ReturnValue ParseServiceXDoc(XDocument xDoc)
        {
            var knd = xDoc.Descendants("Документ").FirstOrDefault()?.Attribute("КНД")?.Value ??
                xDoc.Root.Element("ИнфПок")?.Attribute("КНД")?.Value;

            if (knd == null) return null;

            return null;
        }

        /// <summary>
        /// Проверка наличия атрибута в Xml
        /// </summary>
        public static bool ExistsKnd(string file)
        {
            try
            {
                // Returns true when any element below the root carries a КНД attribute; the root
                // itself is not searched. A missing attribute throws inside the try, so the same
                // catch that handles load errors returns false.
                XDocument xmlFileToSearch = XDocument.Load(file);
                var elements = from element in xmlFileToSearch.Root.Descendants()
                            where element.Attribute("КНД") != null
                            select element;

                if (elements.ToList().Count > 0)
                    return true;
                else
                    throw new Exception("Нет тут никакого атрибута КНД");
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Holds the fields ParseXDoc extracts; which ones are set depends on the branch taken, and a
    /// value missing from the XML stays null.
    /// </summary>
    public class ReturnValue
    {
        public XmlDocType DocType { get; set; }
        public string DocNum { get; set; }
        public string DocDate { get; set; }
        public string CorrDocNum { get; set; }
        public string CorrDocDate { get; set; }
        public string DocName { get; set; }
        public string OrgInn { get; set; }
        public string OrgKpp { get; set; }
        public string OrgName { get; set; }
        public string CounterInn { get; set; }
        public string CounterKpp { get; set; }
        public string CounterName { get; set; }
        public string IdEdo { get; set; }
        public string IdFile { get; set; }
        public string IdFileProd { get; set; }
        public string Direction { get; set; }
        public string Function { get; set; }
        public string Version { get; set; }
        public string TypeNamedId { get; set; }
        public string Title { get; set; }
    }

    public class XmlSetting
    {
        /// <summary>
        /// The settings file inside the program folder.
        /// </summary>
        public static string XMLFileName = Path.Combine(Application.StartupPath, "settings.xml");
        /// <summary>
        /// Each pair ties a dirPath to a boxId.
        /// </summary>
        public List<PairClass> Pairs;
        private static void WriteXml() { }
        private static void ReadXml() { }
        public class PairClass
        {
            public string dirPath;
            public string boxId;
        }
    }
}
