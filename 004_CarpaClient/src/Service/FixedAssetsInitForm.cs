/*
 * Connects the fixed-asset initialisation form to a FixedAssetsInitAction. InitializeAction stores
 * three hidden fields, a panel, three labels, a selector and a button. It attaches the form's
 * Loaded event, two selector events and the create button's click to handlers on the action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Service
{
	public class FixedAssetsInitForm : Form
	{
		#region designfields
		/// <summary>
		/// The hidden fields, panel and labels get no handlers here. As internal fields, other code
		/// in the same assembly can read or set them.
		/// </summary>
		internal HiddenField MSTypeId;
		internal HiddenField USFullName;
		internal HiddenField USTypeId;
		internal VPanel comment;
		internal Label lbl2;
		internal Label lbl3;
		internal XWSelectorEdit stypeFullName;
		internal Label iniLabel;
		internal Button createinit;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			MSTypeId = GetControl<HiddenField>("MSTypeId");
			USFullName = GetControl<HiddenField>("USFullName");
			USTypeId = GetControl<HiddenField>("USTypeId");
			comment = GetControl<VPanel>("comment");
			lbl2 = GetControl<Label>("lbl2");
			lbl3 = GetControl<Label>("lbl3");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			iniLabel = GetControl<Label>("iniLabel");
			createinit = GetControl<Button>("createinit");
			FixedAssetsInitAction action = (FixedAssetsInitAction)Action;
			Loaded += action.doFormLoaded;
			// The selector feeds two handlers: one for a pick from its list and one for any change
			// of its value.
			stypeFullName.SelectorSelected += action.doShowIniInfo;
			stypeFullName.Change += action.doChanged;
			createinit.Click += action.doInit;
		}
	}
}
