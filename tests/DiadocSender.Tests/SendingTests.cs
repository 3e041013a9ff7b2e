using System;
using System.Collections.Generic;
using System.IO;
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
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120";
        private const string BetaFolder = "ООО Бета 7718987650 771801001";
        private static string Today => DateTime.Now.ToString("ddMMyyyy");

        private static DirectoryInfo NewService(params string[] counteragents) =>
            StandIn.NewService(100, new[] { StandIn.Org(Alfa, "770101001", "ООО Альфа", counteragents),
                StandIn.Org(Beta, "771801001", "ООО Бета"), StandIn.Org(Gamma, "502701001", "АО Гамма") });

        private static void Write(DirectoryInfo folder, string name, string text)
        {
            Directory.CreateDirectory(folder.FullName);
            File.WriteAllText(Path.Combine(folder.FullName, name), text);
        }

        /// <summary>A title of the form as the program reads it: Файл with ИдФайл, ВерсФорм, СвУчДокОбор and Документ.</summary>
        private static string Title(string knd, string version, string function = "СЧФДОП", string buyerInn = null, string body = null) =>
            new XDocument(new XElement("Файл", new XAttribute("ИдФайл", "ON_X_2ZZ-1_2ZZ-2_20240115_1"), new XAttribute("ВерсФорм", version),
                new XElement("СвУчДокОбор", new XAttribute("ИдОтпр", ""), new XAttribute("ИдПол", "")),
                new XElement("Документ", new XAttribute("КНД", knd), new XAttribute("Функция", function),
                    new XElement("СвСчФакт", new XAttribute("НомерСчФ", "12"), new XAttribute("ДатаСчФ", "15.01.2024"),
                        new XAttribute("НомерДок", "12"), new XAttribute("ДатаДок", "15.01.2024"),
                        buyerInn == null ? null : new XElement("СвПокуп", new XElement("ИдСв", new XElement("СвЮЛУч", new XAttribute("ИННЮЛ", buyerInn))))),
                    body == null ? null : XElement.Parse(body)))).ToString();

        private static void WriteDocx(DirectoryInfo folder, string name, string text)
        {
            using (var doc = WordprocessingDocument.Create(Path.Combine(folder.FullName, name), WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text(text)))));
        }

        private static List<XElement> Messages(DirectoryInfo service) =>
            Directory.Exists(Path.Combine(service.FullName, "Messages"))
                ? Directory.GetDirectories(Path.Combine(service.FullName, "Messages")).Select(d => XDocument.Load(Path.Combine(d, "message.xml")).Root).ToList()
                : new List<XElement>();

        private static string[] Files(DirectoryInfo root, string outcome) =>
            Directory.Exists(Path.Combine(root.FullName, outcome, Today))
                ? Directory.GetFiles(Path.Combine(root.FullName, outcome, Today)).Select(Path.GetFileName).OrderBy(n => n).ToArray()
                : new string[0];

        [Fact]
        public async Task UnattendedSendPostsEachFileToItsRecipientAndFilesThemAway()
        {
            var service = NewService(Beta, Gamma);
            StandIn.SignIn(Alfa);
            new Boxes().GetOrganization();
            // As MainForm(string) leaves them on a fresh settings file, with reading the contents on.
            foreach (var key in new[] { "SubdirLook", "SendZip", "Transform820", "UpdFromXls" })
                LocalSettings.SetValue(key, "False");
            LocalSettings.SetValue("ReadInnInText", "True");
            var root = TestEnvironment.NewFolder("watched");
            Write(root.CreateSubdirectory(BetaFolder), "Счет.txt", "Счет на оплату");
            Write(new DirectoryInfo(Path.Combine(root.FullName, BetaFolder)), "Договор.txt", "Договор поставки");
            Write(root.CreateSubdirectory("Акты"), $"Акт_{Gamma}.txt", "Акт");
            Write(root, "ON_NSCHFDOPPR_upd12.xml", Title("1115131", "5.01", buyerInn: Gamma));
            WriteDocx(root, "Письмо.docx", $"Просим оплатить, ИНН получателя {Beta}");
            Write(root, "Заметка.txt", "Без получателя");
            LocalSettings.SetWatchManList(new WatchManRowList
                { new WatchManRow { Organization = StandIn.OrgId(Alfa), OrganizationName = "ООО Альфа", SourceFolder = root.FullName } });

            await new AutomaticSend().DoSendAsync();

            var sent = Messages(service).Select(m => (string)m.Element("Recipient").Attribute("Inn") + ": " +
                string.Join(", ", m.Elements("Entity").Select(e => (string)e.Attribute("FileName")).OrderBy(n => n))).OrderBy(s => s);
            Assert.Equal(new[] { $"{Gamma}: ON_X_2ZZ-1_2ZZ-2_20240115_1.xml", $"{Gamma}: Акт_{Gamma}.txt", $"{Beta}: Договор.txt, Счет.txt", $"{Beta}: Письмо.docx" }.OrderBy(s => s), sent);
            Assert.Equal(new[] { "ON_NSCHFDOPPR_upd12.xml", "Договор.txt", "Письмо.docx", "Счет.txt", $"Акт_{Gamma}.txt" }.OrderBy(n => n), Files(root, "Отправлено"));
            Assert.Equal(new[] { "Заметка.txt" }, Files(root, "Не отправлено"));
            var log = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WELLAREN INFORM", "DiadocSender", "logs", "AutomaticSend.log"));
            Assert.Contains("Отправитель ООО Альфа. Документов в списке отправки 5, отправлено 5, не отправлено 0", log);
        }
    }
}
