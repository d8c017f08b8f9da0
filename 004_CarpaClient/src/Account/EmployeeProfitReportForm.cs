/*
 * Wires an employee profit report screen. InitializeAction fetches the date range, the branch
 * panel, the employee selector, the grid and three buttons by layout name, then hands each
 * button's click to a method of EmployeeProfitReportAction. Only the buttons get handlers here.
 * The date, branch and employee controls sit in internal fields, so any class in the assembly can
 * read them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
	public class EmployeeProfitReportForm : Form
{

    internal DateEdit startdate;
    internal DateEdit enddate;
    /// <summary>
    /// 分店
    /// </summary>
    internal HPanel BranchGroup;
    /// <summary>
    /// 员工
    /// </summary>
    internal XWSelectorEdit Employee;
    internal XWGrid grid;

    /// <summary>
    /// The attribute marks the method as non-user code, so the debugger steps over it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
        this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
        this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
        this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
        Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
        Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
        // Every control lookup runs before this cast and the subscriptions, so the fields are set
        // before any handler is bound.
        CarpaClient.Account.EmployeeProfitReportAction __intern__action = ((CarpaClient.Account.EmployeeProfitReportAction)(this.Action));
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.ShowData);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button2)).Click += new System.EventHandler(__intern__action.SelectSubject);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button3)).Click += new System.EventHandler(__intern__action.Detail);
    }
    }
}
