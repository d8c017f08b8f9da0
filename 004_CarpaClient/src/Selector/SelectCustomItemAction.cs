using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Selector.Proxy;

namespace CarpaClient.Selector
{
    /// <summary>
    /// Custom item picker (Selector/SelectCustomItem.gaml): a double-click or OK closes the page on
    /// the selected row, which the opener reads from the grid.
    /// </summary>
    public class SelectCustomItemAction : PageAction<SelectCustomItemForm, SelectCustomItemServiceProxy>
    {
        public SelectCustomItemAction(SelectCustomItemForm form) : base(form) { }
        public SelectCustomItemAction() : base() { }

        protected override SelectCustomItemForm CreateForm()
        {
            return GamlReader.LoadForm<SelectCustomItemForm>("Selector/SelectCustomItem.gaml");
        }

        internal void doOK(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to pick, and the page stays open.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Form.DoOk();
        }
    }
}
