/*
 * Binds a chart and two local controls, then attaches QueryOrderPTotalListForCharForPictureAction
 * handlers. A change in the radio button list goes to doRadioButtonListChange, and the button
 * click goes to DoSaveAs. Only the chart stays in a field.
 */
#pragma warning disable 1591

namespace CarpaClient.BillCenter
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class QueryOrderPTotalListForCharForPictureForm : Form
	{
		internal global::Galbenia.Windows.Controls.Chart chart;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.chart = base.GetControl<global::Galbenia.Windows.Controls.Chart>("chart");
			// The radio list and the button are locals, because after their handlers are attached
			// nothing here refers to them again.
			global::Galbenia.Windows.Controls.RadioButtonList __radioButtonList1 = base.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    QueryOrderPTotalListForCharForPictureAction formAction = (QueryOrderPTotalListForCharForPictureAction)base.Action;
			__radioButtonList1.Change += new System.EventHandler(formAction.doRadioButtonListChange);
			// The handler is named DoSaveAs, capitalized, unlike the others; the delegate has to
			// match that exact name.
			__button1.Click += new System.EventHandler(formAction.DoSaveAs);
        }
	}
}
#pragma warning restore 1591
