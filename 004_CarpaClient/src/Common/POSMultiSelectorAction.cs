/*
 * Store multi-select dialog built on ReportBasePager. Initialize puts any "filter" page parameter
 * into the filter box, and doFilter reloads the grid with the box's trimmed text. doConfirm stores
 * the grid's selected rows in SelectedItems before closing, and POSMultiSelectorColumn reads that
 * list once the dialog returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    ///  门店多选框
    /// </summary>
    public class POSMultiSelectorAction : ReportBasePager<POSMultiSelectorForm, POSMultiSelectorServiceProxy>
    {
        private IList _selectedItems;
        public IList SelectedItems { get { return _selectedItems; } set { _selectedItems = value; } }

        public override void Initialize()
        {
            base.Initialize();
            // 如果有初始值
            Form.filter.Text = PageParams.GetValue<string>("filter", "");
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doFilter(object sender, EventArgs e)
        {
            // The pager's current query parameters are cloned and only filter is replaced, so the
            // other query conditions carry over into the refresh.
            IHashObject query_params = Form.grid.Pager.QueryParams.Clone();
            query_params["filter"] = Form.filter.Text.Trim();

            Form.grid.Pager.Refresh(query_params);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            SelectedItems = Form.grid.SelectedItems;
            Form.DoOk();
        }

        public POSMultiSelectorAction(POSMultiSelectorForm form) : base(form) { }
        public POSMultiSelectorAction() : base() { }

        protected override POSMultiSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<POSMultiSelectorForm>("Common/POSMultiSelector.gaml");
        }
    }
}
