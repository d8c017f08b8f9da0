/*
 * Wires the cash-type selector form to a PosCashTypeSelectorAction. Enter in the filter and the
 * search button both run doFilter. A grid double-click and the select button go to different
 * handlers.
 */
using System.Windows.Browser;
using Carpa.Silverlight;
using System;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Common {
public class PosCashTypeSelectorForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal HiddenField mAty;
	internal TextEdit filter;
	internal XWGrid grid;
	#endregion
	protected override void InitializeAction()
	{
		// The hidden field mAty gets no handler; it is only stored so the action can read or set
		// its value.
		this.mAty = base.GetControl<HiddenField>("mAty");
		this.filter = base.GetControl<TextEdit>("filter");
		Button cButton1 = base.GetControl<Button>("__button1");
		this.grid = base.GetControl<XWGrid>("grid");
		Button cButton2 = base.GetControl<Button>("__button2");
		PosCashTypeSelectorAction action = (PosCashTypeSelectorAction)Action; 
		filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
		cButton1.Click += new EventHandler(action.doFilter);
		grid.RowDoubleClick += new EventHandler(action.doRowDblClick);
		cButton2.Click += new EventHandler(action.doBtnSelectClick);
	}
	#endregion
}
}
