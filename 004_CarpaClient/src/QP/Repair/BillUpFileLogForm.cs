/*
 * Gets the grid by name into a field and casts the form's action to BillUpFileLogAction; no
 * control events are subscribed here.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.QP.Repair
{
		public class BillUpFileLogForm : Galbenia.Windows.Controls.Form
		{
	            internal Galbenia.Windows.Controls.XWGrid grid;

    [System.Diagnostics.DebuggerNonUserCode]
    protected override void InitializeAction()
    {
    this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
    CarpaClient.QP.Repair.BillUpFileLogAction action = ((CarpaClient.QP.Repair.BillUpFileLogAction)(this.Action));
}

        
        
		}
}
