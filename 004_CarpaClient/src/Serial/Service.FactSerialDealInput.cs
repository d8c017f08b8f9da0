/*
 * Collects the date, selector, radio and scheme controls of an input form into internal fields and
 * attaches one confirm handler from a FactSerialDealInputAction. Only __button1 gets an event
 * here. The other fields are internal, so the action and other code in the assembly can read or
 * change them.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;

namespace CarpaClient.Serial
{
    public class FactSerialDealInputForm : Form
    {
        internal VPanel schemePanel;
        /// <summary>
        /// SchemeGrid is a plain DataGrid, unlike the XWGrid and FXGrid types used by the other
        /// forms.
        /// </summary>
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel StypePanel;
        internal XWSelectorEdit ktypeSelector;
        internal DateEdit producedate;
        internal DateEdit validdate;
        internal RadioButton rk;
        internal RadioButton ck;
        internal CheckBox qc;
        internal Button defaultScheme;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.StypePanel = this.GetControl<HPanel>("StypePanel");
            this.ktypeSelector = this.GetControl<XWSelectorEdit>("ktypeSelector");
            this.producedate = this.GetControl<DateEdit>("producedate");
            this.validdate = this.GetControl<DateEdit>("validdate");
            // rk and ck are separate RadioButton fields, and qc is a CheckBox; their values are
            // read elsewhere, not in this method.
            this.rk = this.GetControl<RadioButton>("rk");
            this.ck = this.GetControl<RadioButton>("ck");
            this.qc = this.GetControl<CheckBox>("qc");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            Button __button1 = this.GetControl<Button>("__button1");
            FactSerialDealInputAction action_ = (FactSerialDealInputAction)this.Action;
			// doConfirm is the one handler attached in this form, so the scheme buttons, the date
			// edits and ktypeSelector raise nothing into the action from here.
			__button1.Click += new System.EventHandler(action_.doConfirm);
		}
        #endregion
    }
}
