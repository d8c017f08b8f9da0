/*
 * Wires the grid and buttons of the shelving KPI form to an UpShelvesKPIAction. startdate and
 * enddate are Labels, so the form displays these values without letting the user edit them.
 */
namespace CarpaClient.Logistics
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class UpShelvesKPIForm : Form
	{
		internal Label startdate;
		internal Label enddate;
		internal XWGrid grid;
		internal Button btnLine;

		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Label>("startdate");
			this.enddate = this.GetControl<Label>("enddate");
			this.grid = this.GetControl<XWGrid>("grid");
			Button __button1 = this.GetControl<Button>("__button1");
			this.btnLine = this.GetControl<Button>("btnLine");
			Button __button2 = this.GetControl<Button>("__button2");

            UpShelvesKPIAction action = (UpShelvesKPIAction)this.Action;
			this.grid.RowMouseEnter += action.doRowMouseEnter;
			// doShowDetail is reached both by the grid's NonNextLayerDoubleClick event and by
			// __button2, so a change to it affects both paths.
			this.grid.NonNextLayerDoubleClick += action.doShowDetail;
			__button1.Click += action.doQueryClick;
			this.btnLine.Click += action.doShowLine;
			__button2.Click += action.doShowDetail;
		}
	}
}
