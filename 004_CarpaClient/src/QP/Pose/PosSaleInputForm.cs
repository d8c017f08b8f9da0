/*
 * Binds the controls of a store sales statistics condition form and wires its events to
 * PosSaleInputAction. This covers the scheme panel, the date and time range, the time switch, and
 * the Stype, Ktype and POS selectors. Each control is fetched by its layout name, and only the
 * time checkbox and the confirm button get handlers.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.QP.Pose
{
	///<remarks>
	///窗体：门店销售统计
	///</remarks>
	public class PosSaleInputForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit StartDate;
		internal DateEdit EndDate;
		internal TimeEdit StartTime;
		internal TimeEdit EndTime;
		internal CheckBox TimeEnable;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal XWSelectorEdit ktypeFullName;
		internal XWSelectorEdit posFullName;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{ 
			schemePanel = GetControl<VPanel>( "schemePanel" );
			SchemeGrid = GetControl<DataGrid>( "SchemeGrid" );
			saveAsScheme = GetControl<Button>( "saveAsScheme" );
			delectScheme = GetControl<Button>( "delectScheme" );
			showScheme = GetControl<SpeedButton>( "showScheme" );
			StartDate = GetControl<DateEdit>( "StartDate" );
			EndDate = GetControl<DateEdit>( "EndDate" );
			StartTime = GetControl<TimeEdit>( "StartTime" );
			EndTime = GetControl<TimeEdit>( "EndTime" );
			// TimeEnable is presumably the switch for the StartTime and EndTime inputs; its
			// handler is set up below.
			TimeEnable = GetControl<CheckBox>( "TimeEnable" );
			stypePanel = GetControl<HPanel>( "stypePanel" );
	        stypeFullName = GetControl<XWSelectorEdit>( "stypeFullName" );
			ktypeFullName = GetControl<XWSelectorEdit>( "ktypeFullName" );
            posFullName = GetControl<XWSelectorEdit>("posFullName");
			defaultScheme = GetControl<Button>( "defaultScheme" );
			Button __clickBtnConfirm = GetControl<Button>( "__button1" );
			PosSaleInputAction action = (PosSaleInputAction)Action;
			// This checkbox is wired through Click, not through the Change event that the query
			// form's checkboxes use.
			TimeEnable.Click += new EventHandler(action.doTimeEnableClick);
			// The generated button __button1 is the confirm button and is kept only as a local.
			__clickBtnConfirm.Click += new EventHandler( action.doConfirm );
		}
	}
}
