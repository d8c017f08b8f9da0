/*
 * Sets up a bill query input form. The saved-scheme controls, start and end DateEdits, the Hstype
 * panel, a billtype drop-down and a draftbill checkbox are stored in fields. Only the unnamed
 * confirm button gets a handler, which is doConfirm on a CheckBillInputAction.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{	
	public class CheckBillInputForm : Form
	{
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel Hstype;
        internal DropDownEdit billtype;
        internal CheckBox draftbill;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            Hstype = GetControl<HPanel>("Hstype");
            billtype = GetControl<DropDownEdit>("billtype");
            draftbill = GetControl<CheckBox>("draftbill");
            defaultScheme = GetControl<Button>("defaultScheme");
            // Kept as a local because its only use is the Click subscription below. The cast after
            // it throws InvalidCastException if Action has another type.
            Button confirmButton = GetControl<Button>("__button1");

            CheckBillInputAction action = (CheckBillInputAction)this.Action;
            confirmButton.Click += action.doConfirm;
        }
	}	
}
