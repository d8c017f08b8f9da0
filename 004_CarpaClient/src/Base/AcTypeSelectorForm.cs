/*
 * Sets up a selector form with a filter box, a tree and a multi-select grid, and sends their
 * events to AcTypeSelectorAction. The query can be started from the keyboard or from a button.
 * Tree selection, grid binding, row picking and checkbox changes each go to their own action
 * method. A second button confirms the selection through SubOk.
 */
using System;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls;
namespace CarpaClient.Base
{
    /// <summary>
    /// AcTypeSelector-表单视图
    /// </summary>
    public class AcTypeSelectorForm : Form
    {
    	internal Galbenia.Windows.Controls.TextEdit filter;
    	internal Galbenia.Windows.Controls.TreeView tree;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            
            Galbenia.Windows.Controls.Button ____button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            tree = base.GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The grid's multi-select column is kept as a local so that its Change event can go to
            // SelectChange.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button ____button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            AcTypeSelectorAction action = ((AcTypeSelectorAction)(this.Action));
            // Pressing Enter in the filter box and clicking __button1 both run QueryClick, so the
            // query behaves the same from either path.
            filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.QueryClick);
            ____button1.Click += new System.EventHandler(action.QueryClick);
            tree.SelectionChanged += new System.EventHandler(action.doTreeViewChange);
            // Picking a row with Enter goes to EnterPress, which receives CancelEventArgs. Picking
            // a row by double-click goes to DoubleClick, which receives plain EventArgs. These are
            // two separate methods.
            grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.EnterPress);
            grid.AfterDataBind += new System.EventHandler(action.AfterDataBind);
            grid.RowDoubleClick += new System.EventHandler(action.DoubleClick);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.SelectChange);
            ____button2.Click += new System.EventHandler(action.SubOk);
        }
    }
}
