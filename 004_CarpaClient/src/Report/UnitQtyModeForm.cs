/*
 * Binds a label and the PriceOption radio list for the UnitQtyMode dialog and routes its OK button
 * to UnitQtyModeAction.DoOK; PriceOption has no change handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Report
{
	public class UnitQtyModeForm : Form
	{
		#region Constructors

		public UnitQtyModeForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label label;
		internal RadioButtonList PriceOption;

		protected override void InitializeAction()
		{
			label	= GetControl<Label>("label");
			PriceOption	= GetControl<RadioButtonList>("PriceOption");

			var __graspOkButton1 = GetControl<GraspOkButton>("__graspOkButton1");

			var _action = (UnitQtyModeAction) Action;

			__graspOkButton1.Click += _action.DoOK;
		}
		#endregion
	}
}
