/*
 * Links a price query form to its service proxy. CreateForm builds the form from a GAML layout.
 * doStat saves the form's current inputs as a condition set and refreshes the grid pager with it,
 * so each call queries with the latest form state.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.PriceSet.Proxy;

namespace CarpaClient.PriceSet
{
    public class UQueryPtypePriceAction : PageAction<UQueryPtypePriceForm, UQueryPtypePriceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject conditions = this.Form.SaveData();
            this.Form.grid.Pager.Refresh(conditions);
        }

        public UQueryPtypePriceAction(UQueryPtypePriceForm form)
            : base(form)
        { }

        public UQueryPtypePriceAction() { }

        protected override UQueryPtypePriceForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQueryPtypePriceForm>("PriceSet/UQueryPtypePrice.gaml");
        }
    }
}
