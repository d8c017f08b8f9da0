/*
 * Binds the controls of a store flow-receipt sales detail query form to fields and hands its
 * events to the form's action object. InitializeAction looks up each control by its layout name.
 * It then casts Action to PosFlowReceiptDetailQueryAction and subscribes that action's handlers to
 * the two time checkboxes and the confirm button.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.QP.Pose
{
	///<remarks>
	///窗体：门店流水销售明细查询
	///</remarks>
	public class PosFlowReceiptDetailQueryForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal TimeEdit starttime;
		internal DateEdit enddate;
		internal TimeEdit endtime;
		internal CheckBox ByBuisnessTime;
		internal CheckBox ByBillTime;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal HPanel typestate;
		internal HPanel balancestate;
		internal XWSelectorEdit ptypeFullName;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{ 
			schemePanel = GetControl<VPanel>( "schemePanel" );
			SchemeGrid = GetControl<DataGrid>( "SchemeGrid" );
			saveAsScheme = GetControl<Button>( "saveAsScheme" );
			delectScheme = GetControl<Button>( "delectScheme" );
			showScheme = GetControl<SpeedButton>( "showScheme" );
			startdate = GetControl<DateEdit>( "startdate" );
			starttime = GetControl<TimeEdit>( "starttime" );
			enddate = GetControl<DateEdit>( "enddate" );
			endtime = GetControl<TimeEdit>( "endtime" );
			ByBuisnessTime = GetControl<CheckBox>( "ByBuisnessTime" );
			ByBillTime = GetControl<CheckBox>( "ByBillTime" );
			stypePanel = GetControl<HPanel>( "stypePanel" );
			stypeFullName = GetControl<XWSelectorEdit>( "stypeFullName" );
			typestate = GetControl<HPanel>( "typestate" );
			balancestate = GetControl<HPanel>( "balancestate" );
			ptypeFullName = GetControl<XWSelectorEdit>( "ptypeFullName" );
			defaultScheme = GetControl<Button>( "defaultScheme" );
			// The confirm button gets no field; it is fetched by its generated layout name and
			// used here only to attach doConfirm.
			Button __clickBtnConfirm = GetControl<Button>( "__button1" );
			// A direct cast: any other action type throws InvalidCastException here, and a null
			// Action fails at the first subscription below.
			PosFlowReceiptDetailQueryAction action = (PosFlowReceiptDetailQueryAction)Action;
			// The business-time and bill-time checkboxes each get their own Change handler, so the
			// action can react to either one separately.
			ByBuisnessTime.Change+=new EventHandler( action.OnBuisnessTimeChange );
			ByBillTime.Change+=new EventHandler( action.OnBillTimeChange );
			__clickBtnConfirm.Click+=new EventHandler( action.doConfirm );
		}
	}
}
