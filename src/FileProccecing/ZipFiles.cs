/*
 * Unpacks an archive that contains a meta.xml, finds its main XML document and reads a title and a
 * value from it. Calls go in order. ExtractFiles creates the work folder and fills UnzipDirectory
 * and UnzipedFiles. Ripper reads those to set MainDocument and DocumentTitle, and
 * DeleteUnzipDirectory removes the folder. If Ripper runs before a successful extract, it fails
 * inside its try and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DiadocSender.FileProccecing.Pdf;

namespace DiadocSender.FileProccecing
{
    public class ZipFiles
    {
        public FileInfo[] UnzipedFiles;
        public DirectoryInfo UnzipDirectory;
        public string MainDocument;
        public string DocumentTitle;
        public ZipFiles(FileInfo file)
        {
            FileZip = file;
        }

        public FileInfo FileZip { get; }

        public bool ExtractFiles()
        {
            var result = true;
            try
            {
                using (var archive = ZipFile.OpenRead(FileZip.FullName))
                {
                    // Entries are compared by name alone and without regard to case, so a meta.xml
                    // inside a folder also counts. Without one, false is returned before any
                    // folder is made.
                    if (!archive.Entries.Any(a => a.Name.ToUpper() == "meta.xml".ToUpper()))
                        return false;

                    var archiveDir = new DirectoryInfo(FileZip.DirectoryName);
                    // The work folder sits beside the archive, so a.zip gives a.zip.tmp;
                    // CreateSubdirectory does not fail if that folder already exists.
                    var dirName = FileZip.Name + ".tmp";
                    UnzipDirectory = archiveDir.CreateSubdirectory(dirName);

                    // Folder entries have an empty name and hold no file to extract.
                    foreach (var entry in archive.Entries.Where(e => !string.IsNullOrEmpty(e.Name)))
                    {
                        // Entries are written flat by file name, and their folder paths are
                        // dropped. A repeated name, or a file left by an earlier run, makes
                        // ExtractToFile throw. The method then returns false but leaves the folder
                        // and any files already written.
                        entry.ExtractToFile(System.IO.Path.Combine(UnzipDirectory.FullName, entry.Name));
                    }

                    UnzipedFiles = UnzipDirectory.GetFiles();
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public string Ripper()
        {
            string innEgrul = string.Empty;
            XNamespace ns = "http://api-invoice.taxcom.ru/meta";

            try
            {
                var metaFile = UnzipedFiles.FirstOrDefault(f => f.Name.ToUpper() == "meta.xml".ToUpper());
                if (metaFile != null)
                {
                    var metaXmlFile = XDocument.Load(metaFile.FullName);
                    // Takes the Path attribute of the first MainImage under
                    // Root/DocFlow/Documents/Document/Files, searching across all Document
                    // elements; if any step is missing, the result is null.
                    string mainFile = metaXmlFile.Root?.Elements(ns + "DocFlow")
                    .Elements(ns + "Documents")
                    .Elements(ns + "Document")
                    .Elements(ns + "Files")
                    .Elements().FirstOrDefault(f => f.Name == ns + "MainImage")
                    ?.Attribute("Path")?.Value;

                    MainDocument = mainFile;
                    if (mainFile != null)
                    {
                        // Paths from meta.xml are resolved inside the work folder; one that leads
                        // outside throws, and Ripper then returns null.
                        var main = CombineInDirectory(metaFile.DirectoryName, mainFile);
                        var mainXmlFile = XDocument.Load(main);

                        var idFile = mainXmlFile.Root.Attribute("ИдФайл")?.Value ?? string.Empty;
                        // For these formats a copy named after the ИдФайл attribute is made and
                        // becomes the main document; a main document already under that name is
                        // taken as it is. CopyTo throws if the name is taken by another file.
                        if (Regex.IsMatch(idFile, "^ON_NSCHFDOPPR") || Regex.IsMatch(idFile, "^DP_REZRUISP"))
                        {
                            var idFilePath = CombineInDirectory(metaFile.DirectoryName, idFile+ ".xml");
                            var mainFileInfo = new FileInfo(main);
                            if (idFilePath != main)
                                mainFileInfo.CopyTo(idFilePath);

                            MainDocument = idFile + ".xml";
                        }

                        DocumentTitle = FilePrepare.GetCustomDocumentTitle(mainXmlFile);
                        innEgrul = FilePrepare.GetCustomDocInn(mainXmlFile);
                    }

                    // Re-read so that a copy made above appears in UnzipedFiles.
                    UnzipedFiles = UnzipDirectory.GetFiles();
                }
            }
            catch (Exception)
            {
                // Null marks a failure, while an empty string means that no meta.xml or no main
                // document was found.
                innEgrul = null;
            }

            return innEgrul;
        }

        private static string CombineInDirectory(string baseDir, string relativePath)
        {
            // The trailing separator keeps a sibling such as a.zip.tmp2 from passing the prefix
            // test. For example, base C:\t\a.zip.tmp\ with ..\x.xml gives C:\t\x.xml, which is
            // rejected.
            var basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException($"Путь {relativePath} указывает за пределы каталога архива");
            return fullPath;
        }

        private void GetDocumentTitle(XDocument main)
        {
            XNamespace nsCml = "urn:1C.ru:commerceml_2";

            var docMain = main.Root?.Element(nsCml + "Документ");
            if (docMain != null)
            {
                DateTime docDate;
                DateTime.TryParse(docMain?.Element(nsCml + "Дата")?.Value, out docDate);
                DocumentTitle = $"{docMain?.Element(nsCml + "ХозОперация")?.Value} № {docMain?.Element(nsCml + "Номер")?.Value} от {docDate:dd.MM.yyyy}";
            }

            var invoiceInfo = main.Root.Descendants("СвСчФакт").FirstOrDefault();
            if (invoiceInfo != null)
                DocumentTitle =
                    $"Передача имущественных прав с/ф № {invoiceInfo.Attribute("НомерСчФ")?.Value} от {invoiceInfo.Attribute("ДатаСчФ")?.Value}";
        }

        public void DeleteUnzipDirectory()
        {
            // If ExtractFiles never created the folder, UnzipDirectory is null,
            // Directory.Exists(null) is false and nothing happens; otherwise the folder and
            // everything in it, copies included, is removed.
            if (Directory.Exists(UnzipDirectory?.FullName))
            {
                Directory.Delete(UnzipDirectory.FullName, true);
            }
        }
    }
}
