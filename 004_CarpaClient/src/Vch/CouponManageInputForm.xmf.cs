/*
 * Wires a filter form to its CouponManageInputAction. InitializeAction fetches a scheme panel with
 * its grid and buttons, a selector, and fourteen checkboxes, and stores all of them in internal
 * fields. It attaches handlers to just three checkboxes and to one confirm button. The remaining
 * controls are exposed for other code to read and get no events here.
 */
using System;
namespace CarpaClient.Vch
{
    /// <summary>
    /// Fields are null until InitializeAction assigns them.
    /// </summary>
    public class CouponManageInputForm : global::Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// schemePanel, SchemeGrid, saveAsScheme, delectScheme and showScheme are looked up but
        /// have no subscriptions in this method.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        /// <summary>
        /// Only alltype, allsource and allstatus receive Change handlers below. The other eleven
        /// checkboxes are only fetched and exposed.
        /// </summary>
        internal global::Galbenia.Windows.Controls.CheckBox alltype;
        internal global::Galbenia.Windows.Controls.CheckBox voucher;
        internal global::Galbenia.Windows.Controls.CheckBox discount;
        internal global::Galbenia.Windows.Controls.CheckBox exchange;
        internal global::Galbenia.Windows.Controls.CheckBox allsource;
        internal global::Galbenia.Windows.Controls.CheckBox selfmade;
        internal global::Galbenia.Windows.Controls.CheckBox outside;
        internal global::Galbenia.Windows.Controls.CheckBox allstatus;
        internal global::Galbenia.Windows.Controls.CheckBox save;
        internal global::Galbenia.Windows.Controls.CheckBox instock;
        internal global::Galbenia.Windows.Controls.CheckBox outstock;
        internal global::Galbenia.Windows.Controls.CheckBox consume;
        internal global::Galbenia.Windows.Controls.CheckBox invalid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger skip this method under Just My Code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {

            schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            stypePanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            alltype = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("alltype");
            voucher = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("voucher");
            discount = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("discount");
            exchange = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("exchange");
            allsource = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("allsource");
            selfmade = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("selfmade");
            outside = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("outside");
            allstatus = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("allstatus");
            save = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("save");
            instock = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("instock");
            outstock = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("outstock");
            consume = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("consume");
            invalid = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("invalid");
            // __button1 is kept in a local because its Click subscription is the only use this
            // form makes of it.
            global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is another type, before any handler
            // is attached.
            CouponManageInputAction ac = (CouponManageInputAction)base.Action;
            // Each of the three checkboxes gets a distinct Change handler, so toggling one runs
            // only its own method.
            alltype.Change += new System.EventHandler(ac.doAllTypeChange);
            allsource.Change += new System.EventHandler(ac.doAllSourceChange);
            allstatus.Change += new System.EventHandler(ac.doAllStatusChange);
            __button1.Click += new System.EventHandler(ac.doConfirm);
        }
    }
}
