/*
 * Binds a query form's controls to fields and wires five events to a VipSaleInputAction.
 * InitializeAction fetches every control by name first, then casts Action and subscribes. Only
 * vktypeFullName, sbillType and the local __button1, which goes to doConfirm, get handlers.
 */
namespace CarpaClient.QP.Nvip
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class VipSaleInputForm : Form
	{
		/// <summary>
		/// The scheme panel, grid and buttons are stored but get no handlers in this file.
		/// </summary>
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal XWSelectorEdit vktypeFullName;
		internal XWSelectorEdit pfullname;
		internal XWSelectorEdit efullname;
		internal XWSelectorEdit dfullname;
		/// <summary>
		/// sbillType is a plain SelectorEdit, unlike the XWSelectorEdit fields above. Its
		/// ButtonClick and SelectorSelected go to doBillSelect and doBillSelectSelected.
		/// </summary>
		internal SelectorEdit sbillType;
		internal Button defaultScheme;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.startdate = this.GetControl<DateEdit>("startdate");
			this.enddate = this.GetControl<DateEdit>("enddate");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
			this.vktypeFullName = this.GetControl<XWSelectorEdit>("vktypeFullName");
			this.pfullname = this.GetControl<XWSelectorEdit>("pfullname");
			this.efullname = this.GetControl<XWSelectorEdit>("efullname");
			this.dfullname = this.GetControl<XWSelectorEdit>("dfullname");
			this.sbillType = this.GetControl<SelectorEdit>("sbillType");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			Button __button1 = this.GetControl<Button>("__button1");
			VipSaleInputAction action = ((VipSaleInputAction)(this.Action));
			// Each selector gets one ButtonClick handler and one SelectorSelected handler.
			vktypeFullName.ButtonClick += action.doBillDataSelectorInitV;
			vktypeFullName.SelectorSelected += action.doBillDataSelectorSelectedV;
			sbillType.ButtonClick += action.doBillSelect;
			sbillType.SelectorSelected += action.doBillSelectSelected;
			__button1.Click += action.doConfirm;
		}
	}
}
