/*
 * Sets up a query form for DepreciationScheduleQueryAction. It fetches the scheme, selector, date,
 * year and month controls. It then sends selector, date, year and month changes and the OK button
 * to the action. The start and end controls of each kind share one handler, so the action receives
 * both through the same method.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Account
{
	public class DepreciationScheduleQueryForm : Form
	{
		internal Label reportlbl;
		/// <summary>
		/// The scheme panel, grid and its save, delete, show and default buttons are fetched into
		/// fields but get no handlers in this method.
		/// </summary>
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal XWSelectorEdit dtypeFUllName;
		internal DateEdit DateStart;
		internal DateEdit DateEnd;
		internal DropDownEdit startYear;
		internal DropDownEdit startMonth;
		internal DropDownEdit endYear;
		internal DropDownEdit endMonth;
		internal Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			reportlbl = GetControl<Label>("reportlbl");
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			stypePanel = GetControl<HPanel>("stypePanel");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			dtypeFUllName = GetControl<XWSelectorEdit>("dtypeFUllName");
			DateStart = GetControl<DateEdit>("DateStart");
			DateEnd = GetControl<DateEdit>("DateEnd");
			startYear = GetControl<DropDownEdit>("startYear");
			startMonth = GetControl<DropDownEdit>("startMonth");
			endYear = GetControl<DropDownEdit>("endYear");
			endMonth = GetControl<DropDownEdit>("endMonth");
			defaultScheme = GetControl<Button>("defaultScheme");
			// The OK button is needed only to attach doConfirm, so it is not kept in a field.
			OkButton __okButton1=GetControl<OkButton>("__okButton1");

			//定义行为（设置事件处理函数）
			DepreciationScheduleQueryAction action=(DepreciationScheduleQueryAction)this.Action;
			this.stypeFullName.Change += new EventHandler(action.DoStypeChange);
			// DateStart and DateEnd both run DateChange, so the handler has to use its sender, or
			// read both fields, to know which end of the range changed.
			this.DateStart.Change += new EventHandler(action.DateChange);
			this.DateEnd.Change += new EventHandler(action.DateChange);
			this.startYear.Change += new EventHandler(action.YearChange);
			this.startMonth.Change += new EventHandler(action.MonthChange);
			this.endYear.Change += new EventHandler(action.YearChange);
			this.endMonth.Change += new EventHandler(action.MonthChange);
			__okButton1.Click += new EventHandler(action.doConfirm);
		}
	}
}
