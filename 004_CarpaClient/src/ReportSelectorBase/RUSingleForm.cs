/*
 * Wires a single-choice grid form so that a row double-click, Enter on a row and the Confirm
 * button all run doConfirm on the RUSingleAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.ReportSelectorBase 
{
	public class RUSingleForm : Form 
	{
		protected override void InitializeAction()
		{
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.Confirm = this.GetControl<Galbenia.Windows.Controls.Button>("Confirm");
			
			// RowEnterPress delivers CancelEventArgs while the other two events use plain
			// EventHandler, so the one handler name has to fit both delegate types.
			RUSingleAction __action = (RUSingleAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action.doConfirm);
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doConfirm);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.Confirm).Click += new System.EventHandler(__action.doConfirm);
		}

        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button Confirm;
    }
}
