// Stand-in for the company's form framework Obdalin.Controls (not to be had): the base form, data
// containers, fields, grids, toolbar and pick window that MT30B's forms use, written from their callers.
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Applib.APMT30;
using Obdalin.Framework;

namespace Obdalin.Controls
{
    public class LoadBlockEventArgs : EventArgs
    {
        public LoadBlockEventArgs(TagDBMoveMethod loadMethod) { LoadMethod = loadMethod; }
        public TagDBMoveMethod LoadMethod { get; }
    }
    public class SaveRowEventArgs : EventArgs { }
    public class BeforeDataDeleteEventArgs : EventArgs { public bool CalcelDelete { get; set; } }
    public class AfterDataDeleteEventArgs : EventArgs { }
    public class BeforeActionEventArgs : EventArgs { }
    public class BrowerChangeEventArgs : EventArgs { }
    public class CancelEditEventArgs : EventArgs { }
    public class CheckOutEventArgs : EventArgs { public object NewValue { get; set; } }
    public class WinBeforeSelectEventArgs : EventArgs { }
    public class FunMenusEventArgs : EventArgs
    {
        public FunMenusEventArgs(string menuKey) { MenuKey = menuKey; }
        public string MenuKey { get; }
    }
    public class FunButtonsEventArgs : EventArgs
    {
        public FunButtonsEventArgs(FunButtonsEventType eventType) { EventType = eventType; }
        public FunButtonsEventType EventType { get; }
        /// <summary>Set by a handler: the toolbar then skips its default action.</summary>
        public bool ClickOK { get; set; }
    }

    public delegate void LoadBlockEventHandler(object sender, LoadBlockEventArgs e);
    public delegate void SaveRowEventHandler(object sender, SaveRowEventArgs e);
    public delegate void BeforeDataDeleteEventHandler(object sender, BeforeDataDeleteEventArgs e);
    public delegate void AfterDataDeleteEventHandler(object sender, AfterDataDeleteEventArgs e);
    public delegate void BeforeActionEventHandler(object sender, BeforeActionEventArgs e);
    public delegate void BrowerChangeEventHandler(object sender, BrowerChangeEventArgs e);
    public delegate void CancelEditEventHandler(object sender, CancelEditEventArgs e);
    public delegate void dgWinBeforeSelectEventHandler(object sender, WinBeforeSelectEventArgs e);
    public delegate void FunButtonsEventHangler(object sender, FunButtonsEventArgs e);
    public delegate void FunMenusEventHangler(object sender, FunMenusEventArgs e);

    public class TabTControl : TabControl { }

    /// <summary>Stand-in for a docking library: a form shown in it fills it, the newest in front.</summary>
    public class DockPanel : Panel { }

    public class BaseForm : Form
    {
        public DataContainer SelectDataConH { get; set; }
        public DataContainer SelectDataConD { get; set; }
        public string dataGuid;
        /// <summary>The panel the form is docked in, else null.</summary>
        public DockPanel DockPanel { get; private set; }

        public void Show(DockPanel dockPanel)
        {
            if (dockPanel == null) Show();
            else Show(dockPanel, DockState.Document);
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            DockPanel = dockPanel;
            TopLevel = false;
            Dock = DockStyle.Fill;
            dockPanel.Controls.Add(this);
            Show();
            BringToFront();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (SelectDataConH == null && SelectDataConD != null) SelectDataConD.DBMove(TagDBMoveMethod.First);
        }

        /// <summary>The toolbar's default action for a button that no handler took.</summary>
        internal void FunButtonDefault(FunButtonsEventType type)
        {
            DataContainer main = SelectDataConH ?? SelectDataConD;
            if (main == null) return;
            Control focused = ActiveControl;
            while (focused != null && focused != SelectDataConH && focused != SelectDataConD) focused = focused.Parent;
            DataContainer target = (DataContainer)focused ?? main;
            switch (type)
            {
                case FunButtonsEventType.First:
                case FunButtonsEventType.Prior:
                case FunButtonsEventType.Next:
                case FunButtonsEventType.Last:
                    main.MoveRow(type);
                    if (main != SelectDataConD) SelectDataConD?.ReLoad();
                    main.RaiseBrowerChange();
                    break;
                case FunButtonsEventType.Append: target.Append(); break;
                case FunButtonsEventType.Edit: target.Edit(); break;
                case FunButtonsEventType.Delete: target.Delete(); break;
                case FunButtonsEventType.Save: target.Save(); break;
                case FunButtonsEventType.CancelEdit: target.Cancel(); break;
            }
        }
    }

    /// <summary>Holds an ExchTable and shows its current row in the fields and grids inside it.</summary>
    public class DataContainer : Panel
    {
        readonly BindingSource source = new BindingSource();
        readonly List<InputTextBox> fields = new List<InputTextBox>();
        readonly List<DataGridViews> grids = new List<DataGridViews>();
        ExchTable exchTable;
        TagDBMoveMethod lastMethod;

