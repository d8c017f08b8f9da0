/*
 * Links a form with a text editor, a grid and one button to GetDrawBarAction. After looking them
 * up by name, InitializeAction gives the grid's BeforeDataBind event to doBeforeDataBind and the
 * button's click to ShowGraph.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
	public class GetDrawBarForm : Form
{

    internal TextEdit Type_label;
    internal XWGrid grid;
    internal Button bt_TXBJ;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.Type_label = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Type_label");
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        this.bt_TXBJ = base.GetControl<Galbenia.Windows.Controls.Button>("bt_TXBJ");
        // The grid field must be assigned above, since subscribing to BeforeDataBind on a null
        // field would throw NullReferenceException.
        CarpaClient.Account.GetDrawBarAction __intern__action = ((CarpaClient.Account.GetDrawBarAction)(this.Action));
        ((Galbenia.Windows.Controls.DataGrid)(this.grid)).BeforeDataBind += new System.EventHandler(__intern__action.doBeforeDataBind);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.bt_TXBJ)).Click += new System.EventHandler(__intern__action.ShowGraph);
    }
    }
}
