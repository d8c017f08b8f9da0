/*
 * Packs three checkbox states into a flag string, saves it through the service proxy and closes
 * the form with DoOk when the save's callback runs.
 */
using System;
using Carpa.Net;
using CarpaClient.Base;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class StockDistributingFormatAction : PageAction<StockDistributingFormatForm, StockDistributingFormatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(Object sender, System.EventArgs e)
        {
            // Flags keep a fixed order (fzsl, cbjj, cbje), each "1" if checked, else "0"; for
            // example, only fzsl and cbje checked gives "101".
            String detalilFields = (Form.fzsl.IsChecked ? "1" : "0") + (Form.cbjj.IsChecked ? "1" : "0") + (Form.cbje.IsChecked ? "1" : "0");
            // DoOk sits in the callback, so the form closes only when the service invokes it.
            Service.Save(detalilFields, () => { Form.DoOk(); });
        }

        public StockDistributingFormatAction(StockDistributingFormatForm form) : base(form) { }
        public StockDistributingFormatAction() { }

        protected override StockDistributingFormatForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributingFormatForm>("Stock/StockDistributingFormat.gaml");
        }

        /// <summary>
        /// Closes the form directly, without saving.
        /// </summary>
        void gzs()
        {
            Form.DoOk();
        }

    }
}
