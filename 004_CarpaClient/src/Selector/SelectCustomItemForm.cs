/*
 * Wires a selection dialog to SelectCustomItemAction: double clicking a grid row and pressing the
 * OK button both call doOK, so either gesture confirms the same way.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Selector
{
	public class SelectCustomItemForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button okButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SelectCustomItemAction action = (SelectCustomItemAction)Action;
            // doOK is attached to two events and runs once for each event fired.
            this.grid.RowDoubleClick += new EventHandler(action.doOK);

            okButton.Click += new EventHandler(action.doOK);
        }
	}

}
