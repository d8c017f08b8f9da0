using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stat
{
    public class StatSellBackInputForm : Form
    {
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit tstartData;
        internal DateEdit tendData;
        internal HPanel Hstype;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptype;
        internal XWSelectorEdit ctype;
        internal XWSelectorEdit btype;
        internal XWSelectorEdit etype;
        internal XWSelectorEdit ktype;
        internal XWSelectorEdit dtype;
        internal SelectorEdit sbillType;
        internal Button defaultScheme;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            lblReport = GetControl<Label>("lblReport");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            tstartData = GetControl<DateEdit>("tstartData");
            tendData = GetControl<DateEdit>("tendData");
            Hstype = GetControl<HPanel>("Hstype");
            stype = GetControl<XWSelectorEdit>("stype");
            ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
            ptype = GetControl<XWSelectorEdit>("ptype");
            ctype = GetControl<XWSelectorEdit>("ctype");
            btype = GetControl<XWSelectorEdit>("btype");
            etype = GetControl<XWSelectorEdit>("etype");
            ktype = GetControl<XWSelectorEdit>("ktype");
            dtype = GetControl<XWSelectorEdit>("dtype");
            sbillType = GetControl<SelectorEdit>("sbillType");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            StatSellBackInputAction _StatSellBackInputAction = (StatSellBackInputAction)this.Action;
            // sbillType has two handlers: a click on its button goes to doBillSelect and a
            // completed selection goes to doBillSelectSelected, so opening the selector and
            // receiving its result are handled separately.
            this.sbillType.ButtonClick += new EventHandler(_StatSellBackInputAction.doBillSelect);
            this.sbillType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(_StatSellBackInputAction.doBillSelectSelected);
            // btnOk is the only plain button wired here; the others, such as saveAsScheme,
            // delectScheme and defaultScheme, get no handler in this method.
            this.btnOk.Click += new EventHandler(_StatSellBackInputAction.doConfirm);
        }
    }
}
