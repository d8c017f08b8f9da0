using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class smsSendForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.TextEdit phonelist;
	    internal Galbenia.Windows.Controls.MemoEdit message;
	    internal Galbenia.Windows.Controls.DropDownEdit template;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.phonelist = this.GetControl<Galbenia.Windows.Controls.TextEdit>("phonelist");
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        this.message = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("message");
	        this.template = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("template");
	        Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button2");
	        Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button3");
	        Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button4");
	        Galbenia.Windows.Controls.Button button5 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button5");
	        Galbenia.Windows.Controls.Button button6 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button6");
	        CarpaClient.Service.smsSendAction smsSendActionInstance = ((CarpaClient.Service.smsSendAction)(this.Action));
	        button1.Click += new System.EventHandler(smsSendActionInstance.doSelectPhone);
	        this.template.Change += new System.EventHandler(smsSendActionInstance.doChange);
	        button2.Click += new System.EventHandler(smsSendActionInstance.doSend);
	        button3.Click += new System.EventHandler(smsSendActionInstance.doSave);
	        button4.Click += new System.EventHandler(smsSendActionInstance.doDel);
	        button5.Click += new System.EventHandler(smsSendActionInstance.doDelPhone);
	        button6.Click += new System.EventHandler(smsSendActionInstance.doDelMessage);
	    }
	}
}
