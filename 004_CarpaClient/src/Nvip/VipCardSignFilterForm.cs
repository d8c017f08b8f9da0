/*
 * Binds a VIP card filter form to a VipCardSignFilterAction. Sixteen controls go into fields: the
 * scheme panel, grid and buttons, two date edits, a card type selector, radio r4, two check boxes,
 * an order list grid with top and down buttons, defaultScheme and aa. Only four subscriptions are
 * made: the order grid's CellBeginEdit, btnTop, btnDown, and aa, which calls doOK.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Nvip
{
    public class VipCardSignFilterForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit tstartdate;
        internal Galbenia.Windows.Controls.DateEdit tenddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit vipcardtypename;
        internal Galbenia.Windows.Controls.RadioButton r4;
        internal Galbenia.Windows.Controls.CheckBox czDown;
        internal Galbenia.Windows.Controls.CheckBox jfDown;
        internal Galbenia.Windows.Controls.XWGrid OrderListGrid;
        internal Galbenia.Windows.Controls.Button btnTop;
        internal Galbenia.Windows.Controls.Button btnDown;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button aa;

        /// <summary>
        /// No Loading or Loaded handler is attached, and every control looked up, buttons included,
        /// is stored in a field; no local variables are used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.tstartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tstartdate");
            this.tenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tenddate");
            this.vipcardtypename = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipcardtypename");
            this.r4 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("r4");
            this.czDown = base.GetControl<Galbenia.Windows.Controls.CheckBox>("czDown");
            this.jfDown = base.GetControl<Galbenia.Windows.Controls.CheckBox>("jfDown");
            this.OrderListGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("OrderListGrid");
            this.btnTop = base.GetControl<Galbenia.Windows.Controls.Button>("btnTop");
            this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.aa = base.GetControl<Galbenia.Windows.Controls.Button>("aa");

            VipCardSignFilterAction _action = ((VipCardSignFilterAction)(this.Action));

            // CellBeginEdit goes to doCellBeginEdit whenever OrderListGrid raises it. It is the
            // only grid event hooked here, so row hover and double-click have no handler through
            // this form's wiring.
            this.OrderListGrid.CellBeginEdit += _action.doCellBeginEdit;
            this.btnTop.Click += _action.doLineTop;
            this.btnDown.Click += _action.doLineDown;
            // Among the buttons, only btnTop, btnDown and aa get handlers; defaultScheme and the
            // scheme buttons have none here.
            this.aa.Click += _action.doOK;
        }
    }
}
