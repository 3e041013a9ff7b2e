/*
 * A fixed-size dialog with a file-pick button, a convert button, an info label and an exit button;
 * convert and exit start disabled, and only exit has a handler here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Tesseract;


using NLog;

namespace DiadocSender.Forms.ConvertForms 
{
    public class ConvertForms : Form 
    {
        private IContainer components;
        protected Button buttonExit;
        protected Button buttonConvert;
        protected Button buttonFolder;
        protected Label labelInfo;

        protected string[] SelectedFiles;

        /// <summary>
        /// Starts as an empty list, so readers never see null even before any conversion.
        /// </summary>
        public List<FileInfo> PreparedFiles { get; protected set; } = new List<FileInfo>();

        public ConvertForms()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonExit = new Button();
            buttonConvert = new Button();
            buttonFolder = new Button();
            labelInfo = new Label();
            SuspendLayout();
            // 
            // buttonExit
            // 
            buttonExit.Enabled = false;
            buttonExit.Location = new Point(452, 87);
            buttonExit.Name = "buttonExit";
            buttonExit.Size = new Size(118, 23);
            buttonExit.TabIndex = 7;
            buttonExit.Text = "Перейти к отправке";
            buttonExit.UseVisualStyleBackColor = true;
            buttonExit.Click += buttonExit_Click;
            // 
            // buttonConvert
            // 
            buttonConvert.BackColor = Color.Moccasin;
            buttonConvert.Enabled = false;
            buttonConvert.Location = new Point(452, 12);
            buttonConvert.Name = "buttonConvert";
            buttonConvert.Size = new Size(118, 53);
            buttonConvert.TabIndex = 6;
            buttonConvert.Text = "Конвертировать";
            buttonConvert.UseVisualStyleBackColor = false;
            // 
            // buttonFolder
            // 
            buttonFolder.Location = new Point(12, 12);
            buttonFolder.Name = "buttonFolder";
            buttonFolder.Size = new Size(104, 23);
            buttonFolder.TabIndex = 5;
            buttonFolder.Text = "Выбрать файл";
            buttonFolder.UseVisualStyleBackColor = true;
            // 
            // labelInfo
            // 
            labelInfo.Location = new Point(9, 52);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(437, 58);
            labelInfo.TabIndex = 4;
            labelInfo.Text = "фывввв";
            // 
            // ConvertForms
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(577, 121);
            Controls.Add(buttonExit);
            Controls.Add(buttonConvert);
            Controls.Add(buttonFolder);
            Controls.Add(labelInfo);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConvertForms";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "ConvertForms";
            ResumeLayout(false);
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }    
}
