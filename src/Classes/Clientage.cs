/*
 * Decides whether a company, identified by INN, holds a valid license by scanning signed license
 * files. A file counts only when all of these hold: its XML signature verifies; the signature
 * covers the document or its RegCard; it was made by a certificate with a fixed signer INN; it
 * lists the expected product; it names the same INN; and it has not reached its end date. Failures
 * are logged per file rather than thrown. IsActive reports whether at least one file passed.
 */
using DiadocSender.Special;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace DiadocSender.Classes
{
    public class Clientage
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// In-memory client table; within this class only LicenseString reads it, matching on Inn
        /// alone, so Kpp, BeginDate and EndDate play no part in that lookup.
        /// </summary>
        private static List<Client> Clients = new List<Client>()
        {
            new Client()
            {
                Name = "«ОБРАЗЕЦБАНК»",
                Inn = "7709129705",
                Kpp = "770901001",
                BeginDate = new System.DateTime(2019,7,1),
                EndDate = new System.DateTime(2021,12,31)
            },
            new Client()
            {
                Name = "Пример Один, ООО",
                Inn = "7718800461",
                Kpp = "771401001",
                BeginDate = new System.DateTime(2019,7,1),
                EndDate = new System.DateTime(2019,9,30)
            },
            new Client()
            {
                Name = "ООО \"ПРИМЕР-ДВА\"",
                Inn = "7720363280",
                Kpp = "772001001",
                BeginDate = new System.DateTime(2019,12,25),
                EndDate = new System.DateTime(2022,1,31)
            },
            new Client()
            {
                Name = "ООО \"ПРИМЕР-ТРИ\"",
                Inn = "7709893808",
                Kpp = "773401001",
                BeginDate = new System.DateTime(2019,12,25),
                EndDate = new System.DateTime(2022,1,31)
            },
            new Client()
            {
                Name = "ООО \"ПРИМЕР ЧЕТЫРЕ\"",
                Inn = "7722338842",
                Kpp = "772501001",
                BeginDate = new System.DateTime(2019,12,31),
                EndDate = new System.DateTime(2020,5,22)
            },
            new Client()
            {
                Name = "ФКП \"ПРИМЕР-ПЯТЬ\"",
                Inn = "7705010040",
                Kpp = "770501001",
                BeginDate = new System.DateTime(2019,12,31),
                EndDate = new System.DateTime(2020,7,31)
            },
            new Client()
            {
                Name = "ООО \"ПРИМЕР ШЕСТЬ\"",
                Inn = "7709354370",
                Kpp = "774301001",
                BeginDate = new System.DateTime(2020,9,1),
                EndDate = new System.DateTime(2022,12,31)
            }
        };

        /// <summary>
        /// The result comes only from VerifyLicenseXmlFile for the given INN, checked against the
        /// current clock, DateTime.Now.
        /// </summary>
        public static bool IsActive(String inn, System.DateTime now)
        {

            var ret = false;

            if (!ret)
            {
                ret = VerifyLicenseXmlFile(inn, DateTime.Now);
            }
            return ret;
        }
        //для старых лицензионных файлов - B2DConnMaori, B2DiadocSender2
        public static String LicenseString(string inn)
        {
            // The first entry with an exactly equal Inn wins; an unknown INN yields null.
            return Clients.FirstOrDefault(f => f.Inn == inn)?.Key??null;
        }
        //задача для новых лицензионный файлов
        public static bool VerifyLicenseXmlFile(string inn,DateTime now)
        {
            // Counts files that pass every check; a file that fails any check adds nothing.
            var num = 0;
            // Directory.GetFiles sits outside the per-file try, so a missing license folder throws
            // to the caller instead of being logged.
            var files = Directory.GetFiles(Constants.LicenseFolder, "LicB2DConnector_*.*");
            XNamespace licDs = "http://www.w3.org/2000/09/xmldsig#";
            foreach (var lic_file in files)
            {
                _logger.Info("Проверка лицензии в файле " + new FileInfo(lic_file).Name);
                using (FileStream fs = new FileStream(lic_file, FileMode.Open, FileAccess.Read))
                {
                    // An exception for one file is logged and only that file is skipped, so one
                    // broken file does not stop the others from being checked.
                    try
                    {
                        // Создание объекта класса XmlDocument и получение подписи файла * .xml
                        XmlDocument doc = new XmlDocument
                        {
                            PreserveWhitespace = true
                        };
                        // Whitespace must stay exactly as signed, because canonicalization hashes
                        // it and a reformatted file would fail the digest check.
                        doc.Load(fs);
                        // Создание объекта класса SignedXml подписи файла *.xml
                        var signedXml = new GostCryptography.Xml.GostSignedXml(doc);
                        // Определение элемента, содержащего подпись
                        XmlNodeList nodes = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                        // Only the first Signature element in document order is verified; any
                        // further signatures in the file are ignored.
                        XmlElement xmlDigitalSignature = (XmlElement)nodes[0];
                        signedXml.LoadXml(xmlDigitalSignature);
                        // Проверка установленной подписи
                        if (!signedXml.CheckSignature())
                        {
                            throw new Exception("Ошибка проверки подписи файла с лицензией");
                        }
                        // Подпись должна покрывать данные лицензии
                        if (!ReferencesLicenseData(doc, xmlDigitalSignature))
                        {
                            throw new Exception("Подпись файла с лицензией не охватывает данные лицензии");
                        }

                        var content = XDocument.Load(lic_file);
                        // This is the product entry with code B2DiadocSender2Maori. A file without
                        // it is skipped by continue, with no error log and no count.
                        var productCard = content.Root.Element("RegCard")
                            ?.Elements("Product")
                            .FirstOrDefault(f => f.Element("ProductCode")?.Value == "B2DiadocSender2Maori");

                        if (productCard == null)
                        {
                            continue;
                        }
                        //проверим сначала сертификат подписанта
                        var signerCertificate = new X509Certificate2(Convert.FromBase64String(content.Descendants(licDs + "X509Certificate").FirstOrDefault()?.Value));
                        var innSertificate = CertificateHelper.GetSertificateSubjectInn(signerCertificate);

                        // Only a certificate whose subject INN equals this fixed value is accepted
                        // as the license issuer.
                        if (innSertificate != "7725088527")
                        {
                            throw new Exception($"Неверный ИНН подписанта {innSertificate}");
                        }
                        // Binds the signature to that exact certificate, so the INN test above and
                        // the signature refer to the same key; verifySignatureOnly true skips
                        // chain and validity checks of the certificate.
                        if (!signedXml.CheckSignature(signerCertificate, true))
                        {
                            throw new Exception("Ошибка проверки подписи файла с лицензией");
                        }
                        //проверим ИНН в лицензии
                        var innLic = content.Root.Element("RegCard")
                            ?.Element("Company")
                            ?.Element("RegData")
                            ?.Element("INN")?.Value;
                        // Exact string match against the caller's INN, so a license issued to
                        // another company is rejected even when otherwise valid.
                        if (innLic != inn)
                        {
                            throw new Exception($"ИНН из сертификата {innLic} не совпадает с ИНН в лицензии {inn}");
                        }
                        //Срок действия
                        var endDateString = productCard.Element("To")?.Value;

                        // A To value without a time parses to midnight at the start of that day,
                        // so the license is already rejected throughout its last listed day.
                        // Parsing follows the current culture, and an unparseable value throws and
                        // is logged.
                        if (endDateString == null || now >= Convert.ToDateTime(endDateString))
                        {
                            throw new Exception($"Истек срок пользования лицензии. Дата окончания действия лицензии {endDateString ?? "отсутствует"}.");
                        }

                        num += 1;
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                    finally
                    {
                        fs.Dispose();
                    }
                }
            }
            // Several valid files are only logged as an error; the method still returns true.
            if (num>1)
            {
                _logger.Error("Найдено более одного валидного лицензионного файла");
            }
            return num>=1;
        }

        public static void Verify()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(@"C:\Users\user\Documents\DiadocSender\License\Lic_SyreRio-0_signed.xml");
            VerifyXmlDocumentSignature(doc);
        }

        /// <summary>
        /// Returns true as soon as one SignedInfo Reference covers the whole document, through an
        /// empty URI or #xpointer(/), or points by id to exactly the root element or the RegCard.
        /// Otherwise it returns false, including when there are no references.
        /// </summary>
        private static bool ReferencesLicenseData(XmlDocument doc, XmlElement signature)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            // RegCard must be a direct child of the root with no namespace; a nested or namespaced
            // one leaves this null, so only the root can match by id.
            var regCard = doc.DocumentElement?.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(e => e.LocalName == "RegCard" && e.NamespaceURI == "");
            foreach (XmlElement reference in signature.SelectNodes("ds:SignedInfo/ds:Reference", ns))
            {
                if (!reference.HasAttribute("URI"))
                {
                    continue;
                }
                var uri = reference.GetAttribute("URI");
                if (uri == "" || uri == "#xpointer(/)")
                {
                    return true;
                }
                if (!uri.StartsWith("#"))
                {
                    continue;
                }
                var id = uri.Substring(1);
                // Ids are matched on the Id, ID or id attributes of every element; requiring
                // exactly one match rejects an id shared by several elements, where the signed
                // element may not be the one read.
                var targets = doc.GetElementsByTagName("*").OfType<XmlElement>()
                    .Where(e => e.GetAttribute("Id") == id || e.GetAttribute("ID") == id || e.GetAttribute("id") == id)
                    .ToList();
                if (targets.Count == 1 && (targets[0] == doc.DocumentElement || (regCard != null && targets[0] == regCard)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs only the first-pass check on the first Signature element, without the coverage,
        /// signer INN or certificate checks used for license files.
        /// </summary>
        private static bool VerifyXmlDocumentSignature(XmlDocument signedXmlDocument)
        {
            // Создание объекта класса SignedXml подписи файла *.xml
            var signedXml = new GostCryptography.Xml.GostSignedXml(signedXmlDocument);
            // Определение элемента, содержащего подпись
            XmlNodeList nodes = signedXmlDocument.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            XmlElement xmlDigitalSignature = (XmlElement)nodes[0];
            signedXml.LoadXml(xmlDigitalSignature);
            // Проверка установленной подписи
            return signedXml.CheckSignature();
        }
    }
}
