/*
 * Drives a bank-card picker page. The filter handler reloads the grid's pager with the typed
 * filter text. A row double-click or the select button copies the selected row into ReturnRowData
 * and then closes the form with DoOk, so a caller reads that property after the page returns.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class BankCardSelectorAction : PageAction<BankCardSelectorForm, BankCardSelectorServiceProxy>
    {
        public IHashObject ReturnRowData
        {
            get;
            set;
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null filter value into an empty string, and only the
            // "filter" key is sent to the pager.
            var filter = Convert.ToString(Form.filter.Value);
            IHashObject parms = new HashObject();
            parms["filter"] = filter;
            Form.grid.Pager.Refresh(parms);
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            var rowdata = Form.grid.SelectedRowData;
            // With no selected row the form stays open and ReturnRowData keeps whatever value it
            // already had.
            if (rowdata == null)
                return;
            ReturnRowData = rowdata;
            Form.DoOk();
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The select button reuses the double-click path, so both ways of choosing act the
            // same way.
            doRowDblClick(sender, e);
        }

        #region ToBeAdded Methods and Constructors

        public BankCardSelectorAction(BankCardSelectorForm form)
            : base(form)
        {
        }
        public BankCardSelectorAction()
        {
        }

        #endregion
        protected override BankCardSelectorForm CreateForm()
        {
            return (BankCardSelectorForm)GamlReader.LoadForm<BankCardSelectorForm>("Common/BankCardSelector.gaml");
        }
    }
}
