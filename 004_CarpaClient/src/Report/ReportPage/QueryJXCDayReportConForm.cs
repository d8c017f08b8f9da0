/*
 * Binds the query conditions for the daily data report: a date range, the Ktype and Ptype
 * selectors inside BaseTypePanel, and the SaveData check box. The SaveData change and the OK click
 * are handed to a QueryJXCDayReportConAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;

namespace CarpaClient.Report.ReportPage
{
	/// <summary>
	/// 每日数据查询条件
	/// </summary>
	public class QueryJXCDayReportConForm: Form
	{
		internal VPanel BaseTypePanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal GraspXWSelectorEdit Ktype;
		internal GraspXWSelectorEdit Ptype;
		internal Galbenia.Windows.Controls.CheckBox SaveData;

		protected override void InitializeAction()
		{
			BaseTypePanel = GetControl<VPanel>("BaseTypePanel");
			BeginDate = GetControl<GraspDateEdit>("BeginDate");
			EndDate = GetControl<GraspDateEdit>("EndDate");
			Ktype = GetControl<GraspXWSelectorEdit>("Ktype");
			Ptype = GetControl<GraspXWSelectorEdit>("Ptype");
			SaveData = GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
			// This button is held only in a local because just its Click event is needed, and its
			// generated name must match the markup.
			GraspOkButton okButton = GetControl<GraspOkButton>("__graspOkButton1");

			QueryJXCDayReportConAction action = (QueryJXCDayReportConAction)Action;
			SaveData.Change += action.DoChange;
			okButton.Click += action.DoOK;
		}
	}
}
