/*
 * Drives a grid selector for picking an item from a tree of records: typed text filters the grid,
 * and a confirmed row is either returned or, when it has children, drilled into. A row counts as
 * having children when its sonnum is above zero, and drilling is done by clicking the Next button.
 * A picked row's typeid, usercode and fullname are handed back through ReturnValue before the form
 * closes. The Previous and Next buttons are shown only while no filter is in effect, both at
 * start-up and after each search.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System;

namespace CarpaClient.Common {
    /// <summary>
    /// 解释多表格选择器的自定义的 Action
    /// </summary>
    public class SearchAcItemsGridSelectorAction : PageAction<SearchAcItemsGridSelectorForm, SearchAcItemsGridSelectorServiceProxy> {
        public SearchAcItemsGridSelectorAction(SearchAcItemsGridSelectorForm form) : base(form) { }

        public SearchAcItemsGridSelectorAction() { }

        #region override

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override SearchAcItemsGridSelectorForm CreateForm() {
            return GamlReader.LoadForm<SearchAcItemsGridSelectorForm>("Common/SearchAcItemsGridSelector.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            // A filter passed in from the caller hides the Previous and Next buttons, the same
            // rule doFilter applies to typed text.
            string filter = this.PageParams.GetValue<string>("filter");         
            bool visible = string.IsNullOrEmpty(filter);
            Form.btnPre.IsVisible = visible;
            Form.btnNext.IsVisible = visible;
        }

        #endregion

        #region methods

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e) {
            string filter = Form.txtSearch.Text;
            bool visible = string.IsNullOrEmpty(filter);
            Form.btnNext.IsVisible = visible;
            Form.btnPre.IsVisible = visible;
            // Clearing the search text also clears the grid's layer before the pager reloads.
            if (visible) {
                Form.grid.ClearLayer();
            }
            // The pager is refreshed with a new parameter set built from only the filter text.
            IHashObject queryParams = new HashObject();
            queryParams["filter"] = filter;
            Form.grid.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e) {
            IHashObject data = Form.grid.SelectedRowData;
            // No selection or an empty row leaves the selector open without a result.
            if (data == null || data.Count <= 0) return;
            // A missing sonnum counts as 0, so such a row is treated as a leaf and returned.
            int sonnum = data.GetValue<int>("sonnum", 0);
            if (sonnum == 0) {
                HashObject returnValue = new HashObject();
                returnValue["typeid"] = data["typeid"];
                returnValue["usercode"] = data["usercode"];
                returnValue["fullname"] = data["fullname"];
                this.ReturnValue = returnValue;
                Form.DoOk();
            } else {
                // A row with children is not returned; clicking Next moves into its children
                // instead.
                Form.btnNext.DoClick();
            }
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbClick(object sender, EventArgs e) {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            // Double-click follows the same rule as Enter: rows with children drill down, and
            // other rows go through doConfirm's checks.
            if (Convert.ToInt32(rowdata["sonnum"].ToString())>0)
                Form.btnNext.DoClick();
            else this.doConfirm(sender, e);
        }

        /// <summary>
        /// 按回车时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e) {
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            if (Convert.ToInt32(rowdata["sonnum"]) > 0)
                Form.btnNext.DoClick();
            else
                this.doConfirm(sender, e);
            // The Enter press is marked as cancelled in both branches once it has been handled.
            e.Cancel = true;
        }

        /// <summary>
        /// 最终返回值
        /// </summary>
        public HashObject ReturnValue {
            // Stays null unless a leaf row was confirmed, because doConfirm is the only place that
            // sets it.
            get;
            private set;
        }
        #endregion
    }
}
