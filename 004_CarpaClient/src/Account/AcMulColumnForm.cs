/*
 * Looks up a multi-column ledger view's title, three text labels, grid and print button by name
 * and stores them in fields. InitializeAction finishes by casting the form's Action to
 * AcMulColumnAction and sending the click of one extra button to its DoQuery method, so that
 * action type must be attached before initialization.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// 多栏明细账表-表单视图
    /// </summary>
    public class AcMulColumnForm : Form
    {
    	internal Galbenia.Windows.Controls.Label Title;
    	internal Galbenia.Windows.Controls.TextLabel branch;
    	internal Galbenia.Windows.Controls.TextLabel ascid;
    	internal Galbenia.Windows.Controls.TextLabel period;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            Title = base.GetControl<Galbenia.Windows.Controls.Label>("Title");
            branch = base.GetControl<Galbenia.Windows.Controls.TextLabel>("branch");
            ascid = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ascid");
            period = base.GetControl<Galbenia.Windows.Controls.TextLabel>("period");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");

            // This button has no field and is kept only as a local. The Click subscription below
            // is its only link to the form.
            Galbenia.Windows.Controls.Button ____button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            AcMulColumnAction action = ((AcMulColumnAction)(this.Action));
            ____button1.Click += new System.EventHandler(action.DoQuery);
        }
    }
}
