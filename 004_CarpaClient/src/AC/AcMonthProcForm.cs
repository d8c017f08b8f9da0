/*
 * Looks up the form's controls by their layout names, keeps twelve of them in internal fields, and
 * routes five control events to the form's AcMonthProcAction. InitializeAction works in one pass:
 * all thirteen lookups first, then the Action cast, then the subscriptions, so each handler is
 * attached to a control that has already been fetched. The hidden fields, the state label, the
 * panel and the two date edits get no handlers here; they are only stored.
 */
namespace CarpaClient.AC {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
    
    
    public partial class AcMonthProcForm : Form {
        
        internal HiddenField periodvalue;
        
        internal HiddenField needadd;
        
        internal HiddenField fperiod;
        
        internal HiddenField fyear;
        
        internal XWSelectorEdit stypeFullName;
        
        internal TextLabel stypeState;
        
        internal CheckBox checkbill;
        
        internal VPanel datePanel;
        
        internal DateEdit startDate;
        
        internal DateEdit endDate;
        
        internal Button checkBtn;
        
        internal Button MonthProc;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.periodvalue = this.GetControl<Galbenia.Windows.Controls.HiddenField>("periodvalue");
            this.needadd = this.GetControl<Galbenia.Windows.Controls.HiddenField>("needadd");
            this.fperiod = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fperiod");
            this.fyear = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fyear");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.stypeState = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stypeState");
            this.checkbill = this.GetControl<Galbenia.Windows.Controls.CheckBox>("checkbill");
            this.datePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("datePanel");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.checkBtn = this.GetControl<Galbenia.Windows.Controls.Button>("checkBtn");
            // This button is held only in a local, not a field; its one use here is the click
            // subscription further down.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.MonthProc = this.GetControl<Galbenia.Windows.Controls.Button>("MonthProc");
            // A direct cast: if the form's Action is of any other type, this throws
            // InvalidCastException before any handler is attached.
            AcMonthProcAction action = ((AcMonthProcAction)(this.Action));
            // Every subscription uses the plain EventHandler signature, so each action method must
            // take (object, EventArgs) or a compatible parameter list.
            this.stypeFullName.Change += new System.EventHandler(action.DoStypeChange);
            this.checkbill.Change += new System.EventHandler(action.DoChange);
            this.checkBtn.Click += new System.EventHandler(action.DoCheck);
            // The unnamed button and MonthProc run different methods, doConvertMonthProc and
            // doMonthProc; swapping these two lines would swap what each button does.
            button1.Click += new System.EventHandler(action.doConvertMonthProc);
            this.MonthProc.Click += new System.EventHandler(action.doMonthProc);
        }
    }
}
