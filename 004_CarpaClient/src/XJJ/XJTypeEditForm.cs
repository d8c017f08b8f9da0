/*
 * Edit window for a prepaid type. It binds two hidden fields, a page control, the name, total and
 * start-amount number edits, three option check boxes, a use-count edit, an Mdtype selector, a
 * date range, a comment, a product grid, print controls, and the Confirm and Cancel buttons. Only
 * the form's Loaded event and the Confirm click are forwarded to XJTypeEditAction. Cancel and the
 * print controls get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;

namespace CarpaClient.XJJ
{
	/// <summary>
	///预存款类型编辑窗体
	/// </summary>
	public class XJTypeEditForm: Form
	{
		/// <summary>
		/// limit and limittype are bound as HiddenField controls, unlike the visible edits that
		/// follow.
		/// </summary>
		internal HiddenField limit;
		internal HiddenField limittype;
		internal PageControl Pages;
		internal VPanel XJJPanel;
		internal GraspTextEdit XJTypeName;
		internal GraspNumberEdit XJTotal;
		internal GraspNumberEdit XJBeginTotal;
		internal Galbenia.Windows.Controls.CheckBox IsPtype;
		internal Galbenia.Windows.Controls.CheckBox BingingVIP;
		internal Galbenia.Windows.Controls.CheckBox OtherXJJ;
		internal GraspNumberEdit UseNum;
		internal GraspXWSelectorEdit Mdtype;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal GraspMemoEdit Comment;
		internal GraspGrid ProdSetGrid;
		internal GraspXWPrintButton XWPrint;
		/// <summary>
		/// PrintReport is declared as a ReportAction, yet it is fetched through GetControl like the
		/// controls, so it too is found by name in the markup.
		/// </summary>
		internal ReportAction PrintReport;
		internal GraspButton Confirm;
		internal GraspCancelButton Cancel;

		protected override void InitializeAction()
		{
			limit = GetControl<HiddenField>("limit");
			limittype = GetControl<HiddenField>("limittype");
			Pages = GetControl<PageControl>("Pages");
			XJJPanel = GetControl<VPanel>("XJJPanel");
			XJTypeName = GetControl<GraspTextEdit>("XJTypeName");
			XJTotal = GetControl<GraspNumberEdit>("XJTotal");
			XJBeginTotal = GetControl<GraspNumberEdit>("XJBeginTotal");
			IsPtype = GetControl<Galbenia.Windows.Controls.CheckBox>("IsPtype");
			BingingVIP = GetControl<Galbenia.Windows.Controls.CheckBox>("BingingVIP");
			OtherXJJ = GetControl<Galbenia.Windows.Controls.CheckBox>("OtherXJJ");
			UseNum = GetControl<GraspNumberEdit>("UseNum");
			Mdtype = GetControl<GraspXWSelectorEdit>("Mdtype");
			BeginDate = GetControl<GraspDateEdit>("BeginDate");
			EndDate = GetControl<GraspDateEdit>("EndDate");
			Comment = GetControl<GraspMemoEdit>("Comment");
			ProdSetGrid = GetControl<GraspGrid>("ProdSetGrid");
			XWPrint = GetControl<GraspXWPrintButton>("XWPrint");
			PrintReport = GetControl<ReportAction>("PrintReport");
			Confirm = GetControl<GraspButton>("Confirm");
			Cancel = GetControl<GraspCancelButton>("Cancel");

			XJTypeEditAction action = (XJTypeEditAction)Action;
			// The load handler is attached to the form itself rather than to a control, so the
			// action runs when the window loads. Confirm.Click is the only control event wired.
			Loaded += action.DoFormLoaded;
			Confirm.Click += action.DoConfirmClick;
		}
	}
}
