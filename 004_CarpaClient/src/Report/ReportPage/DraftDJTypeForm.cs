/*
 * Resolves two radio buttons and a Confirm button for the DraftDJType choice and sends Confirm
 * clicks to DraftDJTypeAction.DoOK. The radio buttons get no handlers here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Report.ReportPage
{
	public class DraftDJTypeForm : Form
	{
		#region Constructors

		public DraftDJTypeForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal RadioButton RadioButton1;
		internal RadioButton RadioButton2;
		internal GraspButton Confirm;

		protected override void InitializeAction()
		{
			RadioButton1	= GetControl<RadioButton>("RadioButton1");
			RadioButton2	= GetControl<RadioButton>("RadioButton2");
			Confirm	= GetControl<GraspButton>("Confirm");

			// The cast throws InvalidCastException unless Action is a DraftDJTypeAction.
			var _action = (DraftDJTypeAction) Action;

			this.Confirm.Click += _action.DoOK;
		}
		#endregion
	}
}
