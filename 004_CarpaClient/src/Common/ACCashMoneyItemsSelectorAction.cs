/*
 * Lets the user choose a cash item from a grid, and confirms the form only for a row with no
 * sub-items.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common {
    public class ACCashMoneyItemsSelectorAction : PageAction<ACCashMoneyItemsSelectorForm, ACCashMoneyItemsSelectorServiceProxy> {

        public override void Initialize() {
            base.Initialize();
        }

        public void doBtnSelectClick(object sender, EventArgs e) {
            IHashObject SelectedRow = Form.grid.SelectedRowData;
            if (SelectedRow == null) return;
            // A row whose soncount is above 0 is ignored. A missing soncount counts as 0, so that
            // row can be chosen.
            if (SelectedRow.GetValue<int>("soncount", 0) > 0) return;
            Form.DoOk();
        }

        public ACCashMoneyItemsSelectorAction(ACCashMoneyItemsSelectorForm form) : base(form) { }
        public ACCashMoneyItemsSelectorAction() : base() { }


        protected override ACCashMoneyItemsSelectorForm CreateForm() {
            return GamlReader.LoadForm<ACCashMoneyItemsSelectorForm>("Common/ACCashMoneyItemsSelector.gaml");
        }
    }
}
