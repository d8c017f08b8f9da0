/*
 * Wires a goods selector made of a filter text box, a query button, a grid and an OK button, all
 * routed to WdShopServiceGoodsSelectorAction. Pressing Enter in the filter and clicking the query
 * button both call QueryClick. Double-clicking a row and clicking OK both call SubOk, while Enter
 * on a grid row calls the separate EnterPress handler.
 */
namespace CarpaClient.WdShop
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Sale;
    using CarpaClient.Vch;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class WdShopServiceGoodsSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            filter = GetControl<TextEdit>("filter");
            // Both buttons are held only in locals, so after this method they can be reached only
            // through the handlers attached below.
            Galbenia.Windows.Controls.Button queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button okButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            WdShopServiceGoodsSelectorAction action = (WdShopServiceGoodsSelectorAction)base.Action;
            filter.EnterPress += action.QueryClick;
            queryButton.Click += action.QueryClick;
            grid.RowEnterPress += action.EnterPress;
            grid.RowDoubleClick += action.SubOk;
            okButton.Click += action.SubOk;
        }

        public WdShopServiceGoodsSelectorForm()
        {
        }
    }
}
