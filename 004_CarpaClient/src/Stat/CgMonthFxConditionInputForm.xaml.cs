/*
 * Binds a condition-input form's controls to fields: hidden fields, a date range, a scheme grid
 * with its buttons, and a row of selector edits. It then wires three events to a
 * CgMonthFxConditionInputAction. Every control is looked up by name before the Action is cast.
 * Only billType's button click, billType's selection and btnOk's click get handlers here. The
 * other fetched controls are just held in internal fields, which code in the same assembly can
 * reach.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class CgMonthFxConditionInputForm : Form
    {
        
		#region GetControl
		internal HiddenField flag;
        internal HiddenField queryType;
        internal HiddenField pcid;
        internal Label lblTitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit dealbtype;
        internal XWSelectorEdit btype;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal XWSelectorEdit etype;
        internal XWSelectorEdit dtype;
        internal XWSelectorEdit ktype;
        internal SelectorEdit billType;
        internal CheckBox Sort;
        internal Button defaultScheme;
        internal Button btnOk;
        internal CloseButton btnClose;
		/// <summary>
		/// DebuggerNonUserCode makes the debugger treat this setup as non-user code, so stepping
		/// passes over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            flag = this.GetControl<HiddenField>("flag");
            queryType = this.GetControl<HiddenField>("queryType");
            pcid = this.GetControl<HiddenField>("pcid");
            lblTitle = this.GetControl<Label>("lblTitle");
            schemePanel = this.GetControl<VPanel>("schemePanel");
            SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = this.GetControl<Button>("saveAsScheme");
            delectScheme = this.GetControl<Button>("delectScheme");
            showScheme = this.GetControl<SpeedButton>("showScheme");
            startDate = this.GetControl<DateEdit>("startDate");
            endDate = this.GetControl<DateEdit>("endDate");
            stypePanel = this.GetControl<HPanel>("stypePanel");
            stype = this.GetControl<XWSelectorEdit>("stype");
            dealbtype = this.GetControl<XWSelectorEdit>("dealbtype");
            btype = this.GetControl<XWSelectorEdit>("btype");
            selectptypecategory = this.GetControl<XWSelectorEdit>("selectptypecategory");
            ptype = this.GetControl<XWSelectorEdit>("ptype");
            etype = this.GetControl<XWSelectorEdit>("etype");
            dtype = this.GetControl<XWSelectorEdit>("dtype");
            ktype = this.GetControl<XWSelectorEdit>("ktype");
            // billType is a plain SelectorEdit, unlike the XWSelectorEdit fields above, and it is
            // the only selector given handlers below.
            billType = this.GetControl<SelectorEdit>("billType");
            Sort = this.GetControl<CheckBox>("Sort");
            defaultScheme = this.GetControl<Button>("defaultScheme");
            btnOk = this.GetControl<Button>("btnOk");
            btnClose = this.GetControl<CloseButton>("btnClose");
            CgMonthFxConditionInputAction action = (CgMonthFxConditionInputAction)this.Action;
            // billType has two paths: ButtonClick goes to doBillSelect, while SelectorSelected,
            // which carries SelectorSelectedEventArgs, goes to doBillSelectSelected.
            this.billType.ButtonClick += new EventHandler(action.doBillSelect);
            this.billType.SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
			// btnOk is the only button wired here; btnClose, defaultScheme and the scheme buttons
			// receive no handler in this method.
			this.btnOk.Click += new EventHandler(action.doConfirm);
		}
		#endregion
    }
}
