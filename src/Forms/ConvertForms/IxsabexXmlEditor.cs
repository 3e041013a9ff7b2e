/*
 * Loads the sender's details, a client list and a signer list from an XML store, shows them in
 * bound text boxes and two read-only grids, and writes all three back when the user saves. Rows
 * are edited in place or through child editor dialogs opened from right-click menus. The form and
 * its handlers share ClientList, SignerList and Ixsabex. Grids pick up list changes only when
 * their binding source is detached and reattached or refreshed. The default signer is kept twice,
 * as IsDefault flags on the signers and as a key in LocalSettings, and every signer handler
 * updates both. Save runs Verify first and SaveData only when every field passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DiadocSender.Classes;
using DiadocSender.Forms.ConvertForms.IxsabexConvertFoms;
using DiadocSender.Special;

namespace DiadocSender.Forms.ConvertForms
{
    /// <summary>
    /// Modal dialog that returns DialogResult.OK after a successful save, or Cancel without saving.
    /// </summary>
    public class IxsabexXmlEditor : Form
    {
        /// <summary>
        /// Owns the binding sources, the tooltip and each context menu made on a right-click, so
        /// Dispose releases all of them.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private Button buttonCancel;
        private Button buttonOk;
        private Panel panel2;
        private GroupBox groupBoxSender;
        private TextBox textBoxAddress;
        private TextBox textBoxKpp;
        private TextBox textBoxInn;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox textBoxName;
        private Label label1;
        private BindingSource bindingSourceMain;
        private BindingSource bindingSourceCounter;
        private DataGridView dataGridViewCounter;
        private Label labelError;
        private Button buttonFile;
        private ToolTip toolTipThis;
        private Label label14;
        private GroupBox groupBoxBank;
        private TextBox textBoxBankCorAccount;
        private TextBox textBoxBankAccount;
        private TextBox textBoxBankName;
        private Label label18;
        private Label label17;
        private Label label16;
        private TextBox textBoxBic;
        private Label label15;
        private GroupBox groupBox2;
        private DataGridView dataGridViewSigner;
        private BindingSource bindingSourceSigner;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn innDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn kppDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn addressDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn PacketSend;
        private DataGridViewTextBoxColumn contractNumberDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn contractDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ContractAdditional;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripButtonGroupOperation;
        private ToolStripMenuItem ToolStripMenuItemCertificate;
        private ToolStripMenuItem ToolStripMenuItemSignerSnout;
        private TabControl tabControlThings;
        private TabPage tabPageSender;
        private TabPage tabPageSigner;
        private TabPage tabPageClient;
        /// <summary>
        /// Shared by both grids and holding only the latest right-click menu, which the next
        /// right-click on either grid disposes.
        /// </summary>
        private ContextMenuStrip contextMenuGrid;

        /// <summary>
        /// Bound to bindingSourceCounter, replaced by GetData when a document loads, changed by the
        /// client menu handlers, and handed to the store by SaveData.
        /// </summary>
        private List<IxsabexCounterRow> ClientList { get; set; } = new List<IxsabexCounterRow>();
        /// <summary>
        /// Stays null when GetData finds no document, and is then passed as null to SetIxsabexData
        /// on save.
        /// </summary>
        private IxsabexMain Ixsabex { get; set; }
        /// <summary>
        /// Bound to bindingSourceSigner. The handlers keep Keys unique by giving each new signer
        /// the largest Key plus one.
        /// </summary>
        public List<IxsabexSigner> SignerList { get; set; } = new List<IxsabexSigner>();

        public IxsabexXmlEditor()
        {
            // Must run before GetData, because GetData assigns DataSource on the binding sources
            // this call creates.
            InitializeComponent();

            // Clears the text that labelError is given at design time.
            labelError.Text = string.Empty;
            GetData();
        }

        /// <summary>
        /// If no document loads, the binding sources keep their design-time types, the client and
        /// signer lists stay empty and Ixsabex stays null.
        /// </summary>
        private void GetData()
        {
            // A null xDoc means nothing was read, so every list and binding keeps its initial
            // value.
            var store = new Special.IxsabexXml(true);

            if (store.xDoc == null)
            {
                return;
            }

            ClientList = store.GetIxsabexCounterList();
            Ixsabex = store.GetIxsabex();
            SignerList = store.GetIxsabexSignerList();
            // Marks as default the signer whose Key equals the stored key. If none matches, for
            // example when the stored key is 0, no signer is flagged.
            int defaultSignerKey = LocalSettings.Instance.DefaultSignerKey;
            SignerList.ForEach(f => { f.IsDefault = f.Key == defaultSignerKey; });

            // Replacing the design-time types with the loaded objects makes the grids and text
            // boxes show real data. bindingSourceMain binds nested paths such as Bank.Bic.
            bindingSourceMain.DataSource = Ixsabex;
            bindingSourceCounter.DataSource = ClientList;
            bindingSourceSigner.DataSource = SignerList;
        }

        /// <summary>
        /// Opens a new store and writes the sender, clients and signers in that order. Any
        /// exception from a setter leaves the method, so buttonOk_Click never sets DialogResult.OK
        /// after a failed write.
        /// </summary>
        private void SaveData()
        {
            var store = new Special.IxsabexXml(false);

            if (store.xDoc == null)
            {
                MessageBox.Show("Не найден файл со списком клиентов. Сведения не сохранены.", Constants.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                store.SetIxsabexData(Ixsabex);
                store.SetIxsabexCounteragents(ClientList);
                store.SetIxsabexSigner(SignerList);
            }
            catch (Exception)
            {
                throw;
            }
           
        }

        /// <summary>
        /// Checks each TextBox returned by GetAllControls, colors every box by its own result, and
        /// returns false if any box fails. A box that passes does not clear a failure found in an
        /// earlier box.
        /// </summary>
        private bool Verify()
        {
            var valid = true;

            labelError.Text = string.Empty;

            foreach (TextBox field in this.GetAllControls<TextBox>())
            {
                var check = true;
                // An empty box fails unless its parent is groupBoxBank, so bank fields other than
                // the BIC may be left blank.
                if (string.IsNullOrEmpty(field.Text))
                {
                    if (field.Parent.Name != "groupBoxBank")
                    {
                        check = false;
                        valid = check;
                    }
                }
                if (field.Name == "textBoxInn" || field.Name == "textBoxOrgInn")
                {
                    // Utilities.CheckInn decides INN validity. An empty INN has already failed the
                    // emptiness rule above.
                    if (!Special.Utilities.CheckInn(field.Text))
                    {
                        check = false;
                    }
                }
                if (field.Name == "textBoxKpp")
                {
                    // Only the length is checked, so "12345678" (8 characters) fails while 9
                    // letters pass. MaxLength 9 stops longer input.
                    if (field.Text.Length != 9)
                    {
                        check = false;
                    }
                }
                if (field.Name == "textBoxArray" || field.Name == "textBoxStatus")
                {
                    // For boxes with these names, exactly one digit is accepted. Empty text yields
                    // '\0' from FirstOrDefault, which is not a digit, so it fails.
                    if (field.Text.Length > 1 || !char.IsDigit(field.Text.FirstOrDefault()))
                    {
                        check = false;
                    }
                }

                if (field.Name == "textBoxBic")
                {
                    // The BIC must be exactly 9 digits even though it sits in the bank group, so
                    // an empty BIC fails. "04452522A" fails because of its letter.
                    if (field.Text.Length == 0 || field.Text.Length != 9 || field.Text.Any(a => !char.IsDigit(a)))
                    {
                        check = false;
                    }
                }

                // Called for passing boxes too, so each box shows its current state.
                field.ColorByValidity(check);
                if (!check)
                {
                    valid = check;
                }
            }

            if (!valid)
            {
                // Only this summary text is shown. Each failing box is marked by its color.
                labelError.Text = "Имеются некорректно введеные сведения.";
            }

            return valid;
        }

        private void dataGridViewCounter_MouseClick(object sender, MouseEventArgs e)
        {
            var dgw = sender as DataGridView;

            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dgw.HitTest(e.X, e.Y);

                // Moves Current to the clicked row before the menu opens, because every menu
                // handler acts on bindingSourceCounter.Current. On an empty list or outside the
                // rows the menu offers only Add.
                if (hit.RowIndex >= 0)
                {
                    bindingSourceCounter.Position = hit.RowIndex;
                    dgw.Rows[hit.RowIndex].Selected = true;
                }
                
                // New items and handlers are made on every right-click and belong to the menu
                // built below.
                var addItem = new ToolStripMenuItem {Text = "Создать нового клиента"};
                addItem.Click += MenuItemAdd_Click;
                var cloneItem = new ToolStripMenuItem {Text = "Копировать выделенного клиента"};
                cloneItem.Click += MenuItemClone_Click;
                var removeItem = new ToolStripMenuItem {Text = "Удалить выделенного клиента"};
                removeItem.Click += MenuItemRemove_Click;
                var editItem = new ToolStripMenuItem {Text = "Редактировать выделенного клиента"};
                editItem.Click += MenuItemEdit_Click;
                
                // The menu of the last right click is released with the next one or with the form.
                contextMenuGrid?.Dispose();
                var cms = contextMenuGrid = new ContextMenuStrip(components);
                if (hit.RowIndex < 0)
                {
                    cms.Items.AddRange(new ToolStripItem[] {addItem});
                }
                else
                {
                    cms.Items.AddRange(new ToolStripItem[] {addItem, cloneItem, removeItem, new ToolStripSeparator(), editItem});
                }

                if (dgw != null)
                {
                    // Uses the cursor's current screen position converted to grid coordinates,
                    // rather than e.X and e.Y.
                    Point cursorPosition = dgw.PointToClient(Cursor.Position);
                    cms.Show(dgw, cursorPosition);
                }
            }
        }

        /// <summary>
        /// Edits the current client object in place. Every Id, including the client's own, goes to
        /// IxsabexRowEdit, and IsNew = false marks the row as existing. Refresh is needed because
        /// the list raises no change events.
        /// </summary>
        private void MenuItemEdit_Click(object sender, EventArgs e)
        {
            if (bindingSourceCounter.Count == 0)
            {
                return;
            }

            IxsabexCounterRow client = (IxsabexCounterRow)bindingSourceCounter.Current;
            var ids = ClientList.Select(s => s.Id).ToArray();
            client.IsNew = false;
            var editor = new IxsabexRowEdit(client, ids);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                dataGridViewCounter.Refresh();
            }
        }

        private void MenuItemRemove_Click(object sender, EventArgs e)
        {
            if (bindingSourceCounter.Count == 0)
            {
                return;
            }

            // Captured before the confirmation box, so the row removed is the one that was current
            // when the menu item was clicked.
            IxsabexCounterRow client = (IxsabexCounterRow)bindingSourceCounter.Current;
            var answer = MessageBox.Show("Удалить выделенную запись?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (answer == DialogResult.Yes)
            {
                // ClientList is a plain List<T> and raises no change events. Detaching and
                // reattaching the source makes the grid reread it.
                bindingSourceCounter.DataSource = null;
                ClientList.Remove(client);
                bindingSourceCounter.DataSource = ClientList;
            }
        }

        private void MenuItemClone_Click(object sender, EventArgs e)
        {
            if (bindingSourceCounter.Count == 0)
            {
                return;
            }

            IxsabexCounterRow client = (IxsabexCounterRow)bindingSourceCounter.Current;
            // The copy is edited and added only on OK, so Cancel leaves ClientList untouched.
            IxsabexCounterRow newClient = client.Clone();
            newClient.IsNew = true;
            // The source stays detached while the dialog is open and is always reattached
            // afterwards, whether the dialog returns OK or Cancel.
            bindingSourceCounter.DataSource = null;
            var ids = ClientList.Select(s => s.Id).ToArray();
            var editor = new IxsabexRowEdit(newClient, ids);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                ClientList.Add(newClient);
            }
            bindingSourceCounter.DataSource = ClientList;
        }

        private void MenuItemAdd_Click(object sender, EventArgs e)
        {
            // The new row joins ClientList only when the editor returns OK.
            IxsabexCounterRow newClient = new IxsabexCounterRow{IsNew = true};
            bindingSourceCounter.DataSource = null;
            // Ids of existing clients are passed to the editor along with the new row.
            var ids = ClientList.Select(s => s.Id).ToArray();
            var editor= new IxsabexRowEdit(newClient, ids);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                ClientList.Add(newClient);
            }
            bindingSourceCounter.DataSource = ClientList;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // If a check fails, the form stays open with the boxes colored and labelError set, and
            // nothing is saved.
            if (!Verify())
            {
                return;
            }

            SaveData();
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives buttonCancel DialogResult.Cancel and makes it the form's
            // CancelButton, so Esc closes the form the same way.
            DialogResult = DialogResult.Cancel;
        }

        private void buttonFile_Click(object sender, EventArgs e)
        {
            // Falls back to Constants.DefaultFolderPath when the ServicePath setting is empty.
            string path = string.IsNullOrEmpty(LocalSettings.GetValue("ServicePath"))
                ? Constants.DefaultFolderPath
                : LocalSettings.GetValue("ServicePath");

            // Opens Explorer with IxsabexCounteragents.xml selected. The path is quoted so spaces
            // in it survive.
            System.Diagnostics.Process.Start("explorer.exe", $@"/select, ""{System.IO.Path.Combine(path, "IxsabexCounteragents.xml")}""");
        }

        private void dataGridViewSigner_MouseClick(object sender, MouseEventArgs e)
        {
            var dgw = sender as DataGridView;

            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dgw.HitTest(e.X, e.Y);

                // As in the client grid, the clicked row becomes Current so the menu handlers act
                // on it.
                if (hit.RowIndex >= 0)
                {
                    bindingSourceSigner.Position = hit.RowIndex;
                    dgw.Rows[hit.RowIndex].Selected = true;
                }

                var defaultItem = new ToolStripMenuItem { Text = "Подписывать этой подписью по-умолчанию" };
                defaultItem.Click += MenuItemSignDefault_Click;
                var addItem = new ToolStripMenuItem { Text = "Добавить запись о подписывающем лице" };
                addItem.Click += MenuItemSignAdd_Click;
                var cloneItem = new ToolStripMenuItem { Text = "Копировать запись о подписывающем лице" };
                cloneItem.Click += MenuItemSignClone_Click;
                var removeItem = new ToolStripMenuItem { Text = "Удалить выделенную запись" };
                removeItem.Click += MenuItemSignRemove_Click;
                var editItem = new ToolStripMenuItem { Text = "Редактировать сведения о подписывающем лице" };
                editItem.Click += MenuItemSignEdit_Click;


                // The menu of the last right click is released with the next one or with the form.
                contextMenuGrid?.Dispose();
                var cms = contextMenuGrid = new ContextMenuStrip(components);
                if (hit.RowIndex < 0)
                {
                    cms.Items.AddRange(new ToolStripItem[] { addItem });
                }
                else
                {
                    // On a row the menu adds "set as default", separated from the add, copy and
                    // remove items.
                    cms.Items.AddRange(new ToolStripItem[] { defaultItem, new ToolStripSeparator(), addItem, cloneItem,removeItem, new ToolStripSeparator(), editItem });
                }

                if (dgw != null)
                {
                    Point cursorPosition = dgw.PointToClient(Cursor.Position);
                    cms.Show(dgw, cursorPosition);
                }
            }
        }

        private void MenuItemSignEdit_Click(object sender, EventArgs e)
        {
            if (bindingSourceSigner.Count == 0)
            {
                return;
            }

            // Edits the current signer in place. Key and IsDefault are not reassigned here.
            var editor = new IxsabexSignerEditor((IxsabexSigner)bindingSourceSigner.Current);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                dataGridViewSigner.Refresh();
            }
        }

        private void MenuItemSignRemove_Click(object sender, EventArgs e)
        {
            if (bindingSourceSigner.Count == 0)
            {
                return;
            }
            var signer = (IxsabexSigner)bindingSourceSigner.Current;
            if (MessageBox.Show(@"Удалить выделенную запись о подписывающем лице?", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bindingSourceSigner.DataSource = null;
                // If the removed signer was the default, the smallest remaining Key takes over.
                // With Keys 1, 3 and 5 and default 1 removed, Key 3 becomes default and is stored.
                // An emptied list stores 0, which matches no signer on the next load.
                SignerList.Remove(signer);
                if (signer.IsDefault)
                {
                    if (SignerList.Count > 0)
                    {
                        var key = SignerList.Min(m => m.Key);
                        SignerList.FirstOrDefault(f => f.Key == key).IsDefault = true;
                        // LocalSettings changes here, at once, rather than in SaveData.
                        LocalSettings.Instance.DefaultSignerKey = key;
                    }
                    else
                    {
                        LocalSettings.Instance.DefaultSignerKey = 0;
                    }
                }
                bindingSourceSigner.DataSource = SignerList;
            }
        }

        private void MenuItemSignClone_Click(object sender, EventArgs e)
        {
            if (bindingSourceSigner.Count == 0)
            {
                return;
            }

            var clone = ((IxsabexSigner)bindingSourceSigner.Current).Clone();
            bindingSourceSigner.DataSource = null;
            var editor = new IxsabexSignerEditor(clone);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // The list has at least one signer, because Count was checked above. With Keys 1
                // and 3 the copy gets 4, and IsDefault is cleared so only one signer stays
                // default.
                var key = SignerList.Max(m => m.Key);
                clone.Key = key+1;
                clone.IsDefault = false;
                SignerList.Add(clone);
            }
            bindingSourceSigner.DataSource = SignerList;
        }

        private void MenuItemSignAdd_Click(object sender, EventArgs e)
        {
            var newSigner = new IxsabexSigner();
            bindingSourceSigner.DataSource = null;
            var editor = new IxsabexSignerEditor(newSigner);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // The first signer of an empty list gets Key 1, and otherwise the largest Key plus
                // one.
                var key = SignerList.Count > 0 ? SignerList.Max(m => m.Key) : 0;
                newSigner.Key = key + 1;
                SignerList.Add(newSigner);
            }

            bindingSourceSigner.DataSource = SignerList;
        }

        /// <summary>
        /// Sets IsDefault only on the signer with the chosen Key, clears it on every other signer,
        /// and writes the key to LocalSettings immediately instead of waiting for SaveData.
        /// </summary>
        private void MenuItemSignDefault_Click(object sender, EventArgs e)
        {
            if (bindingSourceSigner.Count == 0)
            {
                return;
            }

            var signer = (IxsabexSigner)bindingSourceSigner.Current;
            ((List<IxsabexSigner>) bindingSourceSigner.DataSource).ForEach(f => { f.IsDefault = (f.Key == signer.Key); });
            LocalSettings.Instance.DefaultSignerKey = signer.Key;
            dataGridViewSigner.Refresh();
        }

        /// <summary>
        /// Writes the chosen certificate's SerialNumber into ProfileStamp of every selected client
        /// row. If no certificate is chosen, nothing changes. The menu sits on toolStrip1, which
        /// the designer hides.
        /// </summary>
        private void ToolStripMenuItemCertificate_Click(object sender, EventArgs e)
        {
            var certificate = CertificateHelper.GetSertificate();
            if (certificate == null)
            {
                return;
            }

            foreach (var row in dataGridViewCounter.SelectedRows.Cast<DataGridViewRow>())
            {
                (row.DataBoundItem as IxsabexCounterRow).ProfileStamp = certificate.SerialNumber;
            }
        }

        private void ToolStripMenuItemSignerSnout_Click(object sender, EventArgs e)
        {
            // Takes the signer from the signer grid's current row, whichever tab is showing.
            var signer = dataGridViewSigner.CurrentRow.DataBoundItem as IxsabexSigner;
            if (signer == null)
            {
                return;
            }

            if (MessageBox.Show($"Присвоить для выделенных клиентов {signer.DisplaySigner} как подписывающее лицо?", "Подписывающее лицо", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (var row in dataGridViewCounter.SelectedRows.Cast<DataGridViewRow>())
                {
                    (row.DataBoundItem as IxsabexCounterRow).SignerId = signer.Key.ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases everything registered in components, including the last context menu built
            // on a right-click.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs: sender and bank details bound to bindingSourceMain, the signer grid
        /// and the client grid. Both grids are read-only with full-row selection, and all edits go
        /// through the right-click menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonFile = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridViewSigner = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceSigner = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxSender = new System.Windows.Forms.GroupBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.textBoxKpp = new System.Windows.Forms.TextBox();
            this.textBoxInn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewCounter = new System.Windows.Forms.DataGridView();
            this.PacketSend = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ContractAdditional = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTipThis = new System.Windows.Forms.ToolTip(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.groupBoxBank = new System.Windows.Forms.GroupBox();
            this.textBoxBankCorAccount = new System.Windows.Forms.TextBox();
            this.textBoxBankAccount = new System.Windows.Forms.TextBox();
            this.textBoxBankName = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxBic = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonGroupOperation = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemCertificate = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSignerSnout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlThings = new System.Windows.Forms.TabControl();
            this.tabPageSender = new System.Windows.Forms.TabPage();
            this.tabPageSigner = new System.Windows.Forms.TabPage();
            this.tabPageClient = new System.Windows.Forms.TabPage();
            this.bindingSourceMain = new System.Windows.Forms.BindingSource(this.components);
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.innDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kppDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contractNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contractDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceCounter = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSigner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSigner)).BeginInit();
            this.groupBoxSender.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCounter)).BeginInit();
            this.groupBoxBank.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControlThings.SuspendLayout();
            this.tabPageSender.SuspendLayout();
            this.tabPageSigner.SuspendLayout();
            this.tabPageClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCounter)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelError);
            this.panel1.Controls.Add(this.buttonFile);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 442);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(982, 37);
            this.panel1.TabIndex = 4;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Location = new System.Drawing.Point(112, 13);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(127, 13);
            this.labelError.TabIndex = 6;
            this.labelError.Text = "Основание полномочий";
            // 
            // buttonFile
            // 
            this.buttonFile.Location = new System.Drawing.Point(12, 8);
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.Size = new System.Drawing.Size(75, 23);
            this.buttonFile.TabIndex = 2;
            this.buttonFile.Text = "Перейти";
            this.toolTipThis.SetToolTip(this.buttonFile, "Перейти к расположению файла - хранилища редактируемой информации");
            this.buttonFile.UseVisualStyleBackColor = true;
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(895, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Отмена";
            this.toolTipThis.SetToolTip(this.buttonCancel, "Закрыть форму без сохранения изменений");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(804, 8);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "Сохранить";
            this.toolTipThis.SetToolTip(this.buttonOk, "Сохранить и закрыть форму");
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(968, 410);
            this.panel2.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridViewSigner);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(968, 410);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Подпиcывающие лица";
            // 
            // dataGridViewSigner
            // 
            this.dataGridViewSigner.AllowUserToAddRows = false;
            this.dataGridViewSigner.AllowUserToDeleteRows = false;
            this.dataGridViewSigner.AutoGenerateColumns = false;
            this.dataGridViewSigner.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewSigner.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSigner.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridViewSigner.DataSource = this.bindingSourceSigner;
            this.dataGridViewSigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSigner.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewSigner.Name = "dataGridViewSigner";
            this.dataGridViewSigner.ReadOnly = true;
            this.dataGridViewSigner.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSigner.Size = new System.Drawing.Size(962, 391);
            this.dataGridViewSigner.TabIndex = 0;
            this.dataGridViewSigner.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSigner_MouseClick);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "IsDefault";
            this.Column1.HeaderText = "По-умолчанию";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "DisplaySigner";
            this.Column2.HeaderText = "Подписывающее лицо";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // groupBoxSender
            // 
            this.groupBoxSender.Controls.Add(this.textBoxAddress);
            this.groupBoxSender.Controls.Add(this.textBoxKpp);
            this.groupBoxSender.Controls.Add(this.textBoxInn);
            this.groupBoxSender.Controls.Add(this.label4);
            this.groupBoxSender.Controls.Add(this.label3);
            this.groupBoxSender.Controls.Add(this.label2);
            this.groupBoxSender.Controls.Add(this.textBoxName);
            this.groupBoxSender.Controls.Add(this.label1);
            this.groupBoxSender.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSender.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSender.Name = "groupBoxSender";
            this.groupBoxSender.Size = new System.Drawing.Size(968, 127);
            this.groupBoxSender.TabIndex = 0;
            this.groupBoxSender.TabStop = false;
            this.groupBoxSender.Text = "Реквизиты отправителя";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Address", true));
            this.textBoxAddress.Location = new System.Drawing.Point(100, 89);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(719, 20);
            this.textBoxAddress.TabIndex = 7;
            // 
            // textBoxKpp
            // 
            this.textBoxKpp.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Kpp", true));
            this.textBoxKpp.Location = new System.Drawing.Point(100, 65);
            this.textBoxKpp.MaxLength = 9;
            this.textBoxKpp.Name = "textBoxKpp";
            this.textBoxKpp.Size = new System.Drawing.Size(151, 20);
            this.textBoxKpp.TabIndex = 6;
            // 
            // textBoxInn
            // 
            this.textBoxInn.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxInn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Inn", true));
            this.textBoxInn.Location = new System.Drawing.Point(101, 43);
            this.textBoxInn.MaxLength = 12;
            this.textBoxInn.Name = "textBoxInn";
            this.textBoxInn.Size = new System.Drawing.Size(150, 20);
            this.textBoxInn.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Адрес";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "КПП";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "ИНН";
            // 
            // textBoxName
            // 
            this.textBoxName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Name", true));
            this.textBoxName.Location = new System.Drawing.Point(101, 20);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(719, 20);
            this.textBoxName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Наименование";
            // 
            // dataGridViewCounter
            // 
            this.dataGridViewCounter.AllowUserToAddRows = false;
            this.dataGridViewCounter.AllowUserToDeleteRows = false;
            this.dataGridViewCounter.AutoGenerateColumns = false;
            this.dataGridViewCounter.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewCounter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCounter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.innDataGridViewTextBoxColumn,
            this.kppDataGridViewTextBoxColumn,
            this.addressDataGridViewTextBoxColumn,
            this.PacketSend,
            this.contractNumberDataGridViewTextBoxColumn,
            this.contractDateDataGridViewTextBoxColumn,
            this.ContractAdditional});
            this.dataGridViewCounter.DataSource = this.bindingSourceCounter;
            this.dataGridViewCounter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCounter.Location = new System.Drawing.Point(3, 26);
            this.dataGridViewCounter.Name = "dataGridViewCounter";
            this.dataGridViewCounter.ReadOnly = true;
            this.dataGridViewCounter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCounter.Size = new System.Drawing.Size(968, 387);
            this.dataGridViewCounter.TabIndex = 3;
            this.dataGridViewCounter.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewCounter_MouseClick);
            // 
            // PacketSend
            // 
            this.PacketSend.DataPropertyName = "PacketSend";
            this.PacketSend.HeaderText = "Пакет";
            this.PacketSend.Name = "PacketSend";
            this.PacketSend.ReadOnly = true;
            this.PacketSend.Width = 60;
            // 
            // ContractAdditional
            // 
            this.ContractAdditional.DataPropertyName = "ContractAdditional";
            this.ContractAdditional.HeaderText = "Договор: дополнительные сведения";
            this.ContractAdditional.Name = "ContractAdditional";
            this.ContractAdditional.ReadOnly = true;
            this.ContractAdditional.Width = 195;
            // 
            // toolTipThis
            // 
            this.toolTipThis.AutoPopDelay = 10000;
            this.toolTipThis.InitialDelay = 200;
            this.toolTipThis.ReshowDelay = 100;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(968, 23);
            this.label14.TabIndex = 5;
            this.label14.Text = "Список клиентов";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBoxBank
            // 
            this.groupBoxBank.Controls.Add(this.textBoxBankCorAccount);
            this.groupBoxBank.Controls.Add(this.textBoxBankAccount);
            this.groupBoxBank.Controls.Add(this.textBoxBankName);
            this.groupBoxBank.Controls.Add(this.label18);
            this.groupBoxBank.Controls.Add(this.label17);
            this.groupBoxBank.Controls.Add(this.label16);
            this.groupBoxBank.Controls.Add(this.textBoxBic);
            this.groupBoxBank.Controls.Add(this.label15);
            this.groupBoxBank.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxBank.Location = new System.Drawing.Point(3, 130);
            this.groupBoxBank.Name = "groupBoxBank";
            this.groupBoxBank.Size = new System.Drawing.Size(968, 72);
            this.groupBoxBank.TabIndex = 2;
            this.groupBoxBank.TabStop = false;
            this.groupBoxBank.Text = "Банковские реквизиты";
            // 
            // textBoxBankCorAccount
            // 
            this.textBoxBankCorAccount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Bank.CorAccount", true));
            this.textBoxBankCorAccount.Location = new System.Drawing.Point(467, 43);
            this.textBoxBankCorAccount.MaxLength = 20;
            this.textBoxBankCorAccount.Name = "textBoxBankCorAccount";
            this.textBoxBankCorAccount.Size = new System.Drawing.Size(187, 20);
            this.textBoxBankCorAccount.TabIndex = 7;
            // 
            // textBoxBankAccount
            // 
            this.textBoxBankAccount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Bank.Account", true));
            this.textBoxBankAccount.Location = new System.Drawing.Point(100, 43);
            this.textBoxBankAccount.MaxLength = 20;
            this.textBoxBankAccount.Name = "textBoxBankAccount";
            this.textBoxBankAccount.Size = new System.Drawing.Size(187, 20);
            this.textBoxBankAccount.TabIndex = 6;
            // 
            // textBoxBankName
            // 
            this.textBoxBankName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Bank.BankName", true));
            this.textBoxBankName.Location = new System.Drawing.Point(330, 17);
            this.textBoxBankName.Name = "textBoxBankName";
            this.textBoxBankName.Size = new System.Drawing.Size(490, 20);
            this.textBoxBankName.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(327, 46);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(134, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Корреспондентский счет";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(13, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(87, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Расчетный счет";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(241, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Наименование";
            // 
            // textBoxBic
            // 
            this.textBoxBic.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceMain, "Bank.Bic", true));
            this.textBoxBic.Location = new System.Drawing.Point(100, 17);
            this.textBoxBic.MaxLength = 9;
            this.textBoxBic.Name = "textBoxBic";
            this.textBoxBic.Size = new System.Drawing.Size(100, 20);
            this.textBoxBic.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "БИК";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonGroupOperation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 307);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(923, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButtonGroupOperation
            // 
            this.toolStripButtonGroupOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCertificate,
            this.ToolStripMenuItemSignerSnout});
            this.toolStripButtonGroupOperation.Image = global::DiadocSender.Properties.Resources.Face_group_masked_people_icon16x16;
            this.toolStripButtonGroupOperation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupOperation.Name = "toolStripButtonGroupOperation";
            this.toolStripButtonGroupOperation.Size = new System.Drawing.Size(154, 22);
            this.toolStripButtonGroupOperation.Text = "Групповые операции";
            this.toolStripButtonGroupOperation.ToolTipText = "Групповые операции для выделенны клиентов";
            // 
            // ToolStripMenuItemCertificate
            // 
            this.ToolStripMenuItemCertificate.Name = "ToolStripMenuItemCertificate";
            this.ToolStripMenuItemCertificate.Size = new System.Drawing.Size(243, 22);
            this.ToolStripMenuItemCertificate.Text = "Присвоить сеотификат ЭП";
            this.ToolStripMenuItemCertificate.Click += new System.EventHandler(this.ToolStripMenuItemCertificate_Click);
            // 
            // ToolStripMenuItemSignerSnout
            // 
            this.ToolStripMenuItemSignerSnout.Name = "ToolStripMenuItemSignerSnout";
            this.ToolStripMenuItemSignerSnout.Size = new System.Drawing.Size(243, 22);
            this.ToolStripMenuItemSignerSnout.Text = "Указать подписывающее лицо";
            this.ToolStripMenuItemSignerSnout.Click += new System.EventHandler(this.ToolStripMenuItemSignerSnout_Click);
            // 
            // tabControlThings
            // 
            this.tabControlThings.Controls.Add(this.tabPageSender);
            this.tabControlThings.Controls.Add(this.tabPageSigner);
            this.tabControlThings.Controls.Add(this.tabPageClient);
            this.tabControlThings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlThings.Location = new System.Drawing.Point(0, 0);
            this.tabControlThings.Name = "tabControlThings";
            this.tabControlThings.SelectedIndex = 0;
            this.tabControlThings.Size = new System.Drawing.Size(982, 442);
            this.tabControlThings.TabIndex = 7;
            // 
            // tabPageSender
            // 
            this.tabPageSender.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSender.Controls.Add(this.groupBoxBank);
            this.tabPageSender.Controls.Add(this.groupBoxSender);
            this.tabPageSender.Location = new System.Drawing.Point(4, 22);
            this.tabPageSender.Name = "tabPageSender";
            this.tabPageSender.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSender.Size = new System.Drawing.Size(974, 416);
            this.tabPageSender.TabIndex = 0;
            this.tabPageSender.Text = "Отправитель";
            // 
            // tabPageSigner
            // 
            this.tabPageSigner.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSigner.Controls.Add(this.panel2);
            this.tabPageSigner.Location = new System.Drawing.Point(4, 22);
            this.tabPageSigner.Name = "tabPageSigner";
            this.tabPageSigner.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSigner.Size = new System.Drawing.Size(974, 416);
            this.tabPageSigner.TabIndex = 1;
            this.tabPageSigner.Text = "Подписывающие лица";
            // 
            // tabPageClient
            // 
            this.tabPageClient.Controls.Add(this.dataGridViewCounter);
            this.tabPageClient.Controls.Add(this.label14);
            this.tabPageClient.Location = new System.Drawing.Point(4, 22);
            this.tabPageClient.Name = "tabPageClient";
            this.tabPageClient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageClient.Size = new System.Drawing.Size(974, 416);
            this.tabPageClient.TabIndex = 2;
            this.tabPageClient.Text = "Контрагенты отправителя (клиенты)";
            this.tabPageClient.UseVisualStyleBackColor = true;
            // 
            // bindingSourceMain
            // 
            this.bindingSourceMain.DataSource = typeof(IxsabexMain);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Код клиента";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.Width = 70;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Наименование";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 300;
            // 
            // innDataGridViewTextBoxColumn
            // 
            this.innDataGridViewTextBoxColumn.DataPropertyName = "Inn";
            this.innDataGridViewTextBoxColumn.FillWeight = 50F;
            this.innDataGridViewTextBoxColumn.HeaderText = "ИНН";
            this.innDataGridViewTextBoxColumn.Name = "innDataGridViewTextBoxColumn";
            this.innDataGridViewTextBoxColumn.ReadOnly = true;
            this.innDataGridViewTextBoxColumn.Width = 80;
            // 
            // kppDataGridViewTextBoxColumn
            // 
            this.kppDataGridViewTextBoxColumn.DataPropertyName = "Kpp";
            this.kppDataGridViewTextBoxColumn.HeaderText = "КПП";
            this.kppDataGridViewTextBoxColumn.Name = "kppDataGridViewTextBoxColumn";
            this.kppDataGridViewTextBoxColumn.ReadOnly = true;
            this.kppDataGridViewTextBoxColumn.Width = 80;
            // 
            // addressDataGridViewTextBoxColumn
            // 
            this.addressDataGridViewTextBoxColumn.DataPropertyName = "Address";
            this.addressDataGridViewTextBoxColumn.HeaderText = "Адрес";
            this.addressDataGridViewTextBoxColumn.Name = "addressDataGridViewTextBoxColumn";
            this.addressDataGridViewTextBoxColumn.ReadOnly = true;
            this.addressDataGridViewTextBoxColumn.Width = 300;
            // 
            // contractNumberDataGridViewTextBoxColumn
            // 
            this.contractNumberDataGridViewTextBoxColumn.DataPropertyName = "ContractNumber";
            this.contractNumberDataGridViewTextBoxColumn.HeaderText = "Номер договора";
            this.contractNumberDataGridViewTextBoxColumn.Name = "contractNumberDataGridViewTextBoxColumn";
            this.contractNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // contractDateDataGridViewTextBoxColumn
            // 
            this.contractDateDataGridViewTextBoxColumn.DataPropertyName = "ContractDate";
            this.contractDateDataGridViewTextBoxColumn.HeaderText = "Дата договора";
            this.contractDateDataGridViewTextBoxColumn.Name = "contractDateDataGridViewTextBoxColumn";
            this.contractDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindingSourceCounter
            // 
            this.bindingSourceCounter.DataSource = typeof(IxsabexCounterList);
            // 
            // IxsabexXmlEditor
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(982, 479);
            this.Controls.Add(this.tabControlThings);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Name = "IxsabexXmlEditor";
            this.ShowIcon = false;
            this.Text = "Редактор сведений об отправителе и контрагентах";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSigner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSigner)).EndInit();
            this.groupBoxSender.ResumeLayout(false);
            this.groupBoxSender.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCounter)).EndInit();
            this.groupBoxBank.ResumeLayout(false);
            this.groupBoxBank.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControlThings.ResumeLayout(false);
            this.tabPageSender.ResumeLayout(false);
            this.tabPageSigner.ResumeLayout(false);
            this.tabPageClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCounter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
