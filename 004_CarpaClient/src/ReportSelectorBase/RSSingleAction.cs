/*
 * Runs a single-select picker over a paged grid and hands the chosen row back to the caller in
 * RowData. Typing a filter refreshes the grid's pager with that text and hides the previous/next
 * buttons while a filter is in force. Double-click and Enter both open the row under the cursor: a
 * row whose "sonnum" is above zero is stepped into by clicking btnNext, and any other row goes to
 * doConfirm. doConfirm stores the selected row and closes the form with OK.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.ReportSelectorBase
{
    public class RSSingleAction : PageAction<RSSingleForm, CarpaServer.ReportSelectorBase.Proxy.RSBaseInfoServiceProxy> {

        /// <summary>
        /// Initialize sets this to an empty HashObject, and doConfirm clears it on every call, so
        /// it only holds data after a successful confirm.
        /// </summary>
        private IHashObject _rowData;
        public IHashObject RowData {
            get { return _rowData; }
            set { _rowData = value; }
        }

        public RSSingleAction(RSSingleForm form) : base(form) { }
        public RSSingleAction() : base() { }

        protected override RSSingleForm CreateForm() {
            return GamlReader.LoadForm<RSSingleForm>("ReportSelectorBase/RSSingle.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            RowData = new HashObject();
        }

        internal void doFilter(object sender, EventArgs e) {
            string filter = Convert.ToString(Form.filter.Value);
            // The previous/next buttons are shown only when the filter is empty and are hidden
            // while a filter is typed.
            _SetBtnIsVisible(string.IsNullOrEmpty(filter));
            IHashObject refreshParams = new HashObject();
            refreshParams["filter"] = filter;
            // The pager receives the text under the "filter" key, so the query side sees the same
            // value the user typed.
            Form.grid.Pager.Refresh(refreshParams);
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            doRowDbClick(sender, e);
        }

        internal void doRowDbClick(object sender, EventArgs e) {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // A missing "sonnum" reads as 0, so that row is treated as having no children and is
            // confirmed directly.
            if (rowData.GetValue<int>("sonnum", 0) > 0) {
                Form.btnNext.DoClick();
            } else doConfirm(sender, e);

        }
        internal void doConfirm(object sender, EventArgs e) {
            // Clearing first means a call with no selected row leaves the caller an empty RowData.
            RowData.Clear();

            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // A row with children is stepped into instead of returned, unless the page param
            // "isselectfather" is true; then the parent row itself can be chosen.
            if (rowData.GetValue<int>("sonnum", 0) > 0 &&
                !PageParams.GetValue<bool>("isselectfather", false)) {
                Form.btnNext.DoClick();
            } else {
                RowData = rowData;
                Form.DoOk();
            }
        }
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // At load the button visibility follows the filter passed in through PageParams, using
            // the same rule as doFilter.
            _SetBtnIsVisible(string.IsNullOrEmpty(((IDictionary<string,object>)PageParams)["filter"].ToString()));
        }

        internal void doFormLoading(object sender,EventArgs e)
        {
            var grid = (XWBaseInfoColumn)Form.grid.Columns["typeid"];
            //通过类别ID读取多个类别的名称并放入grid的typeName中
            grid.TypeName=RsUtilsClient.GetXwBaseTypeName(PageParams.GetValue<string>("selectortype"));
        }

        private void _SetBtnIsVisible(bool flag) {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
            // Rows whose "deleted" value is 1 are drawn in text colour #0850f5.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) e.TextColor = "#0850f5";
        }
    }
}
