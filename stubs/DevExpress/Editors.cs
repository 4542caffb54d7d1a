// Stand-in for the DevExpress WinForms editors (DevExpress isn't served by any registry here):
// only the types and members the program calls, built on System.Windows.Forms controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None }
    /// <summary>
    /// In this stub the key is ignored, while DevExpress's KeyShortcut keeps it as the shortcut.
    /// </summary>
    public class KeyShortcut { public KeyShortcut(Keys key) { } }
    public class SerializableAppearanceObject { }
    public class SuperToolTip { }

    public class DXCollection<T> : Collection<T>
    {
        internal event Action Changed;
        public void AddRange(params T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Glyph, Up }
    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// This stub keeps only the kind and the image and drops caption, width, enabled, visible,
        /// tool tip and the rest. DevExpress's EditorButton stores them.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind) { Image = image; }
        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : DXCollection<EditorButton> { }
    public class ComboBoxItemCollection : DXCollection<object> { }

    public class LookUpColumnInfo
    {
        /// <summary>
        /// In this stub LookUpColumnInfo keeps none of its arguments, and LookUpEdit never reads
        /// Columns. DevExpress instead shows these columns in the lookup popup.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption) { }
        public LookUpColumnInfo(string fieldName, int width, string caption) { }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment) { }
    }

    public class LookUpColumnInfoCollection : DXCollection<LookUpColumnInfo> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem
    {
        internal event Action Changed;
        internal void OnChanged() => Changed?.Invoke();
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char pc;
        public char PasswordChar { get => pc; set { pc = value; OnChanged(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit { }
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        TextEditStyles style;
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public TextEditStyles TextEditStyle { get => style; set { style = value; OnChanged(); } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object ds; string dm, vm;
        public object DataSource { get => ds; set { ds = value; OnChanged(); } }
        public string DisplayMember { get => dm; set { dm = value; OnChanged(); } }
        public string ValueMember { get => vm; set { vm = value; OnChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        /// <summary>
        /// NullText and PopupWidth are only stored in this stub, and LookUpEdit never reads them.
        /// DevExpress shows NullText while the value is null and sizes the popup by PopupWidth.
        /// </summary>
        public string NullText { get; set; }
        public int PopupWidth { get; set; }
    }

    public class RepositoryItemCollection : DXCollection<RepositoryItem> { }
}

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { BorderStyle = BorderStyle.FixedSingle; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Every editor: one WinForms control inside (Inner), and a red "!" mark at its right with
    // ErrorText as tool tip, shown while ErrorText is set and cleared when the value changes.
    public abstract class BaseEdit : Control
    {
        static readonly ToolTip tip = new ToolTip();
        readonly Label mark = new Label
        {
            Text = "!", Dock = DockStyle.Right, Width = 14, Visible = false, TextAlign = ContentAlignment.MiddleCenter,
            ForeColor = Color.White, BackColor = Color.Red, Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold)
        };
        string err = "";

        protected BaseEdit()
        {
            Size = new Size(100, 20);
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Controls.Add(mark);
            Inner.TextChanged += (s, e) => OnTextChanged(e);
        }

        protected abstract Control Inner { get; }
        public abstract object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        public override string Text { get => Inner.Text; set => Inner.Text = value; }

        public string ErrorText
        {
            get => err;
            set
            {
                err = value ?? "";
                mark.Visible = err != "";
                tip.SetToolTip(mark, err);
            }
        }

        protected void RaiseEditValueChanged()
        {
            ErrorText = "";
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal static bool Same(object a, object b) =>
            a == null ? b == null : b != null && (a.Equals(b) || a.ToString() == b.ToString());

    }

    public class TextEdit : BaseEdit
    {
        readonly TextBox box = new TextBox();
        readonly RepositoryItemTextEdit props;

        public TextEdit() : this(new RepositoryItemTextEdit(), false) { }

        internal TextEdit(RepositoryItemTextEdit p, bool multi)
        {
            props = p;
            box.Multiline = box.AcceptsReturn = multi;
            if (multi) box.ScrollBars = ScrollBars.Vertical;
            box.TextChanged += (s, e) => RaiseEditValueChanged();
            p.Changed += () => box.PasswordChar = p.PasswordChar;
        }

        protected override Control Inner => box;
        public RepositoryItemTextEdit Properties => props;
        /// <summary>
        /// In this stub EditValue is always the box text as a string, so an assigned number comes
        /// back as a string. DevExpress's TextEdit returns the assigned object until the text is
        /// edited.
        /// </summary>
        public override object EditValue { get => box.Text; set => box.Text = Convert.ToString(value); }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit(), true) { }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox box = new ComboBox();

        public ComboBoxEdit()
        {
            Properties.Items.Changed += () =>
            {
                box.Items.Clear();
                box.Items.AddRange(Properties.Items.ToArray());
            };
            Properties.Changed += () => box.DropDownStyle =
                Properties.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            box.SelectedIndexChanged += (s, e) =>
            {
                SelectedIndexChanged?.Invoke(this, e);
                RaiseEditValueChanged();
            };
            box.TextChanged += (s, e) => { if (box.SelectedIndex < 0) RaiseEditValueChanged(); };
        }

        protected override Control Inner => box;
        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();
        public event EventHandler SelectedIndexChanged;
        public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value; }

        public object SelectedItem
        {
            get => box.SelectedItem;
            set
            {
                int i = box.Items.Cast<object>().ToList().FindIndex(o => Same(o, value));
                box.SelectedIndex = i;
                if (i < 0 && box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = Convert.ToString(value);
            }
        }

        public override object EditValue
        {
            get => box.SelectedIndex >= 0 ? box.SelectedItem : box.Text == "" ? null : box.Text;
            set => SelectedItem = value;
        }
    }

    // A drop-down list over Properties.DataSource, with Properties.Buttons other than Combo as
    // small buttons on its right.
    public class LookUpEdit : BaseEdit
    {
        readonly ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly List<Button> extra = new List<Button>();
        object val;
        bool busy;

        class Item
        {
            public object Value;
            public string Show;
            public override string ToString() => Show;
        }

        public LookUpEdit()
        {
            Size = new Size(100, 22);
            Properties.Changed += () => Quiet(Bind);
            Properties.Buttons.Changed += MakeButtons;
            box.SelectedIndexChanged += (s, e) =>
            {
                if (busy) return;
                val = EditValue;
                RaiseEditValueChanged();
            };
        }

        protected override Control Inner => box;
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public event ButtonPressedEventHandler ButtonClick;

        public override object EditValue
        {
            get => (box.SelectedItem as Item)?.Value;
            set { val = value; Quiet(Choose); }
        }

        void Quiet(Action a)
        {
            var old = EditValue;
            busy = true;
            try { a(); } finally { busy = false; }
            if (!Same(old, EditValue)) RaiseEditValueChanged();
        }

        void Choose() =>
            box.SelectedIndex = val == null ? -1 : box.Items.Cast<Item>().ToList().FindIndex(i => Same(i.Value, val));

        void Bind()
        {
            box.Items.Clear();
            var dv = Properties.DataSource as DataView ?? (Properties.DataSource as DataTable)?.DefaultView;
            var cols = dv?.Table.Columns;
            if (cols == null || cols.Count == 0) return;
            string vm = cols.Contains(Properties.ValueMember ?? "") ? Properties.ValueMember : cols[0].ColumnName;
            string dm = cols.Contains(Properties.DisplayMember ?? "") ? Properties.DisplayMember : vm;
            foreach (DataRowView r in dv)
                box.Items.Add(new Item { Value = r[vm] is DBNull ? null : r[vm], Show = Convert.ToString(r[dm]) });
            Choose();
        }

        void MakeButtons()
        {
            foreach (var b in extra) { Controls.Remove(b); b.Dispose(); }
            extra.Clear();
            foreach (var eb in Properties.Buttons.Where(x => x.Kind != ButtonPredefines.Combo))
            {
                var b = new Button
                {
                    Dock = DockStyle.Right, Width = 22, TabStop = false, Image = eb.Image,
                    Text = eb.Image != null ? "" : eb.Kind == ButtonPredefines.Up ? "▲" : "…"
                };
                b.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(eb));
                extra.Add(b);
                Controls.Add(b);
            }
        }
    }

    // DateEdit and TimeEdit: a DateTimePicker whose check box off means EditValue null.
    public abstract class PickerEdit : BaseEdit
    {
        /// <summary>
        /// In this stub a null EditValue is shown by clearing the picker's check box. DevExpress's
        /// DateEdit has no check box and shows a null value as an empty field.
        /// </summary>
        readonly DateTimePicker box = new DateTimePicker { ShowCheckBox = true, Checked = false };
        readonly bool time;
        object val, last;
        bool busy;

        internal PickerEdit(bool time)
        {
            this.time = time;
            box.Format = time ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
            box.CustomFormat = "HH:mm";
            box.ShowUpDown = time;
            // Mono's picker raises no ValueChanged when its check box is clicked.
            box.ValueChanged += (s, e) => Check();
            box.MouseUp += (s, e) => Check();
            // Mono's picker doesn't take the focus when a date part is clicked, so typed keys went elsewhere.
            box.MouseDown += (s, e) => box.Focus();
            box.KeyUp += (s, e) => Check();
        }

        protected override Control Inner => box;

        DateTime Clamp(DateTime d) => d < box.MinDate ? box.MinDate : d > box.MaxDate ? box.MaxDate : d;

        void Check()
        {
            var v = EditValue;
            if (busy || Same(v, last)) return;
            last = v;
            RaiseEditValueChanged();
        }

        public override object EditValue
        {
            get
            {
                if (!box.Checked) return null;
                var v = box.Value;
                return val is DateTime d && Clamp(d) == v ? d : time ? v : v.Date;
            }
            set
            {
                if (value is DBNull || value is string s && s.Trim() == "") value = null;
                else if (value is string str)
                    value = time && TimeSpan.TryParse(str, out var t) ? DateTime.Today + t : DateTime.Parse(str);
                else if (value is TimeSpan ts) value = DateTime.Today + ts;
                val = value == null ? null : (object)Convert.ToDateTime(value);
                busy = true;
                try
                {
                    if (val != null) box.Value = Clamp((DateTime)val);
                    box.Checked = val != null;
                }
                finally { busy = false; }
                Check();
            }
        }
    }

    public class DateEdit : PickerEdit
    {
        public DateEdit() : base(false) { }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
    }

    public class TimeEdit : PickerEdit
    {
        public TimeEdit() : base(true) { }
        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();
    }
}
