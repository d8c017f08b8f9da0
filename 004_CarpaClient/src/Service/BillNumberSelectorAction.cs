/*
 * Lets the user pick one bill-number row from a grid and hands it back as the dialog result. The
 * select and confirm handlers both take the same path through ExecuteEvent.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    public class BillNumberSelectorAction : PageAction<BillNumberSelectorForm, BillNumberSelectorServiceProxy>
    {
        public BillNumberSelectorAction(BillNumberSelectorForm form)
            : base(form)
        {
        }

        public BillNumberSelectorAction()
        {
        }

        protected override BillNumberSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BillNumberSelectorForm>("Service/BillNumberSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            
        }

        /// <summary>
        /// Set only by ExecuteEvent, to the same row that is given to the form's DataSource.
        /// </summary>
        public IHashObject SelectedData
        {
            get;
            set;
        }

        public void selectCode(object sender, EventArgs e)
        {
            ExecuteEvent();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            ExecuteEvent();
        }

        private void ExecuteEvent()
        {
            // Whatever SelectedRowData holds, including null when nothing is selected, becomes
            // both the form's DataSource and SelectedData before DoOk is called.
            IHashObject data = this.Form.grid.SelectedRowData;
            this.Form.DataSource = data;
            SelectedData = data;
            this.Form.DoOk();
        }
    }
}
