/*
 * Lets the user pick one stock and hands it back to the caller: doConfirm packs the selector's
 * display text and value into a new hash object, sets it as the form's DataSource and closes with
 * DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
    public class AllotDistQueryStockSelectorAction : PageAction<AllotDistQueryStockSelectorForm, AllotDistQueryStockSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The caller reads the choice from DataSource under strStockName and strStockValue; a
            // fresh object replaces any earlier one.
            IHashObject hash = new HashObject();
            hash["strStockName"] = Form.singleStock.Text;
            hash["strStockValue"] = Form.singleStock.Value;

            Form.DataSource = hash;
            Form.DoOk();
        }

        public AllotDistQueryStockSelectorAction(AllotDistQueryStockSelectorForm form) : base(form) { }

        public AllotDistQueryStockSelectorAction() { }

        protected override AllotDistQueryStockSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AllotDistQueryStockSelectorForm>("Stock/AllotDistQueryStockSelector.gaml");
        }
    }
}
