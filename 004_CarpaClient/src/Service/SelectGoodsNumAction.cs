// Written after SelectGoodsNumForm (its controls and handlers) and its page SelectGoodsNumService / SelectGoodsNumServiceProxy.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// Picker for a goods number of one item at one store: confirming (Enter, a double click or
    /// the button) puts the chosen row's goods number into GoodsNum and closes the form with OK.
    /// </summary>
    public class SelectGoodsNumAction : PageAction<SelectGoodsNumForm, SelectGoodsNumServiceProxy>
    {
        public SelectGoodsNumAction(SelectGoodsNumForm form)
            : base(form)
        {
        }

        public SelectGoodsNumAction()
        {
        }

        protected override SelectGoodsNumForm CreateForm()
        {
            return GamlReader.LoadForm<SelectGoodsNumForm>("Service/SelectGoodsNum.gaml");
        }

        public void doConfrin(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            Form.GoodsNum.Value = row["goodsnumber"];
            Form.DoOk();
        }
    }
}
