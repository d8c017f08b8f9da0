/*
 * Input dialog for turning a buy order into a bill. The form is loaded from its GAML layout, and
 * confirming only raises the form's OK result, so the caller reads whatever was entered.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class BuyOrderToBillInputAction : PageAction<BuyOrderToBillInputForm, BuyOrderToBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Raises OK without reading or checking any fields.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }

        public BuyOrderToBillInputAction(BuyOrderToBillInputForm form) : base(form)
        {
        }

        public BuyOrderToBillInputAction()
        {
        }

        protected override BuyOrderToBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<BuyOrderToBillInputForm>("Buy/BuyOrderToBillInput.gaml");
        }
    }
}
