using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    /// <summary>
    /// Picks a bank card rate (the POS edit page opens it with page parameter "bankitemid"): a
    /// double-click on a row or OK keeps the row in selecteddata and closes with OK.
    /// </summary>
    public class BankRateSelectorAction : PageAction<BankRateSelectorForm, BankRateSelectorServiceProxy>
    {
        /// <summary>
        /// The chosen rate's row (rateid, fullname, bankitemid, bankitemfullname).
        /// </summary>
        public IHashObject selecteddata;

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            selecteddata = row;
            Form.DoOk();
        }

        public BankRateSelectorAction(BankRateSelectorForm form) : base(form) { }

        public BankRateSelectorAction() { }

        protected override BankRateSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BankRateSelectorForm>("Pos/BankRateSelector.gaml");
        }
    }
}
