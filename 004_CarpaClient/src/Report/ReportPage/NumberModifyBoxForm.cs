/*
 * Binds a title label and the TheValue number editor for the NumberModifyBox dialog and connects
 * its OK button to NumberModifyBoxAction.DoOK; TheValue has no change handler here.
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

namespace CarpaClient.Report.ReportPage
{
	public class NumberModifyBoxForm : Form
	{
		#region Constructors

		public NumberModifyBoxForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label LableTitle;
		internal NumberEdit TheValue;

		protected override void InitializeAction()
		{
			LableTitle	= GetControl<Label>("LableTitle");
			TheValue	= GetControl<NumberEdit>("TheValue");

			var __graspOkButton1 = GetControl<GraspOkButton>("__graspOkButton1");

			var _action = (NumberModifyBoxAction) Action;

			__graspOkButton1.Click += _action.DoOK;
		}
		#endregion
	}
}
