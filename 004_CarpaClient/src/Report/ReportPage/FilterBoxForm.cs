/*
 * Binds the report filter dialog's column drop-down, value text, numeric min/max edits and date
 * range, and wires the form's Loaded event, the column change and the OK click to a
 * FilterBoxAction.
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
	public class FilterBoxForm: Form
	{
		internal DropDownEdit ColumnName;
		internal TextEdit Values;
		internal NumberEdit MinValue;
		internal NumberEdit MaxValue;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;

		protected override void InitializeAction()
		{
			ColumnName = GetControl<DropDownEdit>("ColumnName");
			Values = GetControl<TextEdit>("Values");
			MinValue = GetControl<NumberEdit>("MinValue");
			MaxValue = GetControl<NumberEdit>("MaxValue");
			BeginDate = GetControl<GraspDateEdit>("BeginDate");
			EndDate = GetControl<GraspDateEdit>("EndDate");
			// The OK button is fetched by its generated markup name and kept only in a local,
			// since nothing but the click subscription uses it.
			GraspOkButton okButton = GetControl<GraspOkButton>("__graspOkButton1");

			FilterBoxAction action = (FilterBoxAction)Action;
			Loaded += action.DoLoaded;
			ColumnName.Change += action.DoChange;
			okButton.Click += action.DoOK;
		}
	}
}
