/*
 * Wires the start-period form to a TeStartPeriodAction. The grid, a selector column inside it and
 * four buttons are looked up by name. Their events go to the action: data binding, the column's
 * selector button and value change, save, auto-connect, cancel-connect and batch set.
 */
using System.Windows; 
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System;

namespace CarpaClient.AC {
public class TeStartPeriodForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal XWGrid grid;
	internal Button allset;
	#endregion
	protected override void InitializeAction()
	{
		this.grid = base.GetControl<XWGrid>("grid");
		// The lookup key for a grid column contains the grid's name, so it must match the name the
		// layout gives the column or the lookup will not find it.
		SelectorColumn cSelectorColumn1 = base.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
		Button cButton1 = base.GetControl<Button>("__button1");
		Button cButton2 = base.GetControl<Button>("__button2");
		Button cButton3 = base.GetControl<Button>("__button3");
		this.allset = base.GetControl<Button>("allset");
		TeStartPeriodAction action = (TeStartPeriodAction)Action; 
		this.grid.AfterDataBind += new EventHandler(action.OnAfterDataBind);
		cSelectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.DoSelectPeriod);
		cSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doSelectPeriodChange);
		cButton1.Click += new EventHandler(action.Save);
		cButton2.Click += new EventHandler(action.AutoConnect);
		cButton3.Click += new EventHandler(action.CancelConnect);
		allset.Click += new EventHandler(action.BatchSet);
	}
	#endregion
}
}
