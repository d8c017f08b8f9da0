/*
 * Binds the scheme panel, scheme grid and scheme buttons, five XWSelectorEdit fields (JKStype,
 * BillStype, VipCardCode, VipCardType, EType) and an OK button. Only btnOk's click is hooked, to
 * doConfirm on the NVipStoredConsumeInputAction. The selectors and scheme buttons get no handler
 * here and are kept in internal fields for other code to use.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Nvip
{
    public class NVipStoredConsumeInputForm : Form
    {
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal XWSelectorEdit JKStype;

        internal XWSelectorEdit BillStype;

        internal XWSelectorEdit VipCardCode;

        internal XWSelectorEdit VipCardType;

        internal XWSelectorEdit EType;

        internal Button defaultScheme;

        internal Button btnOk;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The scheme controls use the same names as in API_ApplicationQueryInputForm, where
            // they are likewise looked up but not wired to any handler.
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.JKStype = base.GetControl<XWSelectorEdit>("JKStype");
            this.BillStype = base.GetControl<XWSelectorEdit>("BillStype");
            this.VipCardCode = base.GetControl<XWSelectorEdit>("VipCardCode");
            this.VipCardType = base.GetControl<XWSelectorEdit>("VipCardType");
            this.EType = base.GetControl<XWSelectorEdit>("EType");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // If base.Action is not an NVipStoredConsumeInputAction, the cast throws
            // InvalidCastException and btnOk is left with no click handler.
            NVipStoredConsumeInputAction action = (NVipStoredConsumeInputAction)base.Action;
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
