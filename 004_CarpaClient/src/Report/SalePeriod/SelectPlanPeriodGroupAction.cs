/*
 * Runs the plan-period-group picker dialog, loaded from its GAML layout. OK is accepted only while
 * a grid row is selected, and the cancel and ALTC handlers both just close the form.
 */
using CarpaClientScheme;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Report.SalePeriod.Proxy;

namespace CarpaClient.Report.SalePeriod
{
	public class SelectPlanPeriodGroupAction : PageAction<SelectPlanPeriodGroupForm, SelectPlanPeriodGroupServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		
		internal void DoFormLoad(object sender, EventArgs e) {
		}
		
		internal void DoOK(object sender, EventArgs e) {
			IHashObject selectedRow = Form.grid.SelectedRowData;
			// With no selected row, OK is ignored and the dialog stays open, so an accepted dialog
			// always has a selection.
			if(selectedRow == null)
			{
				return;
			}
			Form.DoOk();
		}
		
		internal void DoCancel(object sender, EventArgs e) {
			Form.Close();
		}
		
		internal void DoALTC(object sender, EventArgs e)
		{
			Form.Close();
		}

		public SelectPlanPeriodGroupAction(SelectPlanPeriodGroupForm form) : base(form) {
		}
		public SelectPlanPeriodGroupAction() { }
		
		protected override SelectPlanPeriodGroupForm CreateForm()
		{
			return GamlReader.LoadForm<SelectPlanPeriodGroupForm>("Report/SalePeriod/SelectPlanPeriodGroup.gaml");
		}
		
	}
}
