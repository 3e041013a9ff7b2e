/*
 * Fills the about dialog's name and version labels at construction; the vendor text and OK button
 * come from the designer part.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Окно "О программе": название, версия сборки и разработчик.
    /// </summary>
    public partial class AboutForm : Form
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public AboutForm()
        {
            InitializeComponent();
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            labelProgram.Text = Constants.ProgramName;
            labelVersion.Text = $@"Версия {version.Major}.{version.Minor}.{version.Build}";
        }
    }
}
