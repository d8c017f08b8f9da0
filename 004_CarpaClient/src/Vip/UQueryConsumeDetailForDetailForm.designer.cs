using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vip
{
	public class UQueryConsumeDetailForDetailForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.XWSelectorEdit sOtype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit vipcardno;
	    internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
	    internal Galbenia.Windows.Controls.XWSelectorEdit operate;
	    internal Galbenia.Windows.Controls.XWSelectorEdit syBranch;
	    internal Galbenia.Windows.Controls.XWSelectorEdit xOtype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
	    internal Galbenia.Windows.Controls.XWGrid grid;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.sOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype");
	        this.vipcardno = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipcardno");
	        this.sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
	        this.sCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
	        this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
	        this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
	        this.operate = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("operate");
	        this.syBranch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("syBranch");
	        this.xOtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("xOtype");
	        this.sWtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	        CarpaClient.Vip.UQueryConsumeDetailForDetailAction UQueryConsumeDetailForDetailActionInstance = ((CarpaClient.Vip.UQueryConsumeDetailForDetailAction)(this.Action));
	        button1.Click += new System.EventHandler(UQueryConsumeDetailForDetailActionInstance.doStat);
	    }
	}
}
