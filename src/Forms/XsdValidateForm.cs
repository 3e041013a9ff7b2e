using System;
using System.Windows.Forms;
using System.Xml.Linq;
using DiadocSender.FileProccecing;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Проверка xml файла формализованного документа по схеме его КНД и версии формата.
    /// </summary>
    public partial class XsdValidateForm : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public XsdValidateForm()
        {
            InitializeComponent();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            var fod = new OpenFileDialog
            {
                DefaultExt = "xml",
                Filter = "Файлы xml (*.xml)|*.xml|Все файлы (*.*)|*.*"
            };
            if (fod.ShowDialog() == DialogResult.OK)
            {
                CheckFile(fod.FileName);
            }
        }

        /// <summary>
        /// Reads Документ/@КНД and @ВерсФорм of the file, checks it against that schema and shows
        /// the result; returns the text shown.
        /// </summary>
        public string CheckFile(string fileName)
        {
            labelFile.Text = fileName;
            string result;
            try
            {
                var document = XDocument.Load(fileName);
                var knd = document.Root?.Element("Документ")?.Attribute("КНД")?.Value;
                var version = document.Root?.Attribute("ВерсФорм")?.Value;
                result = new XsdValidate().CheckScheme(document, knd, version)
                         ?? $"Файл соответствует схеме документа с КНД {knd}, версия формата {version}";
            }
            catch (Exception ex)
            {
                _logger.Error(ex, fileName);
                result = "Ошибка чтения xml файла: " + ex.Message;
            }
            _logger.Info($"Проверка по схеме файла {fileName}: {result}");
            textBoxResult.Text = result;
            return result;
        }
    }
}
