using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls.Tc;

namespace GraspControls
{
    /// <summary>
    /// The grid of the bill and report pages: an XWGrid.
    /// </summary>
    public class GraspGrid : XWGrid
    {
        /// <summary>
        /// The row field the report's layers match a record's id by, where it is not TypeIdField;
        /// empty when TypeIdField is the one.
        /// </summary>
        public string Typeid { get; set; }

        /// <summary>
        /// Called with the clicked column once the grid sorted its own rows by it (a report
        /// regroups its rows then).
        /// </summary>
        public Action<Column> AfterProcessSort { get; set; }

        protected override void DoProcessSort(Column clickColumn)
        {
            bool paged = HasPager && Pager.PageCount > 1 && !IsClientSort;
            base.DoProcessSort(clickColumn);
            if (!paged && AfterProcessSort != null) AfterProcessSort(clickColumn);
        }

        /// <summary>
        /// The grid sorts the rows it holds by the clicked column, even when they came through a
        /// pager (which else sorts on the server).
        /// </summary>
        public bool IsClientSort { get; set; }

        protected override bool SortsOwnRows
        {
            get { return IsClientSort; }
        }

        /// <summary>
        /// Raised when the grid's rows scroll (the bill pages close a row's tip then).
        /// </summary>
        public event EventHandler DealSrollBarTips;

        public GraspGrid()
        {
            AddHandler(System.Windows.Controls.ScrollViewer.ScrollChangedEvent, new System.Windows.Controls.ScrollChangedEventHandler(delegate
            {
                EventHandler handler = DealSrollBarTips;
                if (handler != null) handler(this, EventArgs.Empty);
            }));
        }

        /// <summary>
        /// Whether the grid has a column of this name or data field and shows it.
        /// </summary>
        public bool GirdColumnIsVisible(string columnNameOrDataField)
        {
            Column column = Columns[columnNameOrDataField];
            return column != null && column.IsVisible;
        }

        /// <summary>
        /// Shows the column's cells again after code changed the rows' values in place.
        /// </summary>
        public void DoRefreshColumnContent(Column column)
        {
            if (column == null || !Columns.Contains(column)) return;
            for (int i = 0; i < RowCount; i++) RefreshRow(i);
        }

        /// <summary>
        /// Selects the row at rowIndex again once the rows were reloaded (the last row when fewer
        /// are left); the row there may be another record.
        /// </summary>
        public void SelectOldIndex(int rowIndex)
        {
            if (RecordCount == 0) return;
            SetSelectedRowIndex(System.Math.Min(System.Math.Max(rowIndex, 0), RecordCount - 1));
        }

        /// <summary>
        /// Inserts a blank row before rowIndex.
        /// </summary>
        public void GridInsertRowAt(int rowIndex)
        {
            InsertRowData(rowIndex, null);
        }

        /// <summary>
        /// Raised once the columns took the user's saved layout.
        /// </summary>
        public event EventHandler OnAfterResetConfig;

        protected override void DoAfterResetConfig()
        {
            base.DoAfterResetConfig();
            EventHandler handler = OnAfterResetConfig;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The grid holds a column whose cells its formula computes (the formula editor sets it).
        /// </summary>
        public bool HasExpressionTextColumn { get; set; }

        /// <summary>
        /// A formula column's GetCellValue handler: the value of the column's Expression over the
        /// row.
        /// </summary>
        public void DoGetCellValue(object sender, ColumnGetCellValueEventArgs e)
        {
            XWNumberColumn column = e.Column as XWNumberColumn;
            if (column == null || e.RowData == null) return;
            decimal? value = GridRows.Evaluate(column.Expression, e.RowData);
            if (value != null) e.Value = value.Value;
        }
    }

    /// <summary>
    /// A selector column of the bill pages: its cells' editors are GraspXWSelectorEdits that take
    /// the column's mode and options.
    /// </summary>
    public class GraspXWSelectorColumn : XWSelectorColumn
    {
        public SelectorMode Mode { get; set; }

        public string ModeName { get; set; }

        public int SearchType { get; set; }

        public int BaseUnit { get; set; }

        public int Subjecttype { get; set; }

        public int SelfBtID { get; set; }

        public string ListType { get; set; }

        public object EnterPressData { get; set; }

        public string removeType { get; set; }

        /// <summary>
        /// The value can only be picked, not typed.
        /// </summary>
        public bool IsSelectOnly { get; set; }

