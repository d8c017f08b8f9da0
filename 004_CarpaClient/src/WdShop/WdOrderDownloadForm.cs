/*
 * Wires an order download dialog with date and time range inputs, a shop drop-down and a business
 * state drop-down to WdOrderDownloadAction. Only the doOk button has a handler, the action's doOk
 * method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.WdShop
{
    public class WdOrderDownloadForm : Form {
        
        /// <summary>
        /// Each bound of the range is split into a DateEdit and a TimeEdit, so the date and the
        /// time of a bound are held in two separate controls.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.TimeEdit starttime;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.TimeEdit endtime;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit wdName;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit BusinessState;

        internal global::Galbenia.Windows.Controls.Button doOk;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.starttime = this.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("starttime");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.endtime = this.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("endtime");
            this.wdName = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("wdName");
            this.BusinessState = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("BusinessState");
            this.doOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("doOk");
            CarpaClient.WdShop.WdOrderDownloadAction action = ((CarpaClient.WdShop.WdOrderDownloadAction)(this.Action));
            // The button field and the handler share the name doOk: the field belongs to the form
            // and the method to the action.
            this.doOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
