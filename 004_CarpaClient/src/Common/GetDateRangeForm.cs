/*
 * Binds a date-range dialog to its GetDateRangeAction: InitializeAction looks up two date editors,
 * a label and a confirm button by name and stores them in internal fields. It then casts Action
 * and sends the button's click to doConfirm. The lookups must come first, because the subscription
 * dereferences btnEnsure.
 */
using System;
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Common
{
    public class GetDateRangeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.Label timeflag;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.Button btnEnsure;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.timeflag = base.GetControl<Galbenia.Windows.Controls.Label>("timeflag");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.btnEnsure = base.GetControl<Galbenia.Windows.Controls.Button>("btnEnsure");
            GetDateRangeAction action = ((GetDateRangeAction)(this.Action));
            // 
            // btnEnsure
            // 
            btnEnsure.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
