/*
 * Drives a filterable selection grid: QueryClick refreshes the grid's pager with the filter box
 * text, and Enter, double-click and the OK button each lead to Form.DoOk.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class OMStypeSeletorAction : PageAction<OMStypeSeletorForm, OMStypeSeletorServiceProxy>
    {
        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region binding

        public void QueryClick(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // The filter travels to the pager as PageParams["query"] and the completion callback
            // removes it again, so later refreshes that reuse PageParams do not carry an old
            // filter.
            PageParams["query"] = Form.filter.Text;
            Form.grid.Pager.Refresh(PageParams, () =>
            {
                PageParams.Remove("query");
            });
        }
        public void EnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Form.DoOk();
        }
        public void DoubleClick(object sender, System.EventArgs e)
        {
            Form.DoOk();
        }
        public void SubOk(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // Unlike EnterPress and DoubleClick, this path calls DoOk only when a row is selected.
            if (data == null) return;


            Form.DoOk();

        }
        #endregion

        #region constructor

        public OMStypeSeletorAction(OMStypeSeletorForm form)
            : base(form)
        {
        }

        public OMStypeSeletorAction()
        {
        }

        #endregion

        protected override OMStypeSeletorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OMStypeSeletorForm>("Base/OMStypeSeletor.gaml");
        }
    }
}
