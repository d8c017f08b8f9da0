using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class ProjoperatorForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.XWGrid selectgrid;
	    internal Galbenia.Windows.Controls.XWGrid grid;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.selectgrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("selectgrid");
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button2");
	        this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	        CarpaClient.Service.ProjoperatorAction ProjoperatorActionInstance = ((CarpaClient.Service.ProjoperatorAction)(this.Action));
	        button1.Click += new System.EventHandler(ProjoperatorActionInstance.btnAdd);
	        button2.Click += new System.EventHandler(ProjoperatorActionInstance.btnRemove);
	    }
	}
}
