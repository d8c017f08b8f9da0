/*
 * Drives the multi-select picker page for stype records. The caller's "filter" parameter prefills
 * the filter box, and filtering re-queries the grid pager with the trimmed text. Confirming copies
 * the grid's selected rows into SelectedItems before closing with OK, and the opening column reads
 * that list. A column-change handler stops parent rows from being ticked when only leaf rows are
 * allowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common {
    /// <summary>
    /// StypeMultiSelector操作实现
    /// </summary>
    public class StypeMultiSelectorAction : PageAction<StypeMultiSelectorForm, StypeMultiSelectorServiceProxy> {
        private IList _SelectedItems;

        public IList SelectedItems {
            get { return _SelectedItems; }
            set { _SelectedItems = value; }
        }

        public StypeMultiSelectorAction(StypeMultiSelectorForm form) : base(form) {
        }

        public StypeMultiSelectorAction() {
        }

        protected override StypeMultiSelectorForm CreateForm() {
            return GamlReader.LoadForm<StypeMultiSelectorForm>("Common/StypeMultiSelector.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            // A missing "filter" parameter leaves the box empty.
            Form.filter.Text = PageParams.GetValue<string>("filter", "");
        }

        internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e) {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doFilter(object sender, EventArgs e) {
            // The pager's current parameters are cloned, so only the filter changes and the other
            // query settings are kept.
            var qp = Form.grid.Pager.QueryParams.Clone();
            qp["filter"] = Form.filter.Text.Trim();
            Form.grid.Pager.Refresh(qp);
        }

        internal void doConfirm(object sender, EventArgs e) {
            // SelectedItems is filled before DoOk so the list is ready when the OK result is
            // handled.
            SelectedItems = Form.grid.SelectedItems;
            Form.DoOk();
        }

        internal void doSelectColumnChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e) {
            var rowData = e.RowData as HashObject;
            // A tick is refused when the row is not a HashObject, or when it has children
            // (soncount above 0) and the page was opened with isonlyson 1. For example, soncount 3
            // with isonlyson 0 stays selectable.
            if (rowData == null || (rowData.GetValue<int>("soncount", 0) > 0 && PageParams.GetValue<int>("isonlyson", 0) == 1)) {
                e.Value = false;
            }
        }

        internal void doSelectAll(object sender, EventArgs e) {
            Form.grid.SelectAll();
        }

        internal void doInvert(object sender, EventArgs e) {
            // This clears every selection; it does not flip each row.
            Form.grid.DeselectAll();
        }
    }
}
