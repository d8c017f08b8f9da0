/*
 * Binds the condition controls of the daily account report dialog. These are a date range, begin
 * and end Ftype selectors with their panels and spacers, begin and end level drop-downs, and three
 * check boxes. Only two events are forwarded to AccountFtypeDayReportCondAction: the EndLevel
 * click and the OK click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;

namespace CarpaClient.Report.finance
{
	public class AccountFtypeDayReportCondForm : Form
	{
		internal Galbenia.Windows.Controls.Label TitleLable;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		/// <summary>
		/// The panels and spacers around each Ftype selector are bound as fields alongside the
		/// selectors, so code with access to these internal fields can reach the layout parts as
		/// well as the inputs.
		/// </summary>
		internal HPanel BeginFtypePanel;
		internal GraspXWSelectorEdit BeginFtype;
		internal VSpacer BeginFtypeVSpacer;
		internal HPanel EndFtypePanel;
		internal GraspXWSelectorEdit EndFtype;
		internal VSpacer EndFtypeVSpacer;
		internal DropDownEdit BeginTypeLevel;
		internal DropDownEdit EndTypeLevel;
		internal Galbenia.Windows.Controls.CheckBox EndLevel;
		internal Galbenia.Windows.Controls.CheckBox Charged;
		internal Galbenia.Windows.Controls.CheckBox Balance;

		protected override void InitializeAction()
		{
			TitleLable = GetControl<Galbenia.Windows.Controls.Label>("TitleLable");
			BeginDate = GetControl<GraspDateEdit>("BeginDate");
			EndDate = GetControl<GraspDateEdit>("EndDate");
			BeginFtypePanel = GetControl<HPanel>("BeginFtypePanel");
			BeginFtype = GetControl<GraspXWSelectorEdit>("BeginFtype");
			BeginFtypeVSpacer = GetControl<VSpacer>("BeginFtypeVSpacer");
			EndFtypePanel = GetControl<HPanel>("EndFtypePanel");
			EndFtype = GetControl<GraspXWSelectorEdit>("EndFtype");
			EndFtypeVSpacer = GetControl<VSpacer>("EndFtypeVSpacer");
			BeginTypeLevel = GetControl<DropDownEdit>("BeginTypeLevel");
			EndTypeLevel = GetControl<DropDownEdit>("EndTypeLevel");
			EndLevel = GetControl<Galbenia.Windows.Controls.CheckBox>("EndLevel");
			Charged = GetControl<Galbenia.Windows.Controls.CheckBox>("Charged");
			Balance = GetControl<Galbenia.Windows.Controls.CheckBox>("Balance");
			// Unlike the OK buttons in FilterBoxForm and QueryJXCDayReportConForm, this one is a
			// plain GraspButton named __graspButton1 rather than a GraspOkButton, and it is held
			// only in a local.
			GraspButton okButton = GetControl<GraspButton>("__graspButton1");

			AccountFtypeDayReportCondAction action = (AccountFtypeDayReportCondAction)Action;
			EndLevel.Click += action.OnEndLevelClick;
			okButton.Click += action.DoOK;
		}
	}
}
