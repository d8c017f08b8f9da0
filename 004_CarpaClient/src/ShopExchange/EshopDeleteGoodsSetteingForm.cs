/*
 * Sets up the goods-deletion settings form with a usercode text field, and sends the anonymous
 * button's click to EshopDeleteGoodsSetteingAction.DoOK.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.ShopExchange
{
    public class EshopDeleteGoodsSetteingForm:Form
    {
        internal TextEdit usercode;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.usercode = this.GetControl<TextEdit>("usercode");
            Button button1 = this.GetControl<Button>("__button1");
            EshopDeleteGoodsSetteingAction action = (EshopDeleteGoodsSetteingAction)this.Action;
            // The button is held only in a local, so DoOK is its sole connection after
            // initialization.
            button1.Click += new EventHandler(action.DoOK);
        }
    }
}