        protected override SelectorEdit CreateEdit()
        {
            return new GraspXWSelectorEdit
            {
                Mode = Mode,
                ModeName = ModeName,
                IsGrid = true,
                SearchType = SearchType,
                BaseUnit = BaseUnit,
                Subjecttype = Subjecttype,
                SelfBtID = SelfBtID,
                ListType = ListType,
                EnterPressData = EnterPressData,
                removeType = removeType,
                IsSelectOnly = IsSelectOnly,
            };
        }
    }

    /// <summary>
    /// A column of the bill pages whose value the grid computes from Expression over the row's
    /// fields (a tax rate shown as a percentage: "taxrate*100").
    /// </summary>
    public class GraspAutoXWExpressionTextColumn : XWExpressionTextColumn
    {
    }

    /// <summary>
    /// The expiry-date column of the bill pages (有效期至): a date column between MinValue and
    /// MaxValue.
    /// </summary>
    public class GraspMouthDateColumn : DateColumn
    {
    }

    /// <summary>
    /// A number column of the bill pages whose cells may hold formulas; the bill's calculations
    /// keep their own state on it (the fields a formula does not add to, the value before an
    /// edit, how the last change came).
    /// </summary>
    public class GraspExpressionTextColumn : XWExpressionNumberColumn
    {
        public GraspExpressionTextColumn()
        {
            isEmptyReturnZero = true;
        }

        /// <summary>
        /// Fields that a formula of the column does not add to.
        /// </summary>
        public List<string> notAddField { get; set; }

        /// <summary>
        /// The column is a processing quantity of a finished-goods bill (SwitchBillPage sets it on
        /// Grid2's expression columns for VchType.ProdFin).
        /// </summary>
        public bool isProFin { get; set; }

        /// <summary>
        /// How the last change of a cell came (0 by the user's input).
        /// </summary>
        public int changeMethodPath { get; set; }

        /// <summary>
        /// The cell's value before the edit.
        /// </summary>
        public object oldValue { get; set; }

        /// <summary>
        /// An emptied cell counts as 0.
        /// </summary>
        public bool isEmptyReturnZero { get; set; }

        /// <summary>
        /// The column holds the counted quantity of a stock check.
        /// </summary>
        public bool IsStockCheck { get; set; }

        public new event EventHandler<GraspExpressionColumnPressEventArgs> EnterPress;

        internal override bool RaiseEnterPress(int rowIndex, IHashObject row, System.Windows.Controls.TextBox edit)
        {
            EventHandler<GraspExpressionColumnPressEventArgs> handler = EnterPress;
            if (handler == null) return false;
            GraspExpressionColumnPressEventArgs e = new GraspExpressionColumnPressEventArgs(rowIndex, row, this, edit);
            handler(this, e);
            return e.Cancel;
        }

        protected internal override object ParseValue(string text)
        {
            object value = base.ParseValue(text);
            return value == null && isEmptyReturnZero && !string.IsNullOrEmpty(DataField) ? (object)0m : value;
        }
    }

    /// <summary>
    /// A text column of the bill and report pages.
    /// </summary>
    public class GraspTextColumn : TextColumn
    {
    }

    /// <summary>
    /// The grid of a page that shows its rows as a tree (expanding a row raises RowToggleExpanded).
    /// </summary>
    public class GraspTreeGrid : GraspGrid
    {
    }

    /// <summary>
    /// The column of a row's detail codes (the codes of the single pieces the row holds); a
    /// double click on it opens them, for input or for management as MxmType says.
    /// </summary>
    public class GraspDetailCodeColumn : TextColumn
    {
        /// <summary>
        /// "input" or "mange": what opening the codes is for.
        /// </summary>
        public string MxmType { get; set; }

        /// <summary>
        /// The codes shown side by side on the codes' page.
        /// </summary>
        public int GridColumnNum { get; set; }
    }

    /// <summary>
    /// Enter in a cell of a GraspExpressionTextColumn; Cancel stops the grid moving on.
    /// </summary>
    public class GraspExpressionColumnPressEventArgs : NumberColumnEnterPressEventArgs
    {
        public GraspExpressionColumnPressEventArgs(int rowIndex, IHashObject rowData, Column column, System.Windows.Controls.TextBox edit)
            : base(rowIndex, rowData, column, edit)
        {
        }
    }
}
