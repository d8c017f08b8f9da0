/*
 * Binds a filter input form to an HkFxInputAction. Sixteen controls are fetched into fields: the
 * scheme panel and grid, scheme buttons, selector edits, a currency drop-down, two check boxes and
 * the two radio buttons. The OK button is kept only as a local. Handlers go to Loaded, to both
 * radio buttons, and to OK, which calls doConfirm.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SelneFen.Account;
namespace CarpaClient.Account
{
    public class HkFxInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField btypeall;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;
        internal Galbenia.Windows.Controls.CheckBox rq;
        internal Galbenia.Windows.Controls.CheckBox bhys;
        internal Galbenia.Windows.Controls.RadioButton zy;
        internal Galbenia.Windows.Controls.RadioButton dw;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.btypeall = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeall");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.accurrency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            this.rq = base.GetControl<Galbenia.Windows.Controls.CheckBox>("rq");
            this.bhys = base.GetControl<Galbenia.Windows.Controls.CheckBox>("bhys");
            this.zy = base.GetControl<Galbenia.Windows.Controls.RadioButton>("zy");
            this.dw = base.GetControl<Galbenia.Windows.Controls.RadioButton>("dw");
            // saveAsScheme, delectScheme, showScheme and defaultScheme are only looked up here; no
            // handler is attached to them in this method.
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button OK = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            HkFxInputAction _action = ((HkFxInputAction)(this.Action));

            // Loaded is used here where several other forms use Loading, so doLoaded is tied to a
            // different form event than those forms' setup handlers.
            this.Loaded += _action.doLoaded;
            // Each radio button sends Click, Change and DataBind to doChangeRadio, so the handler
            // runs on clicks, on value changes and when data is bound into the control. If one
            // action raises more than one of these events, doChangeRadio runs once for each.
            this.zy.Click += _action.doChangeRadio;
            this.zy.Change += _action.doChangeRadio;
            this.zy.DataBind += _action.doChangeRadio;
            // dw repeats the same three subscriptions as zy, so a single handler serves both radio
            // buttons.
            this.dw.Click += _action.doChangeRadio;
            this.dw.Change += _action.doChangeRadio;
            this.dw.DataBind += _action.doChangeRadio;
            OK.Click += _action.doConfirm;
        }
    }
}
