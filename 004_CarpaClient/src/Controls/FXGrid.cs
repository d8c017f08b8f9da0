/*
 * Extends XWGrid with three behaviours. A blank row is added when the selection lands on the last
 * row. Pressing Down on the last row or before an empty row moves focus to the next row's first
 * edit column. Column captions are renamed after a server context value is set:
 * SetServerContextValue builds a RepaceGridEventArgs with ReplaceCaptionDataSource, raises
 * BeforeReplacing on the form's dispatcher and applies ChangeColumnCaption unless a handler set
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls
{
    public class FXGrid : XWGrid
    {
        /// <summary>
        /// Passed unchanged to each RepaceGridEventArgs; ChangeColumnCaption expects an object
        /// array of hash objects, and null leaves every caption as it is.
        /// </summary>
        public object ReplaceCaptionDataSource
        {
            get
            {
                return this.replaceCaptionDataSource;
            }
            set
            {
                this.replaceCaptionDataSource = value;
            }
        }

        /// <summary>
        /// When false, FXGrid_SelectionChanged returns before it can add a row.
        /// </summary>
        private bool autoAppendRow = true;

        public bool AutoAppendRow
        {
            get { return autoAppendRow; }
            set { autoAppendRow = value; }
        }

        /// <summary>
        /// The grid may set its select column (the product selector sets it when the last picked
        /// product is remembered: UserConfig.RecordLastSelectPtype).
        /// </summary>
        public bool AllowSetSelectColum { get; set; }

        protected override void Initialize()
        {
            base.Initialize();

            // Both handlers are attached here, so the row-append and Down-key behaviour start once
            // Initialize has run.
            this.SelectionChanged += FXGrid_SelectionChanged;
            this.RowKeyDown += new EventHandler<DataGridRowKeyDownEventArgs>(FXGrid_RowKeyDown);
        }

        void FXGrid_RowKeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
            // A grid whose Tag reads "ptype" skips this handler and keeps the base grid's key
            // handling.
            if (this.Tag != null)
                if (this.Tag.ToString() == "ptype") return;

            //上下键获取焦点
            if (e.Key == Key.Down)
            {
                if (this.SelectedRowIndex.Equals(-1)) return;
                // Three cases move focus and mark the key handled: the selection is on the last
                // record, the next row has no data, or its data is empty. With RecordCount 4 and
                // row 3 selected, 3 + 1 > 3 holds, so focus moves.
                if ((this.SelectedRowIndex + 1) > this.RecordCount - 1) //最后一行切换
                {
                    this.FocusNextRowFirstEditColumn();
                    e.Handled = true;
                }
                else if (this.GetRowData(this.SelectedRowIndex + 1) == null)
                {
                    this.FocusNextRowFirstEditColumn();
                    e.Handled = true;
                }
                else if (this.GetRowData(this.SelectedRowIndex + 1).Count == 0)
                {
                    this.FocusNextRowFirstEditColumn();
                    e.Handled = true;
                }

            }
        }

        void FXGrid_SelectionChanged(object sender, EventArgs e)
        {

            // A click in the column named "deletecolumn", compared in lower case, does nothing
            // here, so deleting on the last row does not append a fresh row.
            if ((sender as FXGrid).CurrentMousePosition.ColumnIndex != -1
                && this.Columns[(sender as FXGrid).CurrentMousePosition.ColumnIndex].ColumnName.ToLower().Equals("deletecolumn"))
            {

            }
            else
            {
                if (this.SelectedRowIndex.Equals(-1)) return;

                //未开启自动追加行时不处理
                if (!AutoAppendRow) return;

                Column cur_focusColumn = this.FocusedColumn;

                bool hasVilidColumn = false;
                // Rows are appended only if some column can be typed into, meaning it is editable,
                // visible and not a MultiSelectColumn.
                foreach (Column column in this.Columns)
                {
                    if (!column.IsReadOnly
                        && column.IsVisible
                        && !(column is MultiSelectColumn))
                    {
                        //目前行新增只支持有效列为文本列
                        hasVilidColumn = true;
                        break;
                    }
                }

                int curRowIndex = this.SelectedRowIndex;

                // The handler detaches itself while it inserts a row and restores the selection,
                // because both steps change the selection and would otherwise call this method
                // again.
                this.SelectionChanged -= FXGrid_SelectionChanged;

                // With RowCount 5, selecting row 4 of a writable grid that has an editable column
                // inserts row 5, then puts the selection and focused column back on row 4.
                if ((curRowIndex == this.RowCount - 1) && (!this.IsReadOnly) && (hasVilidColumn))
                {
                    this.InsertRowAt(this.RowCount);

                    //上面插入之后，当前index会原Index++
                    this.SelectedRowIndex = curRowIndex;
                    this.FocusedColumn = cur_focusColumn;
                }
                this.SelectionChanged += FXGrid_SelectionChanged;

            }
        }

        ReplaceCaptionHandler backingReplacing;
        private object replaceCaptionDataSource;

        /// <summary>
        /// 替换时
        /// </summary>
        public event ReplaceCaptionHandler BeforeReplacing
        {
            // add and remove swap the delegate with Interlocked.CompareExchange and retry until no
            // other thread has changed it between the read and the write.
            add
            {
                ReplaceCaptionHandler handler = this.backingReplacing;
                ReplaceCaptionHandler comparand;
                do
                {
                    comparand = handler;
                    ReplaceCaptionHandler value2 = (ReplaceCaptionHandler)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ReplaceCaptionHandler>(ref this.backingReplacing, value2, comparand);
                }
                while (handler != comparand);
            }
            remove
            {
                ReplaceCaptionHandler handler = this.backingReplacing;
                ReplaceCaptionHandler comparand;
                do
                {
                    comparand = handler;
                    ReplaceCaptionHandler value2 = (ReplaceCaptionHandler)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange<ReplaceCaptionHandler>(ref this.backingReplacing, value2, comparand);
                }
                while (handler != comparand);
            }
        }

        protected virtual void OnBeforeReplacing(RepaceGridEventArgs e)
        {
            // Handlers receive the args before ChangeColumnCaption runs, so they may set Cancel or
            // change SetName and DataFieldName.
            if (this.backingReplacing != null)
            {
                this.backingReplacing(this, e);
            }
        } 

        protected override void SetServerContextValue(object value)
        {
            base.SetServerContextValue(value);

            // BeginInvoke queues the renaming on the form's dispatcher, so it runs after this
            // method and the base call have returned.
            this.Form.Dispatcher.BeginInvoke(() =>
            {
                RepaceGridEventArgs E = new RepaceGridEventArgs(this);
                E.ReplaceCaptionDataSource = ReplaceCaptionDataSource;

                OnBeforeReplacing(E);

                if (!E.Cancel)
                {
                    E.ChangeColumnCaption();
                }
            });
        }

        /// <summary>
        /// Puts the focus on the selected row's cell of that column (FocusSelectedRowColumn).
        /// </summary>
        public void SelectTarget(string columnNameOrDataField)
        {
            FocusSelectedRowColumn(columnNameOrDataField);
        }

        /// <summary>
        /// Shows or hides the grid's column headers.
        /// </summary>
        public void SetHeaderVisible(bool visible)
        {
            ShowHeader = visible;
        }
    }
}
