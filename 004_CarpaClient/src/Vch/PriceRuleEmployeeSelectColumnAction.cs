/*
 * Lets the user pick one or more rows from a filtered grid and closes the form with them in
 * selectedData. The filter text travels through PageParams: Initialize copies it into the filter
 * box, and doFilter writes it back before refreshing the grid's pager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using System.Windows;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;



namespace CarpaClient.Vch
{
    public class PriceRuleEmployeeSelectColumnAction : PageAction<PriceRuleEmployeeSelectColumnForm, PriceRuleEmployeeSelectColumnServiceProxy>
    {
        /// <summary>
        /// Holds the rows handed back on OK. It starts as an empty list and may be replaced by the
        /// grid's multi-selection list in doRowDblClick.
        /// </summary>
        public IList selectedData = new HashObjectList();

        #region Action构造
        public PriceRuleEmployeeSelectColumnAction(PriceRuleEmployeeSelectColumnForm form)
            : base(form)
        {
        }

        public PriceRuleEmployeeSelectColumnAction()
        {
        }
        #endregion

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // Restores the filter box from the page parameters, so the box shows the same filter
            // the pager query uses.
            Form.filter.Text = base.PageParams.GetValue<string>("filter");
        }

        protected override PriceRuleEmployeeSelectColumnForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRuleEmployeeSelectColumnForm>("Vch/PriceRuleEmployeeSelectColumn.gaml");
        }
        #endregion

        #region 事件

        /// <summary>
        /// 完成编辑后的操作。
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件</param>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            this.doRowDblClick(sender, e);
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no current row nothing is collected and the form stays open.
            if (data == null) return;
            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                // A non-empty multi-selection replaces the field itself, so the add below goes
                // into that same list.
                selectedData = Form.grid.SequenceSelectedItems;
            }
            // The current row is added only when it is not already checked, so it is not listed
            // twice. For example, two checked rows plus an unchecked current row give three
            // entries.
            if (!Form.grid.SelectedRowSelected) selectedData.Add(Form.grid.SelectedRowData);
            Form.DoOk();
        }

        public void doFilter(object sender, EventArgs e)
        {
            String filter = Convert.ToString(Form.filter.Value);
            // The filter is stored before the refresh because the pager reads its query from these
            // parameters.
            base.PageParams["filter"] = filter;
            Form.grid.Pager.Refresh(base.PageParams);
        }
        #endregion
    }
}
