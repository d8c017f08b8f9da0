/*
 * Binds a stock check form to StockCheckPlpdAction. A product selector and the zc and wx radio
 * buttons are stored in fields, and __button1's click calls doConfirm.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;

    public class StockCheckPlpdForm : Form
    {
        internal XWSelectorEdit ptype;
        internal RadioButton zc;
        internal RadioButton wx;

        protected override void InitializeAction()
        {
            this.ptype = base.GetControl<XWSelectorEdit>("ptype");
            this.zc = base.GetControl<RadioButton>("zc");
            this.wx = base.GetControl<RadioButton>("wx");
            Button __button1 = base.GetControl<Button>("__button1");
            StockCheckPlpdAction action = (StockCheckPlpdAction)base.Action;
            // Only the button is wired here; the selector and the radio buttons have no handlers
            // on the action.
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
