/*
 * Looks up the ErpStockQueryQuery condition controls by name and wires the single OK button to
 * ErpStockQueryQueryAction.DoOK; Ktype, Ptype and OnlyNot get no handlers and stay as internal
 * fields.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Other.SelveLio
{
	public class ErpStockQueryQueryForm : Form
	{
		#region Constructors

		public ErpStockQueryQueryForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label TitleLable;
		internal VPanel BaseTypePanel;
		internal GraspXWSelectorEdit Ktype;
		internal GraspXWSelectorEdit Ptype;
		internal CheckBox OnlyNot;

		protected override void InitializeAction()
		{
			TitleLable	= GetControl<Label>("TitleLable");
			BaseTypePanel	= GetControl<VPanel>("BaseTypePanel");
			Ktype	= GetControl<GraspXWSelectorEdit>("Ktype");
			Ptype	= GetControl<GraspXWSelectorEdit>("Ptype");
			OnlyNot	= GetControl<CheckBox>("OnlyNot");

			// The OK button is needed only for wiring, so it is held in a local rather than a
			// field, and the Click subscription is its only link to the action.
			var __graspOkButton1 = GetControl<GraspOkButton>("__graspOkButton1");

			var _action = (ErpStockQueryQueryAction) Action;

			__graspOkButton1.Click += _action.DoOK;
		}
		#endregion
	}
}
