/*
 * Resolves the UpdateToAc dialog's controls and gives each of its three buttons its own action
 * handler: BackUp goes to DoBackUp, the auto-named button to DoOk and Close to DoClose.
 * AtypeUpdateToFtype is only looked up here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Other
{
	public class UpdateToAcForm : Form
	{
		#region Constructors

		public UpdateToAcForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label TitleLable;
		internal CheckBox AtypeUpdateToFtype;
		internal HPanel BottomLeft;
		internal GraspButton BackUp;
		internal GraspCancelButton Close;

		protected override void InitializeAction()
		{
			TitleLable	= GetControl<Label>("TitleLable");
			AtypeUpdateToFtype	= GetControl<CheckBox>("AtypeUpdateToFtype");
			BottomLeft	= GetControl<HPanel>("BottomLeft");
			BackUp	= GetControl<GraspButton>("BackUp");
			// This auto-named button is kept in a local, so it is reachable only through the DoOk
			// subscription below.
			var __graspButton1 = GetControl<GraspButton>("__graspButton1");
			Close	= GetControl<GraspCancelButton>("Close");

			var _action = (UpdateToAcAction) Action;

			this.BackUp.Click += _action.DoBackUp;
			__graspButton1.Click += _action.DoOk;
			this.Close.Click += _action.DoClose;
		}
		#endregion
	}
}
