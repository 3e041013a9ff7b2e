/*
 * Validates XML documents against form XSD files found beside the running assembly or in its
 * subfolders. A fixed table maps a knd code and version to an XSD file name. In one mode, set up
 * by the knd constructor, every version for that code is loaded, and a document passes if any one
 * schema reports nothing. In the other, each call picks one table row and compiles its schema
 * then. Both return null for a valid document and a message string otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Schema;

namespace DiadocSender.FileProccecing
{
    public class XsdValidate
    {
        /// <summary>
        /// Built only by the knd constructor, one set per schema: versions of one form declare the
        /// same global elements and cannot be compiled together. The parameterless constructor
        /// leaves it null, so the one-argument CheckScheme needs that constructor.
        /// </summary>
        private List<XmlSchemaSet> GeneralSchemas;
        /// <summary>
        /// Row order matters: without a version, the two-argument CheckScheme takes the first row
        /// for a knd, so 1115131 and 1115134 both resolve to their 5.01 files.
        /// </summary>
        private List<Schemes> SchemasList = new List<Schemes>{
                new Schemes{ Knd = "1115131",  Version = "5.01", File = "ON_NSCHFDOPPR_1_997_01_05_01_01.xsd" },
                new Schemes{ Knd = "1115127",  Version = "5.01", File = "ON_KORSCHFDOPPR_1_996_01_05_01_03.xsd" },
                new Schemes{ Knd = "1175010",  Version = "5.01", File = "DP_TOVTORGPR_1_992_01_05_01_04.xsd" },
                new Schemes{ Knd = "1175011",  Version = "5.01", File = "DP_TOVTORGPOK_1_992_02_05_01_04.xsd" },
                new Schemes{ Knd = "1175012",  Version = "5.01", File = "DP_REZRUISP_1_990_01_05_01_02.xsd" },
                new Schemes{ Knd = "1175013",  Version = "5.01", File = "DP_REZRUZAK_1_990_02_05_01_02.xsd" },
                new Schemes{ Knd = "1115104",  Version = "5.03", File = "ON_GUCHSFAKT_1_910_01_05_03_01.xsd" },
                new Schemes{ Knd = "1115133",  Version = "5.01", File = "ON_NKORSCHFDOPPR_1_996_03_05_01_06.xsd" },
                new Schemes{ Knd = "1115134",  Version = "5.01", File = "ON_NSCHFDOPPOK_1_997_02_05_01_01.xsd" },
                new Schemes{ Knd = "1115134",  Version = "5.02", File = "ON_NSCHFDOPPOK_1_997_02_05_02_01.xsd" },
                new Schemes{ Knd = "1115131",  Version = "5.02", File = "ON_NSCHFDOPPR_1_997_01_05_02_02.xsd" },
                new Schemes{ Knd = "1115131",  Version = "5.03", File = "ON_NSCHFDOPPR_1_997_01_05_03_05.xsd" },
                new Schemes{ Knd = "1115134",  Version = "5.03", File = "ON_NSCHFDOPPOK_1_997_02_05_03_01.xsd" }
            };
        public XsdValidate() {}

        public XsdValidate(string knd)
        {
            // Only rows for this knd are loaded; a null knd loads every row.
            LoadAllSchemas(knd);
        }

        public string CheckScheme(XDocument xDoc)
        {
            var errMsg = string.Empty;
            // The document passes when one schema reports nothing; otherwise the message of the
            // last schema is kept. Only the last validation message is kept, so earlier errors in
            // the same document are lost.
            foreach (var schemas in GeneralSchemas.DefaultIfEmpty(new XmlSchemaSet()))
            {
                errMsg = string.Empty;
                xDoc.Validate(schemas, delegate(object o, ValidationEventArgs d)
                {
                    errMsg = d.Message;
                });
                if (string.IsNullOrEmpty(errMsg))
                    break;
            }

            // An empty message is turned into null, so null alone means the document passed.
            return !string.IsNullOrEmpty(errMsg)? errMsg : null;
        }

        private void LoadAllSchemas(string knd = null)
        {
            var schems = SchemasList.Where(w => knd == null || w.Knd == knd).ToList();
            GeneralSchemas = new List<XmlSchemaSet>();
            foreach (var schem in schems)
            {
                var schemeFile = GetXsdFile(schem.File);

                // Rows whose file is not found are skipped silently, so the list can hold fewer
                // sets than matching rows, or none.
                if (!string.IsNullOrEmpty(schemeFile))
                {
                    var schemaSet = new XmlSchemaSet();
                    schemaSet.Add("", schemeFile);
                    GeneralSchemas.Add(schemaSet);
                }
            }
        }

        public string CheckScheme(XDocument xDoc, string Knd, string Version = null)
        {
            // Example: Knd 1115134 with Version 5.03 picks ON_NSCHFDOPPOK_1_997_02_05_03_01.xsd;
            // with no version it picks the 5.01 row listed first.
            var sFile = SchemasList.FirstOrDefault(f => f.Knd == Knd && (Version == null || f.Version == Version))?.File;

            if (string.IsNullOrEmpty(sFile))
            {
                // Lookup failures return a message just as a validation error does, so callers
                // must treat any non-null string as a failure.
                return $"Не найдено описание xml структуры для документа с КНД {Knd}";
            }

            var schemaFile = GetXsdFile(sFile);

            if (string.IsNullOrEmpty(schemaFile))
            {
                return $"Не найден xsd файл для проверки документа с КНД {Knd}";
            }

            // The schema is located and compiled anew on every call; nothing is cached.
            var schemaSet = new XmlSchemaSet();
            schemaSet.Add("", schemaFile);
            var errMsg = string.Empty;
            xDoc.Validate(schemaSet, delegate(object o, ValidationEventArgs d)
            {
                // Each event overwrites errMsg, so only the last message reaches the caller.
                errMsg = d.Message;
            });

            return !string.IsNullOrEmpty(errMsg) ? errMsg : null;
        }

        private string GetXsdFile(string fileName)
        {
            // Searches the assembly's own folder first, then every subfolder at any depth, and
            // stops at the first match; null comes back when nothing is found.
            var dir = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            var file = Directory.GetFiles(dir, fileName).FirstOrDefault();

            if (string.IsNullOrEmpty(file))
            {
                var directories = Directory.GetDirectories(dir, "*", SearchOption.AllDirectories);
                foreach (var item in directories)
                {
                    file = Directory.GetFiles(item, fileName).FirstOrDefault();
                    if (!string.IsNullOrEmpty(file))
                        break;
                }
            }
            
            return file;
        }

        private class Schemes
        {
            public string Knd { get; set; }
            public string Version { get; set; }
            public string File { get; set; }
        }
    }
}
