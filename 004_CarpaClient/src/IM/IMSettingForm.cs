/*
 * Hooks the single unnamed button of the IM settings form to the save handler of an
 * IMSettingAction; the form keeps no control fields.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using System;

namespace CarpaClient.IM {
public class IMSettingForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	#endregion
	protected override void InitializeAction()
	{
		Button cButton1 = base.GetControl<Button>("__button1");
		IMSettingAction action = (IMSettingAction)Action; 
		cButton1.Click += new EventHandler(action.doSave);
	}
	#endregion
}
}
