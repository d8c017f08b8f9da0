/*
 * Binds a price-order form's title label and grid plus three unnamed buttons. The form's Closing
 * event, the grid's Change event and the buttons' Clicks are routed to methods of the
 * BuyPriceOrderInfoAction.
 */
using CarpaClient.PriceInfo;
namespace SelneFen.PriceInfo
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class BuyPriceOrderInfoForm : Form
    {
        
        internal Label lblTitle;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.lblTitle= this.GetControl<Label>("lblTitle");

            this.grid= this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            BuyPriceOrderInfoAction action = ((BuyPriceOrderInfoAction)(this.Action));

            // Closing passes CancelEventArgs, so doFormClose can set Cancel on the close request.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.grid.Change += new System.EventHandler(action.doDataChange);
            // __button1 and __button2 go to doUpLevel and doDownLevel, and __button3 goes to doOk.
            // The mapping rests only on lookup names, not on button text.
            __button1.Click += new System.EventHandler(action.doUpLevel);
            __button2.Click += new System.EventHandler(action.doDownLevel);
            __button3.Click += new System.EventHandler(action.doOk);
        }
    }
}
