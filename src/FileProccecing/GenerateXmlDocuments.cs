/*
 * Builds e-invoice XML documents (КНД 1115131, form version 5.01) with LINQ to XML, Make820Upd
 * from an UpdStruct and CreateUpd from a SchFactStruct. Both follow the same path: a file id made
 * from seller and buyer INN/KPP, the current date and a new GUID, then the participant block, the
 * invoice header with seller and buyer, one СведТов row per good, a totals row and a signer block.
 * Buyer identification branches on INN length: 10 characters gives a legal-entity record and 12 an
 * entrepreneur record whose name is split from free text. Both methods swallow any exception and
 * return null. CreateUpd also swaps the thread's current culture and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DiadocSender.Classes;
using DiadocSender.FileProccecing.ConversionFormat;
using DateTime = System.DateTime;

namespace DiadocSender.FileProccecing
{
    public class GenerateXmlDocuments
    {
        /// <summary>
        /// Maps an UpdStruct to a СЧФДОП document whose seller block carries a bank account and
        /// which can include a consignee and a contract basis; the operator block and the default
        /// signer use fixed values, not data from upd.
        /// </summary>
        public XDocument Make820Upd(UpdStruct upd)
        {
            // Any failure inside, such as a null ClientInn or BranchKpp reaching .Length or a null
            // value passed to an XAttribute, is swallowed and becomes a null result, so a null
            // return does not tell bad input apart from a null upd.
            try {
                if (upd == null) return null;

                var xDoc = new XDocument();
                // The declaration names windows-1251 and passes an empty standalone value.
                xDoc.Declaration = new XDeclaration("1.0", "windows-1251", String.Empty);

                string idOtpr = string.Format("{0}-{1}", upd.Inn, upd.Kpp);
                string idPol = string.Format("{0}-{1}", upd.ClientInn, upd.BranchKpp);
                // Sender and receiver ids join INN and KPP with a hyphen, so INN 1234567890 and
                // KPP 123456789 give "1234567890-123456789"; the file id then appends today's date
                // as yyyyMMdd and a new GUID, so each call yields a distinct ИдФайл.
                string idFile = string.Format("ON_NSCHFDOPPR_{0}_{1}_{2}_{3}", idOtpr, idPol, DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString());

                var xFile = new XElement("Файл");
                xFile.Add(new XAttribute("ИдФайл", idFile));
                xFile.Add(new XAttribute("ВерсФорм", "5.01"));
                xFile.Add(new XAttribute("ВерсПрог", "Диадок 1.0"));

                // The operator block is fixed text and does not depend on upd.
                var xSvUchDoc = new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", idOtpr),
                                                            new XAttribute("ИдПол", idPol),
                                                                    new XElement("СвОЭДОтпр", 
                                                                                 new XAttribute("ИННЮЛ", "6663003127"), 
                                                                                 new XAttribute("ИдЭДО", "2BM"),
                                                                                 new XAttribute("НаимОрг", "\"АО \"ПФ \"СКБ Контур\"")));
                xFile.Add(xSvUchDoc);

                // ДатаИнфПр and ВремИнфПр come from the local clock at build time, in dd.MM.yyyy
                // and HH.mm.ss form, not from the invoice date; the economic subject is the
                // seller's name, INN and KPP joined with commas.
                var xDoca = new XElement("Документ", new XAttribute("КНД", "1115131"),
                                                    new XAttribute("Функция", "СЧФДОП"),
                                                    new XAttribute("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")),
                                                    new XAttribute("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")),
                                                    new XAttribute("НаимЭконСубСост", String.Format("{0}, {1}, {2}", upd.CompName, upd.Inn, upd.Kpp)));
                // НомерСчФ and ДатаСчФ are copied as given, so Datedoc must already be in the text
                // form the document expects.
                var xSchFact = new XElement("СвСчФакт", new XAttribute("НомерСчФ", upd.Ndoc),
                                                        new XAttribute("ДатаСчФ", upd.Datedoc),
                                                        new XAttribute("КодОКВ", "643"));

                // Seller details come entirely from upd, including the legal address and the
                // settlement account under БанкРекв.
                var xSvProd = new XElement("СвПрод", new XElement("ИдСв", new XElement("СвЮЛУч", new XAttribute("НаимОрг", upd.CompName),
                                                                                               new XAttribute("ИННЮЛ", upd.Inn),
                                                                                               new XAttribute("КПП", upd.Kpp))),
                                                     new XElement("Адрес", new XElement("АдрИнф", new XAttribute("АдрТекст", upd.Addrj),
                                                                                                  new XAttribute("КодСтр", "643"))),
                                                     new XElement("БанкРекв", new XAttribute("НомерСчета", upd.Rs)));
                xSchFact.Add(xSvProd);

                // Both buyer variants are created, but only the one matching the INN length is
                // attached to СвПокуп below.
                var xSvUlBuyer = new XElement("СвЮЛУч");
                var xSvIpBuyer = new XElement("СвИП");

                // A 10-character INN is treated as a legal entity and gets name, INN and KPP; a
                // 12-character INN is treated as an entrepreneur.
                if (upd.ClientInn.Length == 10)
                {
                    xSvUlBuyer.Add(new XAttribute("НаимОрг", upd.ClName),
                                   new XAttribute("ИННЮЛ", upd.ClientInn),
                                   new XAttribute("КПП", upd.ClientKpp));
                }
                else if (upd.ClientInn.Length == 12)
                {
                    // The name is split on commas, dots, semicolons and spaces, and tokens of one
                    // character or equal to "ИП" after upper-casing are dropped. "ИП Фамилия Имя
                    // Отчество" leaves three words; "Фамилия И. О." loses its initials and leaves
                    // only the surname.
                    var fioList = upd.ClName.Split(',', '.', ';', ' ').Where(w => w.Length > 1 && w.ToUpper() != "ИП".ToUpper()).ToList();
                    xSvIpBuyer.Add(new XAttribute("ИННФЛ", upd.ClientInn));

                    if (fioList.Count > 0)
                    {
                        var xFio = new XElement("ФИО");
                        // Words map by position to surname, first name and patronymic; a fourth or
                        // later word is ignored.
                        for (int i = 0; i < fioList.Count; i++)
                        {
                            if (i == 0)
                                xFio.Add(new XAttribute("Фамилия", fioList[i]));
                            else if (i == 1)
                                xFio.Add(new XAttribute("Имя", fioList[i]));
                            else if (i == 2)
                                xFio.Add(new XAttribute("Отчество", fioList[i]));
                        }

                        xSvIpBuyer.Add(xFio);
                    }
                }

                // A consignee block is added only when BranchKpp has exactly nine characters; it
                // reuses the buyer's name and INN but pairs them with the branch KPP and branch
                // address.
                if (upd.BranchKpp.Length == 9)
                {
                    var xGP = new XElement("ГрузПолуч", new XElement("ИдСв", new XElement("СвЮЛУч", new XAttribute("НаимОрг", upd.ClName),
                                                                                                    new XAttribute("ИННЮЛ", upd.ClientInn),
                                                                                                    new XAttribute("КПП", upd.BranchKpp))),
                                                        new XElement("Адрес", new XElement("АдрИнф", new XAttribute("АдрТекст", upd.BranchAddress),
                                                                                                     new XAttribute("КодСтр", "643"))));
                    xSchFact.Add(xGP);
                }
                // For an INN of any length other than 10 or 12 the conditional yields null, which
                // LINQ to XML ignores as content, leaving ИдСв empty.
                var xSvPokup = new XElement("СвПокуп", new XElement("ИдСв", upd.ClientInn.Length == 10 ? xSvUlBuyer : (upd.ClientInn.Length == 12 ? xSvIpBuyer : null)),
                                                       new XElement("Адрес", new XElement("АдрИнф", new XAttribute("АдрТекст", upd.ClAddrj),
                                                                                                    new XAttribute("КодСтр", "643"))));

                xSchFact.Add(xSvPokup);
                xDoca.Add(xSchFact);

                var xTableSchFact = new XElement("ТаблСчФакт");

                // Each good becomes one СведТов row, numbered from 1 by its position in Goodies.
                foreach (UpdGood good in upd.Goodies)
                {
                    // A country name missing from CountryCode gives a default pair whose Value is
                    // null; if that good also has a Gtd, the XAttribute constructor throws on the
                    // null value and the whole method returns null.
                    var codeCountry = CountryCode.FirstOrDefault(f => f.Key == good.CodeCntr).Value;

                    // Numbers use the invariant culture: quantity with F0 rounds to a whole number
                    // (2.6 becomes "3"), money with F keeps two decimals (1500 becomes "1500.00"),
                    // and the tax rate gets a percent sign (20 becomes "20%"). The customs element
                    // appears only when Gtd is non-empty; otherwise the null is ignored.
                    var xGood = new XElement("СведТов", 
                                                             new XAttribute("НомСтр", (upd.Goodies.IndexOf(good) + 1).ToString()),
                                                             new XAttribute("НаимТов", good.Name),
                                                             new XAttribute("КолТов", good.Quantity.ToString("F0", CultureInfo.InvariantCulture)),
                                                             new XAttribute("ЦенаТов", good.NetPrice.ToString("F", CultureInfo.InvariantCulture)),
                                                             new XAttribute("СтТовБезНДС", good.NetValue.ToString("F", CultureInfo.InvariantCulture)),
                                                             new XAttribute("НалСт", good.Nds + "%"),
                                                             new XAttribute("СтТовУчНал", good.GrossValue.ToString("F", CultureInfo.InvariantCulture)),
                                                             new XElement("Акциз", new XElement("БезАкциз", @"без акциза")),
                                                             new XElement("СумНал", new XElement("СумНал", good.NdsValue.ToString("F", CultureInfo.InvariantCulture))),
                                                             !string.IsNullOrEmpty(good.Gtd) && !string.IsNullOrEmpty(good.Gtd) ? new XElement("СвТД", new XAttribute("КодПроисх", codeCountry), new XAttribute("НомерТД", good.Gtd)) : null,
                                                             new XElement("ДопСведТов", new XAttribute("КодТов", good.CodeArt)));
                    xTableSchFact.Add(xGood);
                }
                // Totals are taken from the sums already held in upd, not recomputed from the rows
                // above, so they match the rows only if the caller keeps them consistent.
                var xVsego = new XElement("ВсегоОпл", new XAttribute("СтТовБезНДСВсего", upd.SumNetValue.ToString("F", CultureInfo.InvariantCulture)),
                                                      new XAttribute("СтТовУчНалВсего", upd.SumGrossValue.ToString("F", CultureInfo.InvariantCulture)),
                                                      new XElement("СумНалВсего", new XElement("СумНал", upd.SumNds.ToString("F", CultureInfo.InvariantCulture))));
                xTableSchFact.Add(xVsego);
                xDoca.Add(xTableSchFact);

                // The transfer basis appears when either the contract number or the contract date
                // is set, and НомОсн and ДатаОсн are each written only when their own value is
                // non-empty.
                if (!string.IsNullOrEmpty(upd.DogNum) || !string.IsNullOrEmpty(upd.DogStamp))
                {
                    var xSvProdPer = new XElement("СвПродПер", new XElement("СвПер", new XAttribute("СодОпер", "Товары переданы"),
                                                                              new XElement("ОснПер", new XAttribute("НаимОсн", "Договор"),
                                                                                                     string.IsNullOrEmpty(upd.DogNum) ? null : new XAttribute("НомОсн", upd.DogNum),
                                                                                                     string.IsNullOrEmpty(upd.DogStamp) ? null : new XAttribute("ДатаОсн", upd.DogStamp))));
                    xDoca.Add(xSvProdPer);
                }

                XElement signerRecord = null;

                // Default signer with fixed status, authority, organization and person; none of it
                // comes from upd.
                var xPodp = new XElement("Подписант", new XAttribute("Статус", "2"),
                                                      new XAttribute("ОблПолн", "1"),
                                                      new XAttribute("ОснПолн", "Должностные обязанности"),
                                                      new XElement("ЮЛ", new XAttribute("ИННЮЛ", "6663003127"),
                                                                                          new XAttribute("Должн", "Директор"),
                                                                                          new XAttribute("НаимОрг", "ООО \"Организация\""),
                                                                                          new XElement("ФИО", new XAttribute("Фамилия", "Иванов"),
                                                                                                              new XAttribute("Имя", "Иван"),
                                                                                                              new XAttribute("Отчество", "Иванович"))));

                // A non-null signerRecord takes the place of the default signer built above.
                if (signerRecord != null)
                {
                    xDoca.Add(signerRecord);
                }
                else
                {
                    xDoca.Add(xPodp);
                }

                xFile.Add(xDoca);
                xDoc.AddFirst(xFile);

                return xDoc;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Maps country names, compared exactly against each good's CodeCntr, to the numeric codes
        /// written as КодПроисх; only these five names resolve.
        /// </summary>
        private Dictionary<string, string> CountryCode = new Dictionary<string, string>
        {
            {"Франция", "250"},
            {"Китай", "156"},
            {"Италия", "380"},
            {"Испания", "724"},
            {"Швейцария", "756"}
        };

        /// <summary>
        /// Maps a SchFactStruct to an СЧФ document with no bank details, consignee or contract
        /// basis, an optional unit-of-measure attribute per row, and a signer built from the seller
        /// and the Chief name.
        /// </summary>
        public XDocument CreateUpd(SchFactStruct scfStruct)
        {
            // The original culture is saved before the swap so finally can restore it on every
            // exit path.
            var defaultCulture = CultureInfo.CurrentCulture;
            try
            {               
                // The thread's current culture becomes a copy of itself with "." as the decimal
                // separator, so culture-dependent conversions inside the try, such as number
                // formatting and Convert.ToDateTime, see that separator while the rest of the
                // culture stays the same.
                CultureInfo.CurrentCulture = new CultureInfo(defaultCulture.Name) { NumberFormat = { NumberDecimalSeparator = "." } };

                var xDoc = new XDocument();
                xDoc.Declaration = new XDeclaration("1.0", "windows-1251", String.Empty);

                string idOtpr, idPol;
                // Ids here join INN and KPP with an underscore, unlike the hyphen in Make820Upd.
                SetIdsOrgs(scfStruct, out idOtpr, out idPol);

                string idFile = string.Format("ON_NSCHFDOPPR_{0}_{1}_{2}_{3}", idOtpr, idPol,
                                              DateTime.Now.ToString("yyyyMMdd"),
                                              Guid.NewGuid().ToString());

                var xFile = new XElement("Файл");
                xFile.Add(new XAttribute("ИдФайл", idFile));
                xFile.Add(new XAttribute("ВерсФорм", "5.01"));
                xFile.Add(new XAttribute("ВерсПрог", "Диадок 1.0"));
                // The participant attributes take the literal "xxxx"; idOtpr and idPol appear only
                // inside ИдФайл.
                var xSvUchDoc = new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", "xxxx"),
                                                            new XAttribute("ИдПол", "xxxx"),
                                                            new XElement("СвОЭДОтпр", new XAttribute("ИННЮЛ", "6663003127"),
                                                                                      new XAttribute("ИдЭДО", "2BM"),
                                                                                      new XAttribute("НаимОрг", "\"АО \"ПФ \"СКБ Контур\"")));
                xFile.Add(xSvUchDoc);

                var xDoca = new XElement("Документ", new XAttribute("КНД", "1115131"),
                                                    new XAttribute("Функция", "СЧФ"),
                                                    new XAttribute("ДатаИнфПр", DateTime.Now.ToString("dd.MM.yyyy")),
                                                    new XAttribute("ВремИнфПр", DateTime.Now.ToString("HH.mm.ss")),
                                                    new XAttribute("НаимЭконСубСост", String.Format("{0}, {1}, {2}", scfStruct.SellerName, scfStruct.SellerInn, scfStruct.SellerKpp)));
                var xSchFact = new XElement("СвСчФакт", new XAttribute("НомерСчФ", scfStruct.SfactNum),
                                                        new XAttribute("ДатаСчФ", Convert.ToDateTime(scfStruct.SfactDate).ToString("dd.MM.yyyy")),
                                                        new XAttribute("КодОКВ", "643"));

                var xSvProd = new XElement("СвПрод", new XElement("ИдСв", new XElement("СвЮЛУч", new XAttribute("НаимОрг", scfStruct.SellerName),
                                                                                               new XAttribute("ИННЮЛ", scfStruct.SellerInn),
                                                                                               new XAttribute("КПП", scfStruct.SellerKpp))),
                                                     new XElement("Адрес", new XElement("АдрИнф", new XAttribute("АдрТекст", scfStruct.SellerAddress),
                                                                                                  new XAttribute("КодСтр", "643"))));
                xSchFact.Add(xSvProd);

                var xSvUlBuyer = new XElement("СвЮЛУч");
                var xSvIpBuyer = new XElement("СвИП");

                // Same INN-length rule as in Make820Upd: 10 characters gives a legal-entity record
                // with KPP, 12 an entrepreneur record whose name is split into surname, first name
                // and patronymic.
                if (scfStruct.ByerInn.Length == 10)
                {
                    xSvUlBuyer.Add(new XAttribute("НаимОрг", scfStruct.ByerName),
                                    new XAttribute("ИННЮЛ", scfStruct.ByerInn),
                                    new XAttribute("КПП", scfStruct.ByerKpp));
                }
                else if (scfStruct.ByerInn.Length == 12)
                {
                    var fioList = scfStruct.ByerName.Split(',', '.', ';', ' ').Where(w => w.Length > 1 && w.ToUpper() != "ИП".ToUpper()).ToList();
                    xSvIpBuyer.Add(new XAttribute("ИННФЛ", scfStruct.ByerInn));

                    if (fioList.Count > 0)
                    {
                        var xFio = new XElement("ФИО");
                        for (int i = 0; i < fioList.Count; i++)
                        {
                            if (i == 0)
                                xFio.Add(new XAttribute("Фамилия", fioList[i]));
                            else if (i == 1)
                                xFio.Add(new XAttribute("Имя", fioList[i]));
                            else if (i == 2)
                                xFio.Add(new XAttribute("Отчество", fioList[i]));
                        }

                        xSvIpBuyer.Add(xFio);
                    }
                }

                // An INN of any other length leaves ИдСв empty, as the null content is ignored.
                var xSvPokup = new XElement("СвПокуп", new XElement("ИдСв", scfStruct.ByerInn.Length == 10 ? xSvUlBuyer : (scfStruct.ByerInn.Length == 12 ? xSvIpBuyer : null)),
                                                       new XElement("Адрес", new XElement("АдрИнф", new XAttribute("АдрТекст", scfStruct.ByerAddress),
                                                                                                    new XAttribute("КодСтр", "643"))));

                xSchFact.Add(xSvPokup);
                xDoca.Add(xSchFact);

                var xTableSchFact = new XElement("ТаблСчФакт");
               
                foreach (Good good in scfStruct.Goodies)
                {
                    // Row values pass through TransformDecimal with 3 for the quantity and -1 for
                    // the money fields; НалСт is copied as is, without adding a percent sign.
                    var xGood = new XElement("СведТов", 
                                                             new XAttribute("НомСтр", (scfStruct.Goodies.IndexOf(good) + 1).ToString()),
                                                             new XAttribute("НаимТов", good.Name),
                                                             new XAttribute("КолТов", good.Qnt.TransformDecimal(3)),
                                                             new XAttribute("ЦенаТов", good.Price2n.TransformDecimal(-1)),
                                                             new XAttribute("СтТовБезНДС", good.StrPay.TransformDecimal(-1)),
                                                             new XAttribute("НалСт", good.Nds),
                                                             new XAttribute("СтТовУчНал", good.StrTot.TransformDecimal(-1)),
                                                             new XElement("Акциз", new XElement("БезАкциз", @"без акциза")),
                                                             new XElement("СумНал", new XElement("СумНал", good.StrNds.TransformDecimal(-1))));

                    // A measure code counts only if something remains after removing dashes; "--"
                    // or "-" alone falls through to the measure name. With no usable code but a
                    // name such as "шт", the row gets code "0000" and the name in ДопСведТов; with
                    // neither, no unit is written.
                    if (!string.IsNullOrEmpty(good.CodeMeasure.Replace("--", string.Empty).Replace("-", string.Empty)))
                    {
                        xGood.Add(new XAttribute("ОКЕИ_Тов", good.CodeMeasure));
                    } else if (!string.IsNullOrEmpty(good.Measure.Replace("--", string.Empty)))
                    {
                        xGood.Add(new XAttribute("ОКЕИ_Тов", "0000"));
                        xGood.Add(new XElement("ДопСведТов", new XAttribute("НаимЕдИзм", good.Measure)));
                    }

                    xTableSchFact.Add(xGood);
                }
                // Totals come from the sums held in scfStruct, not from the rows.
                var xVsego = new XElement("ВсегоОпл", new XAttribute("СтТовБезНДСВсего", scfStruct.SumPay.TransformDecimal(-1)),
                                                      new XAttribute("СтТовУчНалВсего", scfStruct.SumTot.TransformDecimal(-1)),
                                                      new XElement("СумНалВсего", new XElement("СумНал", scfStruct.SumNds.TransformDecimal(-1))));
                xTableSchFact.Add(xVsego);
                xDoca.Add(xTableSchFact);

                // The signer is the seller itself. Chief is split on spaces and dots into surname,
                // first name and patronymic, so "Фамилия И.О." gives "Фамилия", "И" and "О";
                // missing parts become empty strings.
                var xPodp = new XElement("Подписант", new XAttribute("Статус", "1"),
                                                      new XAttribute("ОблПолн", "1"),
                                                      new XAttribute("ОснПолн", "Должностные обязанности"),
                                                      new XElement("ЮЛ", new XAttribute("ИННЮЛ", scfStruct.SellerInn),
                                                                                          new XAttribute("Должн", "Директор"),                                                                                          
                                                                                          new XAttribute("НаимОрг", scfStruct.SellerName),
                                                                                          new XElement("ФИО", new XAttribute("Фамилия", scfStruct.Chief.Split(' ', '.').ElementAtOrDefault(0) ?? String.Empty),
                                                                                                              new XAttribute("Имя", scfStruct.Chief.Split(' ', '.').ElementAtOrDefault(1) ?? String.Empty),
                                                                                                              new XAttribute("Отчество", scfStruct.Chief.Split(' ', '.').ElementAtOrDefault(2) ?? String.Empty))));
            
                xDoca.Add(xPodp);
                xFile.Add(xDoca);
                xDoc.AddFirst(xFile);

                return xDoc;
            }
            catch (Exception) { return null; }
            finally
            {
                // Runs on both exits, including the null return from catch, so the caller's
                // culture is always restored.
                CultureInfo.CurrentCulture = defaultCulture;
            }
        }

        /// <summary>
        /// Builds "INN_KPP" ids for seller and buyer, e.g. INN 1234567890 and KPP 123456789 give
        /// "1234567890_123456789"; a null part formats as an empty string.
        /// </summary>
        private static void SetIdsOrgs(SchFactStruct scfStruct, out string idOtpr, out string idPol)
        {
            idOtpr = string.Format("{0}_{1}",
                                      scfStruct.SellerInn,
                                      scfStruct.SellerKpp);
            idPol = string.Format("{0}_{1}",
                                      scfStruct.ByerInn,
                                      scfStruct.ByerKpp);
        }
    }
}
