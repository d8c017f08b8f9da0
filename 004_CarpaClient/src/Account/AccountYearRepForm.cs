/*
 * Binds a report screen's controls to its action: InitializeAction looks up the end-date editor,
 * the grid and one button by name, then routes that button's click to the action's QueryCondition.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
	public class AccountYearRepForm : Form
{

    internal DateEdit enddate;
    internal XWGrid grid;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
        // Action must already hold an AccountYearRepAction; any other type makes this cast throw
        // InvalidCastException.
        CarpaClient.Account.AccountYearRepAction __intern__action = ((CarpaClient.Account.AccountYearRepAction)(this.Action));
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.QueryCondition);
    }
    }
}
