/*
 * Binds the chart viewer's controls and routes changes of ChartMode and Is3D to ChartShowAction's
 * DoModeChange and Is3DChange, and the auto-named hotkey to DoAltC. PrintChart, the ReportAction
 * control and CancelBut get no handler here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Report
{
	public class ChartShowForm : Form
	{
		#region Constructors

		public ChartShowForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal HiddenField limit;
		internal HiddenField limittype;
		internal Label LabTitle;
		internal DropDownEdit ChartMode;
		internal CheckBox Is3D;
		internal GraspXWPrintButton PrintChart;
		/// <summary>
		/// The field ReportAction has the same name as its type. In GetControl&lt;ReportAction&gt;
		/// below, the name sits in a type-argument position, so C# resolves it to the type; the
		/// same holds for Chart.
		/// </summary>
		internal ReportAction ReportAction;
		internal Chart Chart;
		internal GraspCancelButton CancelBut;

		protected override void InitializeAction()
		{
			limit	= GetControl<HiddenField>("limit");
			limittype	= GetControl<HiddenField>("limittype");
			LabTitle	= GetControl<Label>("LabTitle");
			ChartMode	= GetControl<DropDownEdit>("ChartMode");
			Is3D	= GetControl<CheckBox>("Is3D");
			PrintChart	= GetControl<GraspXWPrintButton>("PrintChart");
			ReportAction	= GetControl<ReportAction>("ReportAction");
			Chart	= GetControl<Chart>("Chart");
			CancelBut	= GetControl<GraspCancelButton>("CancelBut");
			var __hotkey1 = GetControl<Hotkey>("__hotkey1");

			var _action = (ChartShowAction) Action;

			this.ChartMode.Change += _action.DoModeChange;
			this.Is3D.Change += _action.Is3DChange;
			__hotkey1.Execute += _action.DoAltC;
		}
		#endregion
	}
}
