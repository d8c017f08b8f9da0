/*
 * Dialog action for a cash/bank selector. It loads its form from gaml and shows the store-type
 * panel only when the product name is "A8". doOk confirms the form, and the caller then reads the
 * chosen values.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.NavUrl
{
    public class A8NavCashBank5SelectorAction : PageAction<A8NavCashBank5SelectorForm, CarpaServer.NavUrl.Proxy.A8NavCashBank5SelectorServiceProxy>
    {
        public IHashObject selecteddata;
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = AppUtilsClient.produceName == "A8" ? true : false;
        }
        /// <summary>
        /// Confirms the dialog through Form.DoOk. This action does no validation of its own.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public A8NavCashBank5SelectorAction()
        {
        }

        public A8NavCashBank5SelectorAction(A8NavCashBank5SelectorForm form)
            : base(form)
        {
        }

        protected override A8NavCashBank5SelectorForm CreateForm()
        {
            return GamlReader.LoadForm<A8NavCashBank5SelectorForm>("NavUrl/A8NavCashBank5Selector.gaml");
        }
    }
}