        public DataContainer()
        {
            source.CurrentChanged += (s, e) => ShowRow();
            source.ListChanged += (s, e) => ShowRow();
        }

        public bool SaveChkOut { get; set; }
        public bool DataKeyBlank { get; set; }
        public TagContainerType ContainerType { get; set; }
        public TagEditMode DataEditMode { get; private set; }

        public event LoadBlockEventHandler LoadBlock;
        public event SaveRowEventHandler SaveRow;
        public event BeforeDataDeleteEventHandler BeforeDataDelete;
        public event AfterDataDeleteEventHandler AfterDataDelete;
        public event BeforeActionEventHandler BeforeAction;
        public event BrowerChangeEventHandler BrowerChange;
        public event CancelEditEventHandler CancelEdit;

        public ExchTable ExchTable
        {
            get => exchTable;
            set
            {
                exchTable = value;
                DataTable table = value.DataTable;
                if (ContainerType == TagContainerType.DataBoundItemTable && !table.Columns.Contains("CheckBool"))
                {
                    table.Columns.Add("CheckBool", typeof(int)).DefaultValue = 0;
                    foreach (DataRow row in table.Rows) row["CheckBool"] = 0;
                    table.AcceptChanges();
                }
                source.DataSource = table;
                foreach (DataGridViews grid in grids) { grid.DataSource = null; grid.DataSource = source; }
                source.Position = 0;
                SetMode(TagEditMode.Browse);
            }
        }

        DataRow Row => (source.Current as DataRowView)?.Row;

        /// <summary>A column of the current row; DBNull where there is none.</summary>
        public object this[string column]
        {
            get => Row != null && Row.Table.Columns.Contains(column) ? Row[column] : DBNull.Value;
            set => Row[column] = value ?? DBNull.Value;
        }

        public int DataCount => source.Count;
        public bool SelectBool => Equals(this["CheckBool"], 1);
        public void DBMoveFirst() => source.MoveFirst();
        public void DBMoveNext() => source.MoveNext();

        internal void MoveRow(FunButtonsEventType type)
        {
            if (type == FunButtonsEventType.First) source.MoveFirst();
            if (type == FunButtonsEventType.Prior) source.MovePrevious();
            if (type == FunButtonsEventType.Next) source.MoveNext();
            if (type == FunButtonsEventType.Last) source.MoveLast();
        }

        /// <summary>Asks for a block load.</summary>
        public void DBMove(TagDBMoveMethod loadMethod)
        {
            lastMethod = loadMethod;
            LoadBlock?.Invoke(this, new LoadBlockEventArgs(loadMethod));
        }

        public void ReLoad() => DBMove(lastMethod);

        /// <summary>The columns of this container's fields, handed to the server with each block load.</summary>
        public string ValueList() => string.Join(",", fields.Select(f => f.DataColumnName));

        internal void RaiseBrowerChange() => BrowerChange?.Invoke(this, new BrowerChangeEventArgs());

        internal void Join(InputTextBox field)
        {
            fields.Add(field);
            field.Owner = this;
        }

        internal void Join(DataGridViews grid)
        {
            grids.Add(grid);
            grid.Owner = this;
        }

        void ShowRow()
        {
            foreach (InputTextBox field in fields) field.ShowValue(this[field.DataColumnName]);
        }

        void SetMode(TagEditMode mode)
        {
            DataEditMode = mode;
            foreach (InputTextBox field in fields) field.ReadOnly = mode == TagEditMode.Browse;
            foreach (DataGridViews grid in grids) grid.ReadOnly = mode == TagEditMode.Browse;
            ShowRow();
        }

        public void Append()
        {
            if (exchTable == null) return;
            exchTable.DataTable.Rows.Add(exchTable.DataTable.NewRow());
            source.Position = source.Count - 1;
            SetMode(TagEditMode.Append);
            BeforeAction?.Invoke(this, new BeforeActionEventArgs());
        }

        public void Edit()
        {
            if (Row == null) return;
            SetMode(TagEditMode.Update);
            BeforeAction?.Invoke(this, new BeforeActionEventArgs());
        }

        public void PreInsert() => Append();
        public void PreUpdate() => Edit();

        public void Save()
        {
            if (DataEditMode == TagEditMode.Browse) return;
            foreach (DataGridViews grid in grids) grid.EndEdit();
            source.EndEdit();
            InputTextBox blank = fields.FirstOrDefault(f => !f.DataAllowBlank && this[f.DataColumnName].ToString() == "");
            if (blank != null)
            {
                MessageBox.Show(blank.DataCaption.TrimEnd(':') + "不能为空");
                return;
            }
            SaveRow?.Invoke(this, new SaveRowEventArgs());
        }

