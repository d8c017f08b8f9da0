namespace CarpaClient.Base
{
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


public partial class SearchMoreOperatorForm 
{ 
	internal Galbenia.Windows.Controls.TextEdit filter;
	internal Galbenia.Windows.Controls.XWGrid grid;
	
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	
	protected override void InitializeAction()
	{ 
		this.filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
		Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
		this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
		Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
		SearchMoreOperatorAction action = (SearchMoreOperatorAction)this.Action;
		this.filter.EnterPress += action.doFilter;
		__button1.Click += action.doFilter;
		__button2.Click += action.doConfirm;
	}
}
}
