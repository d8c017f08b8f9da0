/*
 * Looks up the MinGrid and MaxGrid grids and a Confirm OK button for the InPriceFxUnit dialog; no
 * events are wired here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Report
{
	public class InPriceFxUnitForm : Form
	{
		#region Constructors

		public InPriceFxUnitForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal GraspGrid MinGrid;
		internal GraspGrid MaxGrid;
		internal GraspOkButton Confirm;

		protected override void InitializeAction()
		{
			MinGrid	= GetControl<GraspGrid>("MinGrid");
			MaxGrid	= GetControl<GraspGrid>("MaxGrid");
			Confirm	= GetControl<GraspOkButton>("Confirm");

			// The cast throws InvalidCastException if Action is any other type.
			var _action = (InPriceFxUnitAction) Action;
		}
		#endregion
	}
}