        /// <summary>The current row alone, as the server takes it.</summary>
        public ExchTable PackRow()
        {
            source.EndEdit();
            DataTable table = exchTable.DataTable.Clone();
            table.ImportRow(Row);
            return new ExchTable(table);
        }

        /// <summary>Puts the row the server saved into the current row and goes back to browsing.</summary>
        public void DataSave(ExchTable saved)
        {
            DataRow row = Row;
            foreach (DataColumn column in saved.DataTable.Columns)
                if (row.Table.Columns.Contains(column.ColumnName)) row[column.ColumnName] = saved.DataTable.Rows[0][column];
            row.AcceptChanges();
            SetMode(TagEditMode.Browse);
        }

        public void Cancel()
        {
            if (DataEditMode == TagEditMode.Browse) return;
            foreach (DataGridViews grid in grids) grid.CancelEdit();
            source.CancelEdit();
            Row?.RejectChanges();
            SetMode(TagEditMode.Browse);
            CancelEdit?.Invoke(this, new CancelEditEventArgs());
        }

        public void Delete()
        {
            if (Row == null) return;
            var e = new BeforeDataDeleteEventArgs();
            BeforeDataDelete?.Invoke(this, e);
            if (e.CalcelDelete) return;
            Row.Delete();
            exchTable.DataTable.AcceptChanges();
            AfterDataDelete?.Invoke(this, new AfterDataDeleteEventArgs());
        }
    }

    /// <summary>A caption and a text box bound to a column of its container's current row.</summary>
    public class InputTextBox : Panel
    {
        readonly Label caption = new Label { Dock = DockStyle.Left, Width = 70, TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };
        bool showing;
        internal DataContainer Owner;

