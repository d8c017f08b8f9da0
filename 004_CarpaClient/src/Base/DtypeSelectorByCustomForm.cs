/*
 * Fetches the selector's search panel, filter box, grid and layer navigation buttons. Filter Enter
 * goes to doSearch, the first button to doSearchData, grid double-click to doRowDbl_Click and the
 * second button to doBtnSelectClick.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class DtypeSelectorByCustomForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    SearchPnl = GetControl<HPanel>("SearchPnl");
		    filter = GetControl<TextEdit>("filter");
		    // Both unnamed buttons are locals; in this method their Click subscriptions are their
		    // only link to the action.
		    Button button1 = GetControl<Button>("__button1");
		    grid = GetControl<XWGrid>("grid");
		    // btnPre and btnNext are kept as fields with no handler attached here.
		    btnPre = GetControl<XWPrevLayerButton>("btnPre");
		    btnNext = GetControl<XWNextLayerButton>("btnNext");
		    Button button2 = GetControl<Button>("__button2");
		    DtypeSelectorByCustomAction action = (DtypeSelectorByCustomAction)Action;
		    filter.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doSearch);
		    button1.Click += new System.EventHandler(action.doSearchData);
		    grid.RowDoubleClick += new System.EventHandler(action.doRowDbl_Click);
		    button2.Click += new System.EventHandler(action.doBtnSelectClick);
		}
		#endregion

		#region Control Declare

		internal HPanel SearchPnl;
		internal TextEdit filter;
		internal XWGrid grid;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		#endregion
	}
}
