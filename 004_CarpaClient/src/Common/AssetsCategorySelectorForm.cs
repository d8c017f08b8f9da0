/*
 * Wires the category selector. Enter in the search box and the first button call doFilter; grid
 * Enter, grid double-click and the second button call doConfirm; btnAdd calls doAdd. The hidden
 * Type field is fetched first but gets no handler.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Common 
{
	public class AssetsCategorySelectorForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    Type = GetControl<HiddenField>("Type");
		    search = GetControl<TextEdit>("search");
		    Button button1 = GetControl<Button>("__button1");
		    grid = GetControl<XWGrid>("grid");
		    btnAdd = GetControl<Button>("btnAdd");
		    Button button2 = GetControl<Button>("__button2");
		    AssetsCategorySelectorAction action = (AssetsCategorySelectorAction)Action;
		    // doFilter is bound both as EventHandler<EnterPressEventArgs> and as EventHandler, so
		    // its signature must suit both.
		    search.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doFilter);
		    button1.Click += new System.EventHandler(action.doFilter);
		    grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
		    grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
		    btnAdd.Click += new System.EventHandler(action.doAdd);
		    button2.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion

		#region Control Declare

		internal HiddenField Type;
		internal TextEdit search;
		internal XWGrid grid;
		internal Button btnAdd;
		#endregion
	}
}
