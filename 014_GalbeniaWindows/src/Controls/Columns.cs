using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The value of a formula cell; a handler may compute it.
    /// </summary>
    public class ColumnGetCellValueEventArgs : DataGridCellEventArgsBase
    {
        public ColumnGetCellValueEventArgs(int rowIndex, IHashObject rowData, Column column, object value)
            : base(rowIndex, rowData, column)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    /// <summary>
    /// A column whose cells are edited as text.
    /// </summary>
    public class TextColumnBase : Column
    {
        /// <summary>
        /// Asked for the value of a formula cell.
        /// </summary>
        public event EventHandler<ColumnGetCellValueEventArgs> GetCellValue;

        /// <summary>
        /// The value of a formula cell: what the GetCellValue handlers give, else the column's
        /// expression over the row.
        /// </summary>
        internal object GetCellValueOf(int rowIndex, IHashObject row)
        {
            ColumnGetCellValueEventArgs e = new ColumnGetCellValueEventArgs(rowIndex, row, this, Evaluate(row));
            EventHandler<ColumnGetCellValueEventArgs> handler = GetCellValue;
            if (handler != null) handler(this, e);
            return e.Value;
        }

        internal virtual object Evaluate(IHashObject row)
        {
            return row.GetValue(DataField);
        }

        /// <summary>
        /// The most characters a cell takes; 0 for no limit.
        /// </summary>
        public int MaxLength { get; set; }

        /// <summary>
        /// Characters that are dropped from what is typed.
        /// </summary>
        public string FilterChars { get; set; }

        protected internal override object ParseValue(string text)
        {
            if (text == null) return null;
            if (!string.IsNullOrEmpty(FilterChars))
            {
                foreach (char c in FilterChars) text = text.Replace(c.ToString(), "");
            }
            if (MaxLength > 0 && text.Length > MaxLength) text = text.Substring(0, MaxLength);
            return text;
        }
    }

    public class TextColumn : TextColumnBase
    {
        /// <summary>
        /// The most bytes (GBK: two for a Chinese character) a cell takes; 0 for no limit.
        /// </summary>
        public int MaxByteLength { get; set; }

        /// <summary>
        /// Enter was pressed in a cell of the column; Cancel stops the grid moving on.
        /// </summary>
        public event EventHandler<TextColumnEnterPressEventArgs> EnterPress;

        internal bool RaiseEnterPress(int rowIndex, IHashObject row, System.Windows.Controls.TextBox edit)
        {
            EventHandler<TextColumnEnterPressEventArgs> handler = EnterPress;
            if (handler == null) return false;
            TextColumnEnterPressEventArgs e = new TextColumnEnterPressEventArgs(rowIndex, row, this, edit);
            handler(this, e);
            return e.Cancel;
        }

        protected internal override object ParseValue(string text)
        {
            text = (string)base.ParseValue(text);
            if (text == null || MaxByteLength <= 0) return text;
            int bytes = 0;
            for (int i = 0; i < text.Length; i++)
            {
                bytes += text[i] > 0x7f ? 2 : 1;
                if (bytes > MaxByteLength) return text.Substring(0, i);
            }
            return text;
        }
    }

    /// <summary>
    /// Enter was pressed in a text column's cell; Edit is the cell's editor.
    /// </summary>
    public class TextColumnEnterPressEventArgs : DataGridCellEventArgsBase
    {
        public TextColumnEnterPressEventArgs(int rowIndex, IHashObject rowData, Column column, System.Windows.Controls.TextBox edit)
            : base(rowIndex, rowData, column)
        {
            Edit = edit;
        }

        public System.Windows.Controls.TextBox Edit { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The value of a text cell's editor, as the pages read it off TextColumnEnterPressEventArgs.Edit.
    /// </summary>
    public static class TextCellEditorExtensions
    {
        extension(System.Windows.Controls.TextBox edit)
        {
            /// <summary>
            /// The text typed into the cell: a text column's value.
            /// </summary>
            public object Value
            {
                get { return edit.Text; }
            }
        }
    }

    /// <summary>
    /// A column of true/false values shown as a tick; a click on an editable cell toggles it.
    /// </summary>
    public class CheckBoxColumn : Column
    {
        protected override string FormatValue(object value)
        {
            return IsTrue(value) ? "√" : "";
        }

        internal static bool IsTrue(object value)
        {
            if (value is bool) return (bool)value;
            if (value == null) return false;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return text == "1" || text == "√" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        protected internal override object ParseValue(string text)
        {
            return IsTrue(text);
        }

        internal override void OnCellClick(int rowIndex, IHashObject row)
        {
            DataGrid grid = OwningGrid;
            if (grid == null || IsReadOnly || grid.IsReadOnly || !grid.GetRowEnabled(rowIndex) || !grid.IsCheckBoxVisible(row, this)) return;
            if (RaiseInitEdit(rowIndex, row)) return;
            grid.SetCellValue(rowIndex, this, !IsTrue(row.GetValue(DataField)));
        }
    }

    /// <summary>
    /// A column of dates, shown as yyyy-MM-dd.
    /// </summary>
    public class DateColumn : TextColumnBase
    {
        public DateTime? MinValue { get; set; }

        public DateTime? MaxValue { get; set; }

        protected virtual string DateFormat
        {
            get { return "yyyy-MM-dd"; }
        }

        protected override string FormatValue(object value)
        {
            DateTime? date = ToDate(value);
            return date == null ? Convert.ToString(value, CultureInfo.CurrentCulture) : date.Value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        static DateTime? ToDate(object value)
        {
            if (value is DateTime) return (DateTime)value;
            DateTime date;
            string text = value as string;
            return text != null && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        /// <summary>
        /// A typed date, kept between MinValue and MaxValue; text that is no date is left out.
        /// </summary>
        protected internal override object ParseValue(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            DateTime? date = ToDate(text);
            if (date == null) return null;
            if (MinValue != null && date < MinValue) date = MinValue;
            if (MaxValue != null && date > MaxValue) date = MaxValue;
            return date.Value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A column of dates with their time.
    /// </summary>
    public class DateTimeColumn : DateColumn
    {
        protected override string DateFormat
        {
            get { return "yyyy-MM-dd HH:mm:ss"; }
        }
    }

    /// <summary>
    /// A column whose cells pick one of a list of values: ListItems ("0=text,1=text"), or
    /// DataSource rows with DataValueField and DataTextField; a cell shows the text of its value.
    /// </summary>
    public class DropDownColumn : Column
    {
        readonly ListItemCollection items = new ListItemCollection();

        public string ListItems { get; set; }

        /// <summary>
        /// The choices of the column, before those of ListItems and DataSource.
        /// </summary>
        public ListItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        /// The text of a value's choice (the value itself when no choice has it).
        /// </summary>
        public string GetListItemText(object value)
        {
            return FormatValue(value);
        }

        public IList DataSource { get; set; }

        public string DataTextField { get; set; }

        public string DataValueField { get; set; }

        /// <summary>
        /// The value a new row's cell takes.
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// The text of each value the column offers.
        /// </summary>
        internal IList<KeyValuePair<string, string>> GetChoices()
        {
            List<KeyValuePair<string, string>> choices = new List<KeyValuePair<string, string>>();
            foreach (ListItem item in items) choices.Add(new KeyValuePair<string, string>(Convert.ToString(item.Value, CultureInfo.InvariantCulture), item.Text));
            if (!string.IsNullOrEmpty(ListItems))
            {
                foreach (string item in ListItems.Split(','))
                {
                    int eq = item.IndexOf('=');
                    choices.Add(eq < 0 ? new KeyValuePair<string, string>(item, item) : new KeyValuePair<string, string>(item.Substring(0, eq), item.Substring(eq + 1)));
                }
            }
            if (DataSource != null)
            {
                foreach (object item in DataSource)
                {
                    IHashObject row = item as IHashObject;
                    if (row == null) continue;
                    choices.Add(new KeyValuePair<string, string>(Convert.ToString(row.GetValue(DataValueField), CultureInfo.InvariantCulture), Convert.ToString(row.GetValue(DataTextField), CultureInfo.CurrentCulture)));
                }
            }
            return choices;
        }

        protected override string FormatValue(object value)
        {
            string key = Convert.ToString(value, CultureInfo.InvariantCulture);
            foreach (KeyValuePair<string, string> choice in GetChoices())
            {
                if (choice.Key == key) return choice.Value;
            }
            return key;
        }

        protected override string FormatEditValue(object value)
        {
            return FormatValue(value);
        }

        /// <summary>
        /// The value of a choice's text (or of a typed value).
        /// </summary>
        protected internal override object ParseValue(string text)
        {
            foreach (KeyValuePair<string, string> choice in GetChoices())
            {
                if (choice.Value == text || choice.Key == text) return choice.Key;
            }
            return DefaultValue;
        }
    }

    /// <summary>
    /// A column of numbers, rounded by RoundMode to DecimalDigits places (DecimalScale when
    /// DecimalDigits is not set) and kept between MinValue and MaxValue.
    /// </summary>
    public class NumberColumn : TextColumnBase
    {
        protected override void CopySettingsFrom(Column template)
        {
            base.CopySettingsFrom(template);
            NumberColumn number = template as NumberColumn;
            if (number == null) return;
            NumberType = number.NumberType;
            DecimalScale = number.DecimalScale;
            DecimalDigits = number.DecimalDigits;
            RoundMode = number.RoundMode;
            DisplayEmptyForZero = number.DisplayEmptyForZero;
            MinValue = number.MinValue;
            MaxValue = number.MaxValue;
        }

        public NumberColumn()
        {
            NumberType = NumberType.Decimal;
            TextAlign = System.Windows.HorizontalAlignment.Right;
        }

        public NumberType NumberType { get; set; }

        public int DecimalScale { get; set; }

        /// <summary>
        /// Places shown and kept; DecimalScale counts when this is 0 or less.
        /// </summary>
        public int DecimalDigits { get; set; }

        /// <summary>
        /// The most digits a value may have.
        /// </summary>
        public int DecimalPrecision { get; set; }

        public NumberRoundMode RoundMode { get; set; }

        public decimal? MinValue { get; set; }

        public decimal? MaxValue { get; set; }

        /// <summary>
        /// A zero shows as an empty cell.
        /// </summary>
        public bool DisplayEmptyForZero { get; set; }

        public bool ShowCalculator { get; set; }

        public bool AllowExpression { get; set; }

        /// <summary>
        /// Enter was pressed in a cell of the column.
        /// </summary>
        public event EventHandler<NumberColumnEnterPressEventArgs> EnterPress;

        internal virtual bool RaiseEnterPress(int rowIndex, IHashObject row, System.Windows.Controls.TextBox edit)
        {
            EventHandler<NumberColumnEnterPressEventArgs> handler = EnterPress;
            if (handler == null) return false;
            NumberColumnEnterPressEventArgs e = new NumberColumnEnterPressEventArgs(rowIndex, row, this, edit);
            handler(this, e);
            return e.Cancel;
        }

        int Digits
        {
            get { return NumberType == NumberType.Integer ? 0 : Math.Max(0, DecimalDigits > 0 ? DecimalDigits : DecimalScale); }
        }

        protected override string FormatValue(object value)
        {
            decimal? number = GridRows.ToDecimal(value);
            if (number == null) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (number == 0 && DisplayEmptyForZero) return "";
            return number.Value.ToString("F" + Digits, CultureInfo.CurrentCulture);
        }

        protected override string FormatEditValue(object value)
        {
            decimal? number = GridRows.ToDecimal(value);
            return number == null ? null : number.Value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The number typed, rounded and kept in range; empty or no number gives null.
        /// </summary>
        protected internal override object ParseValue(string text)
        {
            decimal number;
            if (string.IsNullOrEmpty(text) || !decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return null;
            number = GridRows.Round(number, Digits, RoundMode);
            if (MinValue != null && number < MinValue.Value) number = MinValue.Value;
            if (MaxValue != null && number > MaxValue.Value) number = MaxValue.Value;
            return number;
        }
    }

    /// <summary>
    /// A number column of percentages: the cell shows its number (already in percent, as the
    /// reports' shares are) followed by "%".
    /// </summary>
    public class PercentColumn : NumberColumn
    {
        protected override string FormatValue(object value)
        {
            string text = base.FormatValue(value);
            return string.IsNullOrEmpty(text) || GridRows.ToDecimal(value) == null ? text : text + "%";
        }
    }

    /// <summary>
    /// Enter was pressed in a number column's cell; Edit is the cell's editor.
    /// </summary>
    public class NumberColumnEnterPressEventArgs : DataGridCellEventArgsBase
    {
        public NumberColumnEnterPressEventArgs(int rowIndex, IHashObject rowData, Column column, System.Windows.Controls.TextBox edit)
            : base(rowIndex, rowData, column)
        {
            Edit = edit;
        }

        public System.Windows.Controls.TextBox Edit { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A number column whose scale and rounding follow a configured number type.
    /// </summary>
    public class XWNumberColumn : NumberColumn
    {
        /// <summary>
        /// The column's value is computed from Expression over the row's other fields.
        /// </summary>
        public bool IsFormulaColumn { get; set; }

        /// <summary>
        /// The formula: field names ("qty*price", or "[qty]*[price]") with numbers and + - * / ().
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// A formula cell the user typed into keeps the typed value.
        /// </summary>
        public bool KeepUserInput { get; set; }

        internal override object Evaluate(IHashObject row)
        {
            decimal? value = GridRows.Evaluate(Expression, row);
            return value == null ? null : (object)GridRows.Round(value.Value, DecimalDigits > 0 ? DecimalDigits : DecimalScale, RoundMode);
        }

        protected override void CopySettingsFrom(Column template)
        {
            base.CopySettingsFrom(template);
            XWNumberColumn number = template as XWNumberColumn;
            if (number == null) return;
            IsFormulaColumn = number.IsFormulaColumn;
            Expression = number.Expression;
            NumberFormat = number.NumberFormat;
        }

        public Galbenia.XiWa.Script.Proxy.XWNumberFormat NumberFormat { get; set; }

        public bool AllowDisplayNumberFormat { get; set; }
    }

    /// <summary>
    /// A column whose cells pick their value on a selector page: the cell's editor is a
    /// SelectorEdit (SelectorPage with SelectorPageParams); a pick puts the edit's value in
    /// DataField and its text in DisplayField, which the cell shows.
    /// </summary>
    public class SelectorColumn : TextColumnBase
    {
        readonly IHashObject selectorPageParams = new HashObject();

        public string DisplayField { get; set; }

        /// <summary>
        /// The .gaml page that picks a cell's value.
        /// </summary>
        public string SelectorPage { get; set; }

        /// <summary>
        /// A typed text is taken as the value, not only a picked one.
        /// </summary>
        public bool AllowHandInput { get; set; }

        /// <summary>
        /// The parameters the selector page is opened with.
        /// </summary>
        public IHashObject SelectorPageParams
        {
            get { return selectorPageParams; }
        }

        public event EventHandler<SelectorSelectedEventArgs> SelectorSelected;

        public event EventHandler<SelectorEnterPressEventArgs> EnterPress;

        public event EventHandler<SelectorShortcutPressEventArgs> ShortcutPress;

        public new event EventHandler<SelectorDoubleClickEventArgs> DoubleClick;

        /// <summary>
        /// The button of a cell's editor was clicked, before its selector page opens: a handler
        /// may set the page and its parameters on the args' Edit.
        /// </summary>
        public event EventHandler<SelectorButtonClickEventArgs> ButtonClick;

        /// <summary>
        /// A cell's editor is about to open its selector page: a handler may set the page and its
        /// parameters on the args' Edit, or cancel.
        /// </summary>
        public event EventHandler<SelectorInitEventArgs> SelectorInit;

        internal override string TextField
        {
            get { return string.IsNullOrEmpty(DisplayField) ? DataField : DisplayField; }
        }

        /// <summary>
        /// The editor of a cell.
        /// </summary>
        protected virtual SelectorEdit CreateEdit()
        {
            return new SelectorEdit();
        }

        /// <summary>
        /// Readies a new editor of a cell.
        /// </summary>
        internal virtual void PrepareEdit(SelectorEdit edit)
        {
        }

        protected override System.Windows.FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            IHashObject row = dataItem as IHashObject;
            SelectorEdit edit = CreateEdit();
            edit.TypeName = TypeName;
            edit.SelectorPage = SelectorPage;
            edit.AllowHandInput = AllowHandInput;
            foreach (KeyValuePair<string, object> pair in selectorPageParams) edit.SelectorPageParams[pair.Key] = pair.Value;
            if (row != null)
            {
                edit.Value = row.GetValue(DataField);
                edit.Text = Convert.ToString(row.GetValue(TextField), CultureInfo.CurrentCulture);
            }
            PrepareEdit(edit);
            edit.SelectorSelected += delegate(object sender, SelectorSelectedEventArgs e) { OnEditSelected(edit, row, e); };
            edit.EnterPress += delegate(object sender, EnterPressEventArgs e)
            {
                EventHandler<SelectorEnterPressEventArgs> handler = EnterPress;
                if (handler == null) return;
                SelectorEnterPressEventArgs args = new SelectorEnterPressEventArgs(edit);
                handler(this, args);
                e.Cancel = args.Cancel;
                e.FocusNext = args.FocusNext;
            };
            edit.ButtonClick += delegate
            {
                EventHandler<SelectorButtonClickEventArgs> handler = ButtonClick;
                if (handler != null) handler(this, new SelectorButtonClickEventArgs(edit));
            };
            edit.SelectorInit += delegate(object sender, SelectorInitEventArgs e)
            {
                EventHandler<SelectorInitEventArgs> handler = SelectorInit;
                if (handler != null) handler(this, e);
            };
            return edit;
        }

        /// <summary>
        /// A pick in a cell's editor: SelectorSelected, then the row takes the edit's value and
        /// text.
        /// </summary>
        void OnEditSelected(SelectorEdit edit, IHashObject row, SelectorSelectedEventArgs e)
        {
            EventHandler<SelectorSelectedEventArgs> handler = SelectorSelected;
            if (handler != null) handler(this, e);
            DataGrid grid = OwningGrid;
            if (e.Cancel || grid == null || row == null) return;
            int rowIndex = grid.DataSource.IndexOf(row);
            if (!string.IsNullOrEmpty(DisplayField)) row[DisplayField] = edit.Text;
            grid.SetCellValue(rowIndex, this, edit.Value);
        }

        internal override bool TryGetEditedValue(System.Windows.FrameworkElement editor, out object value)
        {
            SelectorEdit edit = editor as SelectorEdit;
            value = edit == null ? null : edit.Text;
            return edit != null && AllowHandInput;
        }

        internal override void RaiseDoubleClick()
        {
            SelectorDoubleClickEventArgs e = new SelectorDoubleClickEventArgs();
            EventHandler<SelectorDoubleClickEventArgs> handler = DoubleClick;
            if (handler != null) handler(this, e);
            DataGrid grid = OwningGrid;
            if (e.Cancel || grid == null || IsReadOnly || grid.IsReadOnly) return;
            grid.FocusCell(grid.SelectedRowIndex, this);
            SelectorEdit edit = DataGrid.FindAncestor<SelectorEdit>(System.Windows.Input.Keyboard.FocusedElement as System.Windows.DependencyObject);
            if (edit != null) edit.DoButtonClick(false);
        }

        /// <summary>
        /// A shortcut key in a cell; true when a handler took it.
        /// </summary>
        internal bool RaiseShortcutPress()
        {
            EventHandler<SelectorShortcutPressEventArgs> handler = ShortcutPress;
            if (handler == null) return false;
            handler(this, new SelectorShortcutPressEventArgs());
            return true;
        }
    }

    /// <summary>
    /// A selector column of a registered base-data type: its cells' editors are XWSelectorEdits
    /// served by the column's Selector (TypeName's, from XWSelectorManager).
    /// </summary>
    public class XWSelectorColumn : SelectorColumn
    {
        XWSelector selector;

        public object Params { get; set; }

        /// <summary>
        /// The selector of TypeName, created on first use; null for a type no selector is
        /// registered for.
        /// </summary>
        public XWSelector Selector
        {
            get
            {
                if (selector == null && !string.IsNullOrEmpty(TypeName))
                {
                    selector = XWSelectorManager.CreateSelector(TypeName);
                    if (selector != null) selector.Attach(null, this);
                }
                return selector;
            }
        }

        /// <summary>
        /// The selector told of a change it made.
        /// </summary>
        public event EventHandler SelectorNotify;

        protected override SelectorEdit CreateEdit()
        {
            return new XWSelectorEdit();
        }

        internal override void PrepareEdit(SelectorEdit edit)
        {
            XWSelectorEdit xwEdit = (XWSelectorEdit)edit;
            xwEdit.Params = Params as string;
            if (Selector != null)
            {
                Selector.Attach(xwEdit, this);
                xwEdit.SetSelector(Selector);
            }
            xwEdit.SelectorNotify += delegate(object sender, EventArgs e)
            {
                EventHandler handler = SelectorNotify;
                if (handler != null) handler(this, e);
            };
        }
    }

    /// <summary>
    /// A number column that carries an Expression over the row's fields (the bill pages' number
    /// columns are of this kind); it is computed from it where IsFormulaColumn is set.
    /// </summary>
    public class XWExpressionNumberColumn : XWNumberColumn
    {
    }

    /// <summary>
    /// A number column computed from a formula of the row's fields.
    /// </summary>
    public class XWExpressionTextColumn : XWNumberColumn
    {
        public XWExpressionTextColumn()
        {
            IsFormulaColumn = true;
        }
    }

    /// <summary>
    /// A column showing a base-data record: DisplayFields with DisplayCaptions, expandable into
    /// one column each; a pick returns ReturnFields.
    /// </summary>
    public class XWBaseInfoColumn : Column
    {
        public string DisplayFields { get; set; }

        public string DisplayCaptions { get; set; }

        public string ReturnFields { get; set; }

        public bool AllowExpand { get; set; }

        /// <summary>
        /// Fields of the record that are not offered for display.
        /// </summary>
        public string DisableFields { get; set; }

        /// <summary>
        /// The column shows only through its expanded columns.
        /// </summary>
        public bool OnlyExpandVisible { get; set; }

        /// <summary>
        /// The field shown with a tree row's expand toggle.
        /// </summary>
        public string RowExpandField { get; set; }

        /// <summary>
        /// The field whose value a tree row's expansion asks for.
        /// </summary>
        public string ExpandDataField { get; set; }

        public bool AllowBaseInfoFilter { get; set; }

        public bool AllowCollapse { get; set; }

        public bool AllowDistributing { get; set; }

        public bool AllowGrouping { get; set; }
    }

    /// <summary>
    /// A column with a delete button in each row: a click (unless Click cancels it) deletes the
    /// row; a click on the header appends or inserts a row when that is allowed.
    /// </summary>
    public class RowDeleteColumn : Column
    {
        public RowDeleteColumn()
        {
            IsReadOnly = true;
            AllowSort = false;
            ReplaceText = "×";
            AllowAppendRowByClickHeader = Galbenia.Windows.Common.ClientSettings.RowDeleteColumnDefaultAllowAppendRow;
        }

        public bool AllowAppendRowByClickHeader { get; set; }

        public bool AllowInsertRowByClickHeader { get; set; }

        public event EventHandler<RowDeleteColumnClickEventArgs> Click;

        public event EventHandler HeaderClick;

        internal override void OnCellClick(int rowIndex, IHashObject row)
        {
            DataGrid grid = OwningGrid;
            if (grid == null || grid.IsReadOnly || grid.IsModifyOnly) return;
            RowDeleteColumnClickEventArgs e = new RowDeleteColumnClickEventArgs(rowIndex, row, this);
            EventHandler<RowDeleteColumnClickEventArgs> handler = Click;
            if (handler != null) handler(this, e);
            if (!e.Cancel) grid.DeleteRow(rowIndex);
        }

        /// <summary>
        /// The header was clicked: HeaderClick, then a row is inserted before the focused row or
        /// appended, as allowed.
        /// </summary>
        internal void OnHeaderClick()
        {
            EventHandler handler = HeaderClick;
            if (handler != null) handler(this, EventArgs.Empty);
            DataGrid grid = OwningGrid;
            if (grid == null || grid.IsReadOnly || grid.IsModifyOnly) return;
            if (AllowInsertRowByClickHeader && grid.SelectedRowIndex >= 0) grid.InsertRowData(grid.SelectedRowIndex, null);
            else if (AllowAppendRowByClickHeader) grid.InsertRowData(grid.RowCount, null);
        }
    }

    /// <summary>
    /// A column with a button in each row; a click calls buttonClick with the column.
    /// </summary>
    public class ButtonColumn : Column
    {
        public ButtonColumn()
        {
            IsReadOnly = true;
        }

        /// <summary>
        /// The kind of business value the button fetches.
        /// </summary>
        public int busyType { get; set; }

        /// <summary>
        /// The parameters of the business value, comma separated.
        /// </summary>
        public string paramList { get; set; }

        public Action<object> buttonClick;

        /// <summary>
        /// Readies a column added by code: its header shows its designed caption.
        /// </summary>
        public void InternalInitialize()
        {
            if (string.IsNullOrEmpty(Caption)) Caption = DesignCaption;
            if (string.IsNullOrEmpty(ReplaceText)) ReplaceText = Caption;
        }

        internal override void OnCellClick(int rowIndex, IHashObject row)
        {
            if (buttonClick != null) buttonClick(this);
        }
    }

    /// <summary>
    /// The check box column that selects rows: its cells show and toggle whether a row is
    /// selected (the grid's SelectedItems), its header selects or deselects every row.
    /// </summary>
    public class MultiSelectColumn : Column
    {
        public MultiSelectColumn()
        {
            IsReadOnly = true;
            AllowSort = false;
            ShowHeaderCheckBox = true;
        }

        public bool ShowHeaderCheckBox { get; set; }

        public event EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs> BeforeToggleSelectAll;

        public event EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs> AfterToggleSelectAll;

        public event EventHandler HeaderClick;

        internal override void OnCellClick(int rowIndex, IHashObject row)
        {
            DataGrid grid = OwningGrid;
            if (grid == null || !grid.GetRowEnabled(rowIndex) || !grid.IsCheckBoxVisible(row, this)) return;
            bool selected = !grid.GetRowSelected(rowIndex);
            grid.SetRowSelected(rowIndex, selected);
            RaiseChange(new ColumnChangeEventArgs(rowIndex, row, this, !selected, selected));
        }

        /// <summary>
        /// Selects every row, or none when all are selected already.
        /// </summary>
        public void ToggleSelectAll()
        {
            DataGrid grid = OwningGrid;
            if (grid == null) return;
            EventHandler header = HeaderClick;
            if (header != null) header(this, EventArgs.Empty);
            bool selectAll = grid.SelectedItems.Count < grid.RecordCount;
            MultiSelectColumnBeforeToggleSelectAllEventArgs before = new MultiSelectColumnBeforeToggleSelectAllEventArgs(selectAll);
            EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs> beforeHandler = BeforeToggleSelectAll;
            if (beforeHandler != null) beforeHandler(this, before);
            if (before.Cancel) return;
            if (selectAll) grid.SelectAll();
            else grid.DeselectAll();
            EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs> after = AfterToggleSelectAll;
            if (after != null) after(this, new MultiSelectColumnAfterToggleSelectAllEventArgs(selectAll));
        }

        protected override string FormatValue(object value)
        {
            return "";
        }
    }

    public class MultiSelectColumnBeforeToggleSelectAllEventArgs : EventArgs
    {
        public MultiSelectColumnBeforeToggleSelectAllEventArgs(bool isSelectAll)
        {
            IsSelectAll = isSelectAll;
        }

        public bool IsSelectAll { get; private set; }

        public bool Cancel { get; set; }
    }

    public class MultiSelectColumnAfterToggleSelectAllEventArgs : EventArgs
    {
        public MultiSelectColumnAfterToggleSelectAllEventArgs(bool isSelectAll)
        {
            IsSelectAll = isSelectAll;
        }

        public bool IsSelectAll { get; private set; }
    }

    /// <summary>
    /// A check box column of rights: its header ticks or clears the column in every enabled row.
    /// </summary>
    public class LimitColumn : CheckBoxColumn
    {
        bool checkIsEnabled = true;

        public event EventHandler<LimitColumnEventArgs> AfterToggleSelectAll;

        /// <summary>
        /// Whether the column's select-all tick can be used; while it is off, ToggleSelectAll does nothing.
        /// </summary>
        public bool CheckIsEable
        {
            get { return checkIsEnabled; }
            set { checkIsEnabled = value; }
        }

        /// <summary>
        /// The state of the select-all tick: true after ToggleSelectAll ticked every row.
        /// </summary>
        public bool ColumnIsSelected { get; set; }

        /// <summary>
        /// Ticks the column in every enabled row, or clears it when all are ticked.
        /// </summary>
        public void ToggleSelectAll()
        {
            DataGrid grid = OwningGrid;
            if (grid == null || string.IsNullOrEmpty(DataField) || !checkIsEnabled) return;
            bool all = true;
            for (int i = 0; i < grid.RecordCount; i++)
            {
                if (grid.GetRowEnabled(i) && !IsTrue(grid.GetRowData(i).GetValue(DataField))) all = false;
            }
            for (int i = 0; i < grid.RecordCount; i++)
            {
                if (grid.GetRowEnabled(i)) grid.GetRowData(i)[DataField] = !all;
            }
            grid.RefreshView();
            ColumnIsSelected = !all;
            EventHandler<LimitColumnEventArgs> handler = AfterToggleSelectAll;
            if (handler != null) handler(this, new LimitColumnEventArgs(!all));
        }
    }

    public class LimitColumnEventArgs : EventArgs
    {
        public LimitColumnEventArgs(bool isSelectAll)
        {
            IsSelectAll = isSelectAll;
        }

        public bool IsSelectAll { get; private set; }
    }

    public delegate void NotifyConfigEventHandler(object sender, EventArgs e);

    /// <summary>
    /// A column whose set of columns the user configures; BeforeNotifyConfig is raised before a
    /// changed configuration is saved.
    /// </summary>
    public class XWDynamicColumn : Column
    {
        public event NotifyConfigEventHandler BeforeNotifyConfig;

        internal void RaiseBeforeNotifyConfig()
        {
            NotifyConfigEventHandler handler = BeforeNotifyConfig;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
