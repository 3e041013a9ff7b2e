/*
 * Shows the license files installed in Constants.LicenseFolder and installs new ones. On
 * construction and after each install, LicInfo rebuilds the list box from every
 * LicB2DConnector_*.xml file there that names the B2DiadocSender2Maori product. The install button
 * copies the user's chosen files into that folder, which is where LicInfo then reads them.
 */
using DiadocSender.Special;
using NLog;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DiadocSender.Forms
{
	public class License : Form
	{
		private System.ComponentModel.IContainer components;
		private ListBox listBoxLic;
		private Label labelLicEnabled;
		private Button buttonSetLicense;

		private readonly Logger _logger = LogManager.GetCurrentClassLogger();
		
		public License() {
			InitializeComponent();
			
			// Clears the two placeholder rows that InitializeComponent puts in the list box.
			LicInfo();
		}
		private void buttonSetLicense_Click(object sender, EventArgs e) {
			var dialog = new OpenFileDialog {
				InitialDirectory = "c:\\",
				Filter = "Файлы с лицензиями коннекторов|LicB2DConnector_*.xml;LicB2DConnector_*.sig|Все файлы (*.*)|*.*",
				Multiselect = true,
				RestoreDirectory = true
			};
			
			if (dialog.ShowDialog() == DialogResult.OK) {
				foreach (var file in dialog.FileNames)
					try {
						// Overwrites a file of the same name. A failed copy is logged and
						// reported, and the loop goes on with the next file.
						System.IO.File.Copy(file, System.IO.Path.Combine(Constants.LicenseFolder, new System.IO.FileInfo(file).Name), true);
					}
					catch (Exception exception) {
						_logger.Error(exception, "Ошибка копирования файла лицензии");
						MessageBox.Show(
							"Ошибка при установке файла с лицензией. Подробная информация в протоколе работы программы.",
							"Баланс-2: Отправка через Диадок", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				
				LicInfo();
			}
		}

		private void LicInfo() {
			listBoxLic.Items.Clear();			
			
			foreach (var licFile in Directory.GetFiles(Constants.LicenseFolder, "LicB2DConnector_*.xml")) {
				using (var fs = new FileStream(licFile, FileMode.Open, FileAccess.Read)) {
					try {
						var doc = XDocument.Load(fs);

						// Files without this product code add no row.
						var product = doc.Root.Descendants("Product").FirstOrDefault(f => f.Element("ProductCode")?.Value == "B2DiadocSender2Maori");
						if (product == null)
							continue;

						// If To is missing or can't be parsed, to stays DateTime.MinValue, so the
						// row reads as expired.
						DateTime.TryParse(product.Element("To")?.Value, out var to);
						
						// Missing company elements become empty text in the row rather than
						// errors.
						var company = doc.Root.Descendants("Company").FirstOrDefault();

						listBoxLic.Items.Add(
							$"Общая лицензия для {company?.Element("Name")?.Value} {company?.Element("RegData")?.Element("INN")?.Value}/{company?.Element("RegData")?.Element("KPP")?.Value}. Срок действия {(to >= DateTime.Today ? "до " + to.ToLongDateString() : "истек " + to.ToLongDateString())}");
					}
					catch (Exception exc) {
						_logger.Error(exc, "Ошибка просмотра файла лицензии");
					}
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			listBoxLic = new ListBox();
			labelLicEnabled = new Label();
			buttonSetLicense = new Button();
			SuspendLayout();

			listBoxLic.BackColor = SystemColors.ControlLightLight;
			listBoxLic.FormattingEnabled = true;
			listBoxLic.Items.AddRange(new object[] { "СТрока1", "Строка2" });
			listBoxLic.Location = new Point(15, 25);
			listBoxLic.Name = "listBoxLic";
			listBoxLic.SelectionMode = SelectionMode.None;
			listBoxLic.Size = new Size(724, 134);
			listBoxLic.TabIndex = 7;

			labelLicEnabled.AutoSize = true;
			labelLicEnabled.Location = new Point(12, 9);
			labelLicEnabled.Name = "labelLicEnabled";
			labelLicEnabled.Size = new Size(118, 13);
			labelLicEnabled.TabIndex = 6;
			labelLicEnabled.Text = "Установленные лицензии:";

			buttonSetLicense.Location = new Point(15, 163);
			buttonSetLicense.Name = "buttonSetLicense";
			buttonSetLicense.Size = new Size(155, 29);
			buttonSetLicense.TabIndex = 5;
			buttonSetLicense.Text = "Установить лицензию";
			buttonSetLicense.UseVisualStyleBackColor = true;
			buttonSetLicense.Click += buttonSetLicense_Click;

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(760, 204);
			Controls.Add(listBoxLic);
			Controls.Add(labelLicEnabled);
			Controls.Add(buttonSetLicense);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "License";
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = "Лицензии";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
