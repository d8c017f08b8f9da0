/*
 * Connects the business flow screen's level controls and three unnamed buttons to
 * BusinessFlowAction. The first level control is a Label, while levels two to five are
 * XWSelectorEdit controls, and none of the five has an event bound here. Only the buttons call
 * into the action, through SelectBill, CheckLevel and DoOk.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.BillCodeSet
{
    public class BusinessFlowForm : Form
    {        
        internal Label lblmmoLevel1;        
        internal XWSelectorEdit lblmmoLevel2;        
        internal XWSelectorEdit lblmmoLevel3;        
        internal XWSelectorEdit lblmmoLevel4;        
        internal XWSelectorEdit lblmmoLevel5;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        { 
            this.lblmmoLevel1 = base.GetControl<Label>("lblmmoLevel1");              
            this.lblmmoLevel2 = base.GetControl<XWSelectorEdit>("lblmmoLevel2");              
            this.lblmmoLevel3 = base.GetControl<XWSelectorEdit>("lblmmoLevel3");              
            this.lblmmoLevel4 = base.GetControl<XWSelectorEdit>("lblmmoLevel4");              
            this.lblmmoLevel5 = base.GetControl<XWSelectorEdit>("lblmmoLevel5");             
            // The three buttons are held only in local variables, so after initialization their
            // handlers are the sole link to them.
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            Button __button3 = base.GetControl<Button>("__button3");
            // The cast fails with InvalidCastException unless this.Action is a BusinessFlowAction,
            // and in that case no button gets a handler.
            CarpaClient.BillCodeSet.BusinessFlowAction BusinessFlowAction = (CarpaClient.BillCodeSet.BusinessFlowAction) this.Action;
            __button1.Click += new EventHandler(BusinessFlowAction.SelectBill);
            __button2.Click += new EventHandler(BusinessFlowAction.CheckLevel);
            __button3.Click += new EventHandler(BusinessFlowAction.DoOk);            
        }
    }
}
