/*
 * Routes the click of a single button, found by the name __button1, to
 * BuyOrderToBillInputAction.doConfirm; the form keeps no control fields.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy
{
    public class BuyOrderToBillInputForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BuyOrderToBillInputAction action = (BuyOrderToBillInputAction)this.Action;
            button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