        public InputTextBox()
        {
            Controls.Add(box);
            Controls.Add(caption);
            box.TextChanged += (s, e) =>
            {
                if (!showing && Owner != null && Owner.DataEditMode != TagEditMode.Browse) Owner[DataColumnName] = box.Text;
            };
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.F2) WinSelect(); };
            box.DoubleClick += (s, e) => WinSelect();
        }

        public string DataCaption { get => caption.Text; set => caption.Text = value; }
        public string DataColumnName { get; set; }
        public bool DataAllowBlank { get; set; }
        public string DataText { get; set; }
        public string DisplayColumnName { get; set; }
        public string Expression { get; set; }
        public NumberFormatInfo FormatInt { get; set; }
        public NumberFormatInfo FormatNumber { get; set; }
        public object FormatValue { get; set; }
        public TagKeyInType DataKeyInType { get; set; }
        public TagSelectMode SelectMode { get; set; }
        public string WinSelectSource { get; set; }
        public string WinOrderKey { get; set; }
        public string WinTitle { get; set; }
        public string WinColumnWidth { get; set; }
        public string WinSelectKey { get; set; }
        public string WinSelectVal { get; set; }
        internal bool ReadOnly { set => box.ReadOnly = value; }

        internal void ShowValue(object value)
        {
            showing = true;
            box.Text = value.ToString();
            showing = false;
        }

        void WinSelect()
        {
            if (Owner == null || Owner.DataEditMode == TagEditMode.Browse || string.IsNullOrEmpty(WinSelectSource)) return;
            object chosen = PickForm.Choose(this);
            if (chosen != null) Owner[DataColumnName] = chosen;
        }
    }

    /// <summary>A grid of its container's rows; in edit mode F2 or a double-click on a cell opens a pick list.</summary>
    public class DataGridViews : DataGridView
    {
        internal DataContainer Owner;

        public DataGridViews(IContainer container) { container.Add(this); }

        public event dgWinBeforeSelectEventHandler WinBeforeSelect;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && CurrentCell != null && WinSelect(CurrentCell.ColumnIndex)) e.Handled = true;
            else base.OnKeyDown(e);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0) WinSelect(e.ColumnIndex);
        }

        bool WinSelect(int columnIndex)
        {
            if (Owner == null || Owner.DataEditMode == TagEditMode.Browse) return false;
            var field = new InputTextBox { DataColumnName = Columns[columnIndex].DataPropertyName };
            WinBeforeSelect?.Invoke(field, new WinBeforeSelectEventArgs());
            if (string.IsNullOrEmpty(field.WinSelectSource)) return false;
            object chosen = PickForm.Choose(field);
            if (chosen == null) return true;
            EndEdit();
            Owner[field.DataColumnName] = chosen;
            return true;
        }
    }

    /// <summary>The pick window: the rows of a field's WinSelectSource; the chosen row's first column is the answer.</summary>
    public class PickForm : Form
    {
        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        PickForm(InputTextBox field, DataTable rows)
        {
            Text = field.DataCaption;
            Size = new System.Drawing.Size(500, 350);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(grid);
            Controls.Add(ok);
            AcceptButton = ok;
            grid.DataSource = rows;
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DialogResult = DialogResult.OK; };
            Load += (s, e) =>
            {
                string[] titles = (field.WinTitle ?? "").Split(','), widths = (field.WinColumnWidth ?? "").Split(',');
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    if (i < titles.Length && titles[i] != "") grid.Columns[i].HeaderText = titles[i];
                    if (i < widths.Length && int.TryParse(widths[i], out int width)) grid.Columns[i].Width = width;
                }
            };
        }

        internal static object Choose(InputTextBox field)
        {
            string sql = field.WinSelectSource + (string.IsNullOrEmpty(field.WinOrderKey) ? "" : " order by " + field.WinOrderKey);
            DataTable rows;
            try { rows = AppProxy.Query(sql); }
            catch (Exception ex) { MessageBox.Show(ex.Message); return null; }
            using (var form = new PickForm(field, rows))
                return form.ShowDialog() == DialogResult.OK && form.grid.CurrentRow != null ? form.grid.CurrentRow.Cells[0].Value : null;
        }
    }

    /// <summary>Joins each container to the fields and grids inside it, and each toolbar to its form.</summary>
    public static class Client
    {
        public static void WriteFormControls(Type formType, Form form) => Join(form, null, form);

        static void Join(Control parent, DataContainer owner, Form form)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is FunButtons buttons) buttons.Form = form as BaseForm;
                if (control is InputTextBox field) owner?.Join(field);
                if (control is DataGridViews grid) owner?.Join(grid);
                Join(control, control as DataContainer ?? owner, form);
            }
        }
    }

    /// <summary>The toolbar's layout: flags has one character per button, '0' shows it; a menu list is "KEY,caption,enabled;"...</summary>
    public class FunbarRange
    {
        public FunbarRange(string caption, string flags, string otherMenus, string printMenus, string queryMenus)
        {
            Caption = caption; Flags = flags; OtherMenus = otherMenus; PrintMenus = printMenus; QueryMenus = queryMenus;
        }
        public string Caption { get; }
        public string Flags { get; }
        public string OtherMenus { get; }
        public string PrintMenus { get; }
        public string QueryMenus { get; }
    }

    public class FunButtons : ToolStrip
    {
        static readonly string[] Captions = { "新增", "修改", "删除", "首笔", "上笔", "下笔", "编辑", "打印", "末笔", "查看", "查询", "其他", null, null, null, null, "保存", "取消" };
        FunbarRange range;
        internal BaseForm Form;

        public string Caption { get; set; }
        public bool IsEdit { get; set; }
        public event FunButtonsEventHangler ButtonClick;
        public event FunMenusEventHangler MenuPrintClick;
        public event FunMenusEventHangler MenuQueryClick;
        public event FunMenusEventHangler MenuOtherClick;

        public FunbarRange EditFunButton
        {
            get => range;
            set
            {
                range = value;
                Items.Clear();
                for (int i = 0; i < Captions.Length && i < value.Flags.Length; i++)
                {
                    if (Captions[i] == null || value.Flags[i] != '0') continue;
                    var type = (FunButtonsEventType)i;
                    string menus = type == FunButtonsEventType.Print ? value.PrintMenus
                        : type == FunButtonsEventType.Query ? value.QueryMenus
                        : type == FunButtonsEventType.Other ? value.OtherMenus : "";
                    if (menus == "")
                    {
                        Items.Add(new ToolStripButton(Captions[i], null, (s, e) => OnButton(type)));
                        continue;
                    }
                    var dropDown = new ToolStripDropDownButton(Captions[i]);
                    foreach (string menu in menus.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = menu.Split(',');
                        dropDown.DropDownItems.Add(new ToolStripMenuItem(parts[1], null, (s, e) => RaiseMenu(type, parts[0])) { Name = parts[0], Enabled = bool.Parse(parts[2]) });
                    }
                    Items.Add(dropDown);
                }
            }
        }

        void OnButton(FunButtonsEventType type)
        {
            var e = new FunButtonsEventArgs(type);
            ButtonClick?.Invoke(this, e);
            if (e.ClickOK) return;
            if (type == FunButtonsEventType.Print || type == FunButtonsEventType.Query || type == FunButtonsEventType.Other) RaiseMenu(type, "");
            else Form?.FunButtonDefault(type);
        }

        void RaiseMenu(FunButtonsEventType type, string key)
        {
            FunMenusEventHangler handler = type == FunButtonsEventType.Print ? MenuPrintClick : type == FunButtonsEventType.Query ? MenuQueryClick : MenuOtherClick;
            handler?.Invoke(this, new FunMenusEventArgs(key));
        }
    }
}
