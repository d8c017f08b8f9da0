/*
 * Prepares a condition input form: a hidden virtualqtysql value, a scheme panel and grid, scheme
 * buttons, two selectors, six radio buttons, a number edit, a check box and BtnSeExpress are
 * stored in fields. Two clicks are routed to a StockAlermConditionInputAction.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using System;

    public class StockAlermConditionInputForm : Form
    {
        internal HiddenField virtualqtysql;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit pname;
        internal XWSelectorEdit kname;
        internal RadioButton rad1;
        internal RadioButton rad2;
        internal NumberEdit sx;
        internal CheckBox virtualStock;
        internal RadioButton rad3;
        internal RadioButton rad4;
        internal RadioButton rad5;
        internal RadioButton rad6;
        internal Button BtnSeExpress;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.virtualqtysql = base.GetControl<HiddenField>("virtualqtysql");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.pname = base.GetControl<XWSelectorEdit>("pname");
            this.kname = base.GetControl<XWSelectorEdit>("kname");
            // rad1 to rad6 are separate RadioButton controls, not a RadioButtonList, and none of
            // them has a handler attached in this method.
            this.rad1 = base.GetControl<RadioButton>("rad1");
            this.rad2 = base.GetControl<RadioButton>("rad2");
            this.sx = base.GetControl<NumberEdit>("sx");
            // virtualStock, like virtualqtysql at the top, is only fetched here; this method
            // attaches nothing that connects the check box to the hidden field.
            this.virtualStock = base.GetControl<CheckBox>("virtualStock");
            this.rad3 = base.GetControl<RadioButton>("rad3");
            this.rad4 = base.GetControl<RadioButton>("rad4");
            this.rad5 = base.GetControl<RadioButton>("rad5");
            this.rad6 = base.GetControl<RadioButton>("rad6");
            this.BtnSeExpress = base.GetControl<Button>("BtnSeExpress");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");
            StockAlermConditionInputAction action = (StockAlermConditionInputAction)this.Action;
            // BtnSeExpress is stored as a field and wired to doSetExpress, while __button1, kept
            // as a local, goes to doConfirm; these two clicks are the only subscriptions in this
            // form.
            this.BtnSeExpress.Click += new System.EventHandler(action.doSetExpress);
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
