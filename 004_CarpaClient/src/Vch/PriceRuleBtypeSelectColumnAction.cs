/*
 * Runs a grid selection dialog: the form is loaded from a GAML layout, a filter string travels
 * between the page parameters and the filter box, and a pick collects rows into selectedData
 * before the form is closed with OK. Filtering writes the typed text back into PageParams and
 * refreshes the grid's pager with them, so the next page query carries the new filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;


namespace CarpaClient.Vch
{
    /// <summary>
    /// 价格规则往来单位选择列优先级设置
    /// </summary>
    public class PriceRuleBtypeSelectColumnAction :
        PageAction<PriceRuleBtypeSelectColumnForm, PriceRuleBtypeSelectColumnServiceProxy>
    {
        #region constructors

        public PriceRuleBtypeSelectColumnAction(PriceRuleBtypeSelectColumnForm form)
            : base(form)
        {
        }

        public PriceRuleBtypeSelectColumnAction()
        {
        }
        #endregion

        #region datafield
        /// <summary>
        /// Rebuilt on each pick; holds the checked rows, plus the focused row when that row isn't
        /// checked.
        /// </summary>
        public IList selectedData = new HashObjectList();
        #endregion

        #region override

        protected override PriceRuleBtypeSelectColumnForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRuleBtypeSelectColumnForm>("Vch/PriceRuleBtypeSelectColumn.gaml");
        }


        public override void Initialize()
        {
            base.Initialize();
            base.Initialize();
            // Restores the filter text passed in through the page parameters.
            Form.filter.Text = PageParams.GetValue<string>("filter");
        }

        #endregion override

        #region event handler

        /// <summary>
        /// The select button shares the double-click path.
        /// </summary>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }
        
        public void doRowDblClick(object sender, EventArgs e)
        {
            selectedData = new HashObjectList();

            IHashObject selectedRowData = Form.grid.SelectedRowData;

            // With no focused row nothing is picked, the form stays open, and selectedData stays
            // the empty list just created.
            if (selectedRowData == null)
            {
                return;
            }

            if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
            {
                selectedData = Form.grid.SequenceSelectedItems;
            }

            // Adding the focused row only when it isn't already checked keeps it from being listed
            // twice.
            if (!Form.grid.SelectedRowSelected)
                selectedData.Add(Form.grid.SelectedRowData);

            Form.DoOk();
        }

        /// <summary>
        /// 过滤器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            string filter = Convert.ToString(Form.filter.Value);

            PageParams["filter"] = filter;
            Form.grid.Pager.Refresh(PageParams);
        }
        #endregion

    }


}
