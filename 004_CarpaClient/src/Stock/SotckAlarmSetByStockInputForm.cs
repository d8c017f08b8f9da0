/*
 * Fetches the stock alarm input form's two selectors into fields where other code in the assembly
 * can reach them. It wires the form's only button to doConfirm on the form's action.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
    public class SotckAlarmSetByStockInputForm : Form {

        internal XWSelectorEdit ptype;
        internal XWSelectorEdit ktype;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
        	ptype = GetControl<XWSelectorEdit>("ptype");
            ktype = GetControl<XWSelectorEdit>("ktype");
            var __button1 = GetControl<Button>("__button1");
            
            SotckAlarmSetByStockInputAction action = (SotckAlarmSetByStockInputAction)this.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }

    }
}
