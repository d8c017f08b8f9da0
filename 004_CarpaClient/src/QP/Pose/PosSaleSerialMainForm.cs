/*
 * Keeps the grid in a field and sends the unnamed button's Click to doInput, after casting the
 * form's Action to PosSaleSerialMainAction.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{	
	public class PosSaleSerialMainForm : Form
	{
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            Button inputButton = GetControl<Button>("__button1");

            PosSaleSerialMainAction action = (PosSaleSerialMainAction)this.Action;
            inputButton.Click += action.doInput;
        }
	}	
}
