/*
 * Handles picking a price type from a grid. The selected row's id and display name, plus the whole
 * row, are copied into the form's value fields before the form confirms, so the caller can read
 * the choice back. With no row selected, the form closes without confirming.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Auditing.Proxy;
using System.Windows;
namespace CarpaClient.Auditing
{
    public class PriceSelectorAction : PageAction<PriceSelectorForm, PriceSelectorServiceProxy>
    {
        public PriceSelectorAction(PriceSelectorForm form)
            : base(form)
        {
        }

        public PriceSelectorAction() : base() { }

        protected override PriceSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PriceSelectorForm>("Auditing/PriceSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doSEL(object sender, EventArgs e)
        {
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null)
            {
                Form.Close();
                return;
            }
            // Both columns must be present and non-null in the selected row, because ToString is
            // called on them directly.
            Form.pricetypeid.Value = obj["pricetypeid"].ToString();
            Form.displayname.Value = obj["displayname"].ToString();
            Form.priceobj.Value = obj;
            Form.DoOk();
        }
    }
}
