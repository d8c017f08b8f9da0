/*
 * Wires a selector form in which a query box filters a layered grid that the previous and next
 * buttons move through. Enter in the query box and the search button both filter. Enter,
 * double-click and the OK button on the grid each go to separate handlers, and a layer change can
 * be stopped before it happens through DoLayerChanging.
 */
using System.Windows; 
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System;

namespace CarpaClient.Common {
public class AssistItemsDetailSelectorGridForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal TextEdit txtQuery;
	internal XWGrid grid;
	internal XWPrevLayerButton btnPre;
	internal XWNextLayerButton btnNext;
	#endregion
	protected override void InitializeAction()
	{
		this.txtQuery = base.GetControl<TextEdit>("txtQuery");
		Button cButton1 = base.GetControl<Button>("__button1");
		this.grid = base.GetControl<XWGrid>("grid");
		this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
		this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
		Button cButton2 = base.GetControl<Button>("__button2");
		AssistItemsDetailSelectorGridAction action = (AssistItemsDetailSelectorGridAction)Action; 
		// Pressing Enter in the query box and clicking the first button run the same doFilter, so
		// both paths filter the same way.
		txtQuery.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
		cButton1.Click += new EventHandler(action.doFilter);
		// RowEnterPress passes a CancelEventArgs, which lets doEnterPress cancel the grid's
		// default Enter handling.
		grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
		grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.DoLayerChanging);
		grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
		cButton2.Click += new EventHandler(action.doOK);
	}
	#endregion
}
}
