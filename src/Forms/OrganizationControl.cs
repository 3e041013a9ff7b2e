using System;
using System.Linq;
using System.Windows.Forms;
using Diadoc.Api.Proto;
using NLog;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Одна из организаций пользователя в панели отправителей главного окна.
    /// </summary>
    public partial class OrganizationControl : UserControl
    {
        private readonly Organization organization;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public OrganizationControl(Organization organization)
        {
            InitializeComponent();
            this.organization = organization;
            labelName.Text = organization.ShortName;
            labelInnKpp.Text = $@"ИНН/КПП: {organization.Inn}/{organization.Kpp}";
        }

        /// <summary>
        /// Puts the organisation's sending screen into the main window's panelTakeOff in place of
        /// the previous one and shows its counteragent count, as MainForm.FillAsync does for a
        /// single organisation. The main window's parts are found by name.
        /// </summary>
        private void OrganizationControl_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (!(form?.Controls.Find(@"panelTakeOff", true).FirstOrDefault() is Panel panelTakeOff))
            {
                return;
            }
            _logger.Info($@"Выбран отправитель {organization.ShortName}");
            panelTakeOff.Controls.Clear();
            SenderFilesControl filesControl = new SenderFilesControl(organization);
            panelTakeOff.Controls.Add(filesControl);
            if (form.Controls.Find(@"statusStripFirst", true).FirstOrDefault() is StatusStrip statusStrip)
            {
                statusStrip.Items[@"toolStripStatusLabelCounterCount"].Text = $@"Всего контрагентов: {filesControl.CounterAgents.Count}";
            }
        }
    }
}
