using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
	///<remarks>
	///窗体：门店销售统计条件 (PosStoreSaleInputAction), as PosSaleInputForm without the POS selector:
	///the saved condition schemes, the period with optional times, branch and store;
	///__button1 confirms.
	///</remarks>
	public class PosStoreSaleInputForm : Form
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
		internal Button defaultScheme;

		protected override void InitializeAction()
		{
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			StartDate = GetControl<DateEdit>("StartDate");
			EndDate = GetControl<DateEdit>("EndDate");
			StartTime = GetControl<TimeEdit>("StartTime");
			EndTime = GetControl<TimeEdit>("EndTime");
			TimeEnable = GetControl<CheckBox>("TimeEnable");
			stypePanel = GetControl<HPanel>("stypePanel");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
			defaultScheme = GetControl<Button>("defaultScheme");
			Button confirmButton = GetControl<Button>("__button1");
			PosStoreSaleInputAction action = (PosStoreSaleInputAction)Action;
			TimeEnable.Click += new EventHandler(action.doTimeEnableClick);
			confirmButton.Click += new EventHandler(action.doConfirm);
		}
	}
}
