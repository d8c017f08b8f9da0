/*
 * Looks up the form's title label, text label, grid, report action and three unnamed buttons by
 * name, then connects the grid and buttons to handlers on the form's action. The action must be a
 * LanvaToCx_LineAction, or the cast throws.
 */
namespace CarpaClient.Account
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class LanvaToCx_LineForm : Form
	{
		internal Label lblTitle;
		internal TextLabel cfullname;
		internal XWGrid grid;
		internal ReportAction report;

		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.cfullname = this.GetControl<TextLabel>("cfullname");
			this.grid = this.GetControl<XWGrid>("grid");
			this.report = this.GetControl<ReportAction>("report");
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			Button __button3 = this.GetControl<Button>("__button3");

            LanvaToCx_LineAction action = (LanvaToCx_LineAction)this.Action;
			// Two paths reach doShowDetail: a double-click on a grid row and a click on the third
			// button.
			this.grid.RowDoubleClick += action.doShowDetail;
			__button1.Click += action.doQuery;
			__button2.Click += action.doFilter;
			__button3.Click += action.doShowDetail;
		}
	}
}
