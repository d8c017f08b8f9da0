/*
 * Wires a location selector. The search box's Enter key and the first button both call doFilter.
 * Grid Enter, grid double-click and the second button all call doConfirm, and btnAdd calls doAdd.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Common 
{
	public class AssetStorageLocationSelectorForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    search = GetControl<TextEdit>("search");
		    Button button1 = GetControl<Button>("__button1");
		    grid = GetControl<XWGrid>("grid");
		    btnAdd = GetControl<Button>("btnAdd");
		    Button button2 = GetControl<Button>("__button2");
		    AssetStorageLocationSelectorAction action = (AssetStorageLocationSelectorAction)Action;
		    search.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doFilter);
		    button1.Click += new System.EventHandler(action.doFilter);
		    // The one doConfirm method group is bound to EventHandler<CancelEventArgs> and to
		    // EventHandler, so its signature must fit both delegate types.
		    grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
		    grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
		    btnAdd.Click += new System.EventHandler(action.doAdd);
		    button2.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion

		#region Control Declare

		internal TextEdit search;
		internal XWGrid grid;
		internal Button btnAdd;
		#endregion
	}
}
