// Stand-in for the certificate picker X509Certificate2UI.SelectFromCollection
// (System.Security.Cryptography.X509Certificates), which throws NotImplementedException under
// Mono. Called by src/ApiClass.cs and src/Classes/CertificateHelper.cs; declared in namespace
// DiadocSender so that code in DiadocSender and its sub-namespaces finds this one first. It shows
// a plain modal list of the certificates.
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace DiadocSender
{
    public static class X509Certificate2UI
    {
        /// <summary>
        /// Shows the certificates (subject, issuer, valid to) and returns the chosen ones, or an
        /// empty collection when the dialog is cancelled or nothing is chosen.
        /// </summary>
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            var chosen = new X509Certificate2Collection();
            using (var form = new Form())
            using (var list = new ListView())
            using (var label = new Label())
            using (var ok = new Button())
            using (var cancel = new Button())
            {
                form.Text = title;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(640, 320);
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;

                label.Text = message;
                label.Dock = DockStyle.Top;
                label.Height = 28;
                label.Padding = new Padding(6, 6, 6, 0);

                list.View = View.Details;
                list.FullRowSelect = true;
                list.HideSelection = false;
                list.MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection;
                list.Location = new Point(8, 32);
                list.Size = new Size(624, 240);
                list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                list.Columns.Add("Субъект", 240);
                list.Columns.Add("Издатель", 240);
                list.Columns.Add("Действителен до", 130);
                // A null collection just gives an empty list and an empty result here, whereas the
                // .NET Framework method throws ArgumentNullException.
                if (certificates != null)
                {
                    foreach (X509Certificate2 certificate in certificates)
                    {
                        var item = new ListViewItem(new[]
                        {
                            certificate.GetNameInfo(X509NameType.SimpleName, false),
                            certificate.GetNameInfo(X509NameType.SimpleName, true),
                            certificate.NotAfter.ToString("dd.MM.yyyy")
                        });
                        item.ToolTipText = certificate.Subject;
                        item.Tag = certificate;
                        list.Items.Add(item);
                    }
                }
                if (list.Items.Count > 0)
                    list.Items[0].Selected = true;
                list.DoubleClick += (s, e) => { if (list.SelectedItems.Count > 0) form.DialogResult = DialogResult.OK; };

                ok.Text = "ОК";
                ok.DialogResult = DialogResult.OK;
                ok.Size = new Size(90, 28);
                ok.Location = new Point(444, 282);
                ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                cancel.Text = "Отмена";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.Size = new Size(90, 28);
                cancel.Location = new Point(542, 282);
                cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

                form.Controls.Add(list);
                form.Controls.Add(label);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (form.ShowDialog() == DialogResult.OK)
                    foreach (ListViewItem item in list.SelectedItems)
                        chosen.Add((X509Certificate2)item.Tag);
            }
            return chosen;
        }
    }
}
