/*
 * Runs the program's sending path against the StandIn service. Most tests build a service
 * database, sign in as Alfa and write files into a fresh folder. Then they either run
 * AutomaticSend over a watch list, or call FilePrepare through Prepare and hand its list to
 * FileTakeOff. Results are read back from each stored message's message.xml and from the outcome
 * folders (Отправлено, Не отправлено, Ошибка отправки) dated today under the source folder.
 * Settings and the signed-in state live in static LocalSettings, ApiClass and Boxes, so in sending
 * tests SignIn must come before Prepare or a send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using DiadocSender.Classes;
using DiadocSender.FileProccecing;
using DiadocSender.Special;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>Preparation, routing to the transfers, filing by outcome and the unattended mode.</summary>
    public class SendingTests
    {
        /// <summary>
        /// Three INNs that StandIn.Org uses as organisation keys; Alfa is always the signed-in
        /// sender.
        /// </summary>
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120";
        /// <summary>
        /// A folder name holding Beta's name, INN and KPP; files inside it are expected to form one
        /// packet for Beta.
        /// </summary>
        private const string BetaFolder = "ООО Бета 7718987650 771801001";
        /// <summary>
        /// The outcome folders are dated in ddMMyyyy form, so 15 January 2024 gives "15012024".
        /// </summary>
        private static string Today => DateTime.Now.ToString("ddMMyyyy");

        /// <summary>
        /// Page size 100 keeps all counteragents on one page. Only Alfa gets counteragents; Beta
        /// and Gamma exist in the database so that they can be found.
        /// </summary>
        private static DirectoryInfo NewService(params string[] counteragents) =>
            StandIn.NewService(100, new[] { StandIn.Org(Alfa, "770101001", "ООО Альфа", counteragents),
                StandIn.Org(Beta, "771801001", "ООО Бета"), StandIn.Org(Gamma, "502701001", "АО Гамма") });

        /// <summary>
        /// Creating the folder first lets a file be written into a subfolder that does not exist
        /// yet; on an existing folder the call does nothing.
        /// </summary>
        private static void Write(DirectoryInfo folder, string name, string text)
        {
            Directory.CreateDirectory(folder.FullName);
            File.WriteAllText(Path.Combine(folder.FullName, name), text);
        }

        /// <summary>A title of the form as the program reads it: Файл with ИдФайл, ВерсФорм, СвУчДокОбор and Документ.</summary>
        private static string Title(string knd, string version, string function = "СЧФДОП", string buyerInn = null) =>
            new XDocument(new XElement("Файл", new XAttribute("ИдФайл", "ON_X_2ZZ-1_2ZZ-2_20240115_1"), new XAttribute("ВерсФорм", version),
                new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", ""), new XAttribute("ИдПол", "")),
                new XElement("Документ", new XAttribute("КНД", knd), new XAttribute("Функция", function),
                    new XElement("СвСчФакт", new XAttribute("НомерСчФ", "12"), new XAttribute("ДатаСчФ", "15.01.2024"),
                        new XAttribute("НомерДок", "12"), new XAttribute("ДатаДок", "15.01.2024"),
                        buyerInn == null ? null : new XElement("СвПокуп", new XElement("ИдСв", new XElement("СвЮЛУч", new XAttribute("ИННЮЛ", buyerInn)))))))).ToString();

        /// <summary>
        /// The folder must already exist. Disposing the package at the end of the using is what
        /// writes the single-paragraph document to disk.
        /// </summary>
        private static void WriteDocx(DirectoryInfo folder, string name, string text)
        {
            using (var doc = WordprocessingDocument.Create(Path.Combine(folder.FullName, name), WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text(text)))));
        }

        /// <summary>
        /// Returns bare file names, sorted so they can be compared to fixed arrays. An absent
        /// outcome folder yields an empty array instead of throwing.
        /// </summary>
        private static string[] Files(DirectoryInfo root, string outcome) =>
            Directory.Exists(Path.Combine(root.FullName, outcome, Today))
                ? Directory.GetFiles(Path.Combine(root.FullName, outcome, Today)).Select(Path.GetFileName).OrderBy(n => n).ToArray()
                : new string[0];

        /// <summary>What AutomaticSend does for one watched folder: the send list of FilePrepare, ready for FileTakeOff.</summary>
        private static async Task<(FileSendList list, Diadoc.Api.Proto.Organization org)> Prepare(DirectoryInfo root, UpdSendMode mode = UpdSendMode.Standard)
        {
            // Turns on reading INNs from file contents, which the tests that name a recipient only
            // inside a document's text depend on.
            LocalSettings.SetValue("ReadInnInText", "True");
            // Takes the first organisation that Boxes.GetOrganization loaded, so SignIn must have
            // run first.
            var org = Boxes.MyOrganizations.Organizations[0];
            // Every file under the root, subfolders included, is passed together with the root
            // path, so that recipients can come from folder names as well as file names and
            // contents.
            var list = await new FilePrepare(org, new Counteragents(org, false).Counters.Counteragents)
                .GetParcingInfoAsync(new Progress<int>(), Directory.GetFiles(root.FullName, "*", SearchOption.AllDirectories).ToList(), root.FullName, mode);
            return (list, org);
        }

        /// <summary>
        /// NewService sets DIADOC_STANDIN_DIR before the sign-in, and GetOrganization fills
        /// Boxes.MyOrganizations, which Prepare reads. The service folder is returned so that
        /// stored messages can be read.
        /// </summary>
        private static DirectoryInfo SignIn(params string[] counteragents)
        {
            var service = NewService(counteragents);
            StandIn.SignIn(Alfa);
            new Boxes().GetOrganization();
            return service;
        }

        /// <summary>
        /// Six files take different routes to a recipient: a Beta packet folder, a Gamma INN in a
        /// file name, a buyer INN in an XML title, a Beta INN in a docx text, and one file with no
        /// recipient at all.
        /// </summary>
        [Fact]
        public async Task UnattendedSendPostsEachFileToItsRecipientAndFilesThemAway()
        {
            var service = SignIn(Beta, Gamma);
            // UpdFromXls as MainForm(string) leaves it on a fresh settings file, reading the contents on.
            LocalSettings.SetValue("UpdFromXls", "False");
            // AutomaticSend does not go through Prepare, so the content-reading setting is set
            // here directly.
            LocalSettings.SetValue("ReadInnInText", "True");
            var root = TestEnvironment.NewFolder("watched");
            Write(root.CreateSubdirectory(BetaFolder), "Счет.txt", "Счет на оплату");
            // The folder already exists, so a plain DirectoryInfo for the same path is enough.
            Write(new DirectoryInfo(Path.Combine(root.FullName, BetaFolder)), "Договор.txt", "Договор поставки");
            // The Акты folder name holds no INN; only the file name names Gamma.
            Write(root.CreateSubdirectory("Акты"), $"Акт_{Gamma}.txt", "Акт");
            // The title's ИдФайл differs from the file name; the expected message entity uses the
            // ИдФайл, while the filed original keeps its own name.
            Write(root, "ON_NSCHFDOPPR_upd12.xml", Title("1115131", "5.01", buyerInn: Gamma));
            WriteDocx(root, "Письмо.docx", $"Просим оплатить, ИНН получателя {Beta}");
            Write(root, "Заметка.txt", "Без получателя");
            // A single watch row ties Alfa's organisation to this root; DoSendAsync works from
            // these rows.
            LocalSettings.SetWatchManList(new WatchManRowList
                { new WatchManRow { Organization = StandIn.OrgId(Alfa), OrganizationName = "ООО Альфа", SourceFolder = root.FullName } });

            await new AutomaticSend().DoSendAsync();

            // Each message becomes "INN: sorted names", and the list is sorted, so posting order
            // does not affect the comparison.
            var sent = StandIn.Messages(service).Select(m => (string)m.Element("Recipient").Attribute("Inn") + ": " +
                string.Join(", ", m.Elements("Entity").Select(e => (string)e.Attribute("FileName")).OrderBy(n => n))).OrderBy(s => s);
            // Four messages from five files: both files of the Beta folder travel in one message.
            Assert.Equal(new[] { $"{Gamma}: ON_X_2ZZ-1_2ZZ-2_20240115_1.xml", $"{Gamma}: Акт_{Gamma}.txt", $"{Beta}: Договор.txt, Счет.txt", $"{Beta}: Письмо.docx" }.OrderBy(s => s), sent);
            Assert.Equal(new[] { "ON_NSCHFDOPPR_upd12.xml", "Договор.txt", "Письмо.docx", "Счет.txt", $"Акт_{Gamma}.txt" }.OrderBy(n => n), Files(root, "Отправлено"));
            Assert.Equal(new[] { "Заметка.txt" }, Files(root, "Не отправлено"));
            var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELLAREN INFORM", "DiadocSender", "logs", "AutomaticSend.log");
            // The log counts five documents, so the file without a recipient is not counted, even
            // though it is moved to Не отправлено.
            Assert.Contains("Отправитель ООО Альфа. Документов в списке отправки 5, отправлено 5, не отправлено 0", File.ReadAllText(log));

            // A second pass finds everything filed away and is logged as well.
            await new AutomaticSend().DoSendAsync();
            // With every file already moved into dated outcome folders, this pass is expected to
            // log a total line of zeros.
            Assert.Contains("Всего документов в списке отправки 0, отправлено 0, не отправлено 0", File.ReadAllText(log));
        }

        /// <summary>
        /// With SendZip on, two passes over one archive must post its main document once.
        /// Afterwards only the Отправлено folder may remain in the root.
        /// </summary>
        [Fact]
        public async Task ArchiveOutsideTheProfileFolderIsSentOnceOverTwoPasses()
        {
            var service = SignIn(Beta);
            LocalSettings.SetValue("UpdFromXls", "False");
            LocalSettings.SetValue("ReadInnInText", "True");
            LocalSettings.SetValue("SendZip", "True");
            var root = TestEnvironment.NewFolder("watchedzip");
            // meta.xml elements must carry this namespace for the MainImage path to be read from
            // the archive.
            XNamespace meta = "http://api-invoice.taxcom.ru/meta";
            // The main document's name is not its ИдФайл, so a copy under that name is what is sent.
            using (var zip = new ZipArchive(File.Create(Path.Combine(root.FullName, "Пакет.zip")), ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("meta.xml").Open()))
                    w.Write(new XElement(meta + "Meta", new XElement(meta + "DocFlow", new XElement(meta + "Documents", new XElement(meta + "Document",
                        new XElement(meta + "Files", new XElement(meta + "MainImage", new XAttribute("Path", "upd.xml"))))))));
                using (var w = new StreamWriter(zip.CreateEntry("upd.xml").Open()))
                    w.Write(Title("1115131", "5.01").Replace("ON_X_", "ON_NSCHFDOPPR_").Replace("ИдПол=\"\"", $"ИдПол=\"{Beta}_001\""));
            }
            LocalSettings.SetWatchManList(new WatchManRowList
                { new WatchManRow { Organization = StandIn.OrgId(Alfa), OrganizationName = "ООО Альфа", SourceFolder = root.FullName } });

            await new AutomaticSend().DoSendAsync();
            // The second pass must not post the archive again.
            await new AutomaticSend().DoSendAsync();

            Assert.Equal(new[] { "ON_NSCHFDOPPR_2ZZ-1_2ZZ-2_20240115_1.xml" },
                StandIn.Messages(service).SelectMany(m => m.Elements("Entity").Select(e => (string)e.Attribute("FileName"))));
            Assert.Equal(new[] { "ON_NSCHFDOPPR_2ZZ-1_2ZZ-2_20240115_1.xml", "Пакет.zip" }, Files(root, "Отправлено"));
            // No other folder is left in the root, so nothing from the archive remains outside the
            // outcome folder.
            Assert.Equal(new[] { "Отправлено" }, root.GetDirectories().Select(d => d.Name));
        }

        /// <summary>
        /// The ИдПол of Заказ.xml picks Beta, even though its text also names Gamma. A folder
        /// naming both counteragents, and a docx naming both INNs, end up unchecked and without a
        /// recipient.
        /// </summary>
        [Fact]
        public async Task RecipientIsFoundByTheCustomDocumentsReceiverAndRefusedWhenTwoCounteragentsMatch()
        {
            // Both Beta and Gamma are counteragents, so each INN in a file matches one.
            SignIn(Beta, Gamma);
            var root = TestEnvironment.NewFolder("prepare");
            Write(root, "Заказ.xml", $"<Файл><СвУчДокОбор ИдПол=\"{Beta}_001\" ИдОтпр=\"{Alfa}_001\"/><Строка>Грузополучатель ИНН {Gamma}</Строка></Файл>");
            Write(root.CreateSubdirectory($"Бета {Beta} 771801001, Гамма {Gamma} 502701001"), "Счет.txt", "Счет");
            WriteDocx(root, "Письмо.docx", $"ИНН {Beta} и ИНН {Gamma}");

            var (list, _) = await Prepare(root);

            // Each entry reads "name status checked INN"; an empty AgentInn leaves a trailing
            // space.
            Assert.Equal(new[] { $"Заказ.xml Ready True {Beta}", "Письмо.docx Nobody False ", "Счет.txt SomeRecievers False " },
                list.Select(f => $"{f.FileName} {f.Status} {f.IsChecked} {f.AgentInn}").OrderBy(s => s));
        }

        /// <summary>
        /// An archive holding a directory entry, meta.xml and its main document must list the main
        /// document, ready for the receiver given by ИдПол.
        /// </summary>
        [Fact]
        public async Task ZipArchiveListsItsMainDocumentForItsReceiver()
        {
            SignIn(Beta, Gamma);
            var root = TestEnvironment.NewFolder("zip");
            const string main = "ON_NSCHFDOPPR_2ZZ-1_2ZZ-2_20240115_1";
            XNamespace meta = "http://api-invoice.taxcom.ru/meta";
            using (var zip = new ZipArchive(File.Create(Path.Combine(root.FullName, "Пакет.zip")), ZipArchiveMode.Create))
            {
                // A name ending in "/" makes a directory entry, which holds no document.
                zip.CreateEntry("Подписи/");
                using (var w = new StreamWriter(zip.CreateEntry("meta.xml").Open()))
                    w.Write(new XElement(meta + "Meta", new XElement(meta + "DocFlow", new XElement(meta + "Documents", new XElement(meta + "Document",
                        new XElement(meta + "Files", new XElement(meta + "MainImage", new XAttribute("Path", main + ".xml"))))))));
                using (var w = new StreamWriter(zip.CreateEntry(main + ".xml").Open()))
                    w.Write($"<Файл ИдФайл=\"{main}\"><СвУчДокОбор ИдПол=\"{Beta}_001\" ИдОтпр=\"{Alfa}_001\"/></Файл>");
            }

            var (list, _) = await Prepare(root);

            Assert.Contains($"{main}.xml Ready {Beta}", list.Select(f => $"{f.FileName} {f.Status} {f.AgentInn}"));
        }

        /// <summary>
        /// Five prepared files, one prepared in Mx1 mode and two added by hand are posted in one
        /// FileTakeOff call. Each must come out as its own message to Beta, with the expected
        /// attachment type and version.
        /// </summary>
        [Fact]
        public async Task EachDocumentKindGoesThroughItsTransferOnce()
        {
            var service = SignIn(Beta);
            var root = TestEnvironment.NewFolder("kinds");
            // The Title has an empty ИдПол, so Beta's INN in each file name is what gives the
            // recipient.
            Write(root, $"ON_NSCHFDOPPR_{Beta}_820.xml", Title("1115131", "5.02"));
            Write(root, $"ON_NSCHFDOPPR_{Beta}_970.xml", Title("1115131", "5.03"));
            Write(root, $"ON_NKORSCHFDOPPR_{Beta}.xml", Title("1115133", "5.01"));
            Write(root, $"Реестр_{Beta}.xml", "<Реестр><Строка/></Реестр>");
            Write(root, $"ON_AKTSVEROTP_{Beta}.xml", Title("1175013", "5.01", "АктСв"));
            // Prepare applies one mode to every file under a folder, so the Mx1 file needs its own
            // folder.
            var mx = TestEnvironment.NewFolder("mx1");
            Write(mx, $"ON_NSCHFDOPPR_{Beta}_mx1.xml", Title("1115131", "5.03"));
            var (list, org) = await Prepare(root);
            // The mx1 folder holds exactly one file, so Single gets its entry.
            list.Add((await Prepare(mx, UpdSendMode.Mx1)).list.Single());
            // Set on the prepared entry, so only the Реестр entity is expected with the " подпись"
            // suffix.
            list.Single(f => f.FileName.StartsWith("Реестр")).NeedRecipientSignature = true;
            // A счет-фактура of order 155 that the user has given a recipient.
            Write(root, $"ON_SCHFDOPPR_{Beta}.xml", Title("1115125", "5.01", "СЧФ"));
            // Entries added by hand skip Prepare, so the recipient's organisation and box ids are
            // filled in from StandIn.
            list.Add(new FileToSend { IsChecked = true, Status = SendStatus.Ready, Packet = -1, FileName = $"ON_SCHFDOPPR_{Beta}.xml",
                FileFullName = Path.Combine(root.FullName, $"ON_SCHFDOPPR_{Beta}.xml"), AgentId = StandIn.OrgId(Beta), AgentBoxId = StandIn.BoxId(Beta) });
            // An act from the «Акты сверки» dialog carries its document type.
            Write(root, "Акт сверки.xlsx", "Акт");
            list.Add(new FileToSend { IsChecked = true, Status = SendStatus.Ready, Packet = -1, FileName = "Акт сверки.xlsx", TypeNamedId = "ReconciliationAct",
                FileFullName = Path.Combine(root.FullName, "Акт сверки.xlsx"), AgentId = StandIn.OrgId(Beta), AgentBoxId = StandIn.BoxId(Beta) });

            new FileTakeOff(list, org, root.FullName).SendCheckedFiles();

            var messages = StandIn.Messages(service);
            Assert.All(messages, m => Assert.Equal(Beta, (string)m.Element("Recipient").Attribute("Inn")));
            // Each entry is "type version" plus " подпись" when the entity asks for the
            // recipient's signature. An empty version leaves a trailing space. The ordinal sort
            // fixes the order of the expected array.
            Assert.Equal(new[] { "Invoice ", "Nonformalized  подпись", "ReconciliationAct ", "ReconciliationAct reconciliationact405_05_01_01",
                "StorageInventoryAcceptanceCertificate ", "UniversalCorrectionDocument ", "UniversalTransferDocument ", "UniversalTransferDocument utd820_05_02_01" },
                messages.SelectMany(m => m.Elements("Entity")).Select(e => $"{(string)e.Attribute("AttachmentType")} {(string)e.Attribute("Version")}" +
                    ((bool?)e.Attribute("NeedRecipientSignature") == true ? " подпись" : "")).OrderBy(s => s, StringComparer.Ordinal));
            // Eight files give eight messages, so none of them were grouped.
            Assert.Equal(8, messages.Count);
        }

        /// <summary>
        /// A title whose form code matches the validator passes with null. A title with another КНД
        /// must return a report, not throw.
        /// </summary>
        [Fact]
        public void SchemaCheckOfAFormWithSeveralVersionsReportsInsteadOfThrowing()
        {
            var check = new XsdValidate("1115131");
            Assert.Null(check.CheckScheme(XDocument.Parse(Title("1115131", "5.02"))));
            Assert.NotNull(check.CheckScheme(XDocument.Parse(Title("1115133", "5.01"))));
        }

        /// <summary>
        /// A template attachment must carry the file's bytes unchanged as its unsigned content.
        /// </summary>
        [Fact]
        public void TemplateAttachmentIsBuiltFromTheFile()
        {
            var file = Path.Combine(TestEnvironment.NewFolder("template").FullName, "Шаблон.txt");
            File.WriteAllText(file, "Шаблон договора");
            var template = new Diadoc.Api.Proto.Events.TemplateToPost();
            new DiadocSender.Transfer.TransferTemplate(new FileInfo(file)).GenerateTemplateToPost(ref template);
            Assert.Equal(File.ReadAllBytes(file), template.DocumentAttachments.Single().UnsignedContent.Content);
        }

        /// <summary>
        /// Only the checked a.txt is attempted. When its post is refused, it is filed as an error,
        /// and the unchecked b.txt stays in the packet folder.
        /// </summary>
        [Fact]
        public async Task UncheckedFileOfAPacketThatFailsToPostStaysInPlace()
        {
            SignIn(Beta);
            var root = TestEnvironment.NewFolder("unchecked");
            var packet = root.CreateSubdirectory(BetaFolder);
            Write(packet, "a.txt", "Первый");
            Write(packet, "b.txt", "Второй");
            var (list, org) = await Prepare(root);
            list.Single(f => f.FileName == "b.txt").IsChecked = false;
            // The session has run out since the list was made: the service refuses the post.
            ApiClass.CurrentApi.AuthTokenCert = "expired";

            // Set beside (4, 2, 2) below, the tuple reads as checked files, sent, failed: two
            // files with one checked gives 1, 0, 1.
            Assert.Equal((1, 0, 1), new FileTakeOff(list, org, root.FullName).SendCheckedFiles());
            Assert.Equal(new[] { "a.txt" }, Files(root, "Ошибка отправки"));
            Assert.True(File.Exists(Path.Combine(packet.FullName, "b.txt")));
        }

        [Fact]
        public async Task DocumentFailingItsSchemaIsFiledAsAnErrorAndItsPacketPostedAsOneMessage()
        {
            // Two schema failures, one inside the packet and one at the root, are filed as errors.
            // The two remaining packet files are still posted together.
            var service = SignIn(Beta);
            var root = TestEnvironment.NewFolder("packet");
            var packet = root.CreateSubdirectory(BetaFolder);
            Write(packet, "a.txt", "Первый");
            Write(packet, "b.txt", "Второй");
            // A УКД under the name of a УПД: the УПД schema fixes another КНД.
            Write(packet, "ON_NSCHFDOPPR_bad.xml", Title("1115133", "5.01"));
            // This root-level file gets Beta as recipient from the INN in its name.
            Write(root, $"ON_NSCHFDOPPR_{Beta}_bad.xml", Title("1115133", "5.01"));
            var (list, org) = await Prepare(root);

            var result = new FileTakeOff(list, org, root.FullName).SendCheckedFiles();

            Assert.Equal((4, 2, 2), result);
            Assert.Equal(new[] { "a.txt, b.txt" }, StandIn.Messages(service).Select(m =>
                string.Join(", ", m.Elements("Entity").Select(e => (string)e.Attribute("FileName")).OrderBy(n => n))));
            Assert.Equal(new[] { "a.txt", "b.txt" }, Files(root, "Отправлено"));
            // Failed files keep their own names in Ошибка отправки.
            Assert.Equal(new[] { "ON_NSCHFDOPPR_7718987650_bad.xml", "ON_NSCHFDOPPR_bad.xml" }, Files(root, "Ошибка отправки"));
        }
    }
}
