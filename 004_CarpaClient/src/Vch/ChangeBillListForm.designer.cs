using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.vch
{
	public class ChangeBillListForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.HPanel hpBillTitle;
	    internal Galbenia.Windows.Controls.Label BillTitle;
	    internal Galbenia.Windows.Controls.TextEdit Number;
	    internal Galbenia.Windows.Controls.XWSelectorEdit BCtype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
	    internal Galbenia.Windows.Controls.TextEdit Comment;
	    internal Galbenia.Windows.Controls.DropDownEdit IfAduit;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Etype;
	    internal Galbenia.Windows.Controls.XWSelectorEdit InputNo;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Auditor;
	    internal Galbenia.Windows.Controls.DateEdit AuditStartdate;
	    internal Galbenia.Windows.Controls.DateEdit AuditSenddate;
	    internal Galbenia.Windows.Controls.DateEdit startdate;
	    internal Galbenia.Windows.Controls.DateEdit enddate;
	    internal Galbenia.Windows.Controls.Button btnSearch;
	    internal Galbenia.Windows.Controls.XWGrid Grid;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.hpBillTitle = this.GetControl<Galbenia.Windows.Controls.HPanel>("hpBillTitle");
	        this.BillTitle = this.GetControl<Galbenia.Windows.Controls.Label>("BillTitle");
	        this.Number = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Number");
	        this.BCtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BCtype");
	        this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
	        this.Comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
	        this.IfAduit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("IfAduit");
	        this.Etype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Etype");
	        this.InputNo = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("InputNo");
	        this.Auditor = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Auditor");
	        this.AuditStartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("AuditStartdate");
	        this.AuditSenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("AuditSenddate");
	        this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
	        this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
	        this.btnSearch = this.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");
	        this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
	       
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button2");
	        Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button3");
	        Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button4");
	        CarpaClient.vch.ChangeBillListAction ChangeBillListActionInstance = ((CarpaClient.vch.ChangeBillListAction)(this.Action));
	        this.btnSearch.Click += new System.EventHandler(ChangeBillListActionInstance.doSearch);
	        
	        this.Grid.RowDoubleClick += new System.EventHandler(ChangeBillListActionInstance.OnRowDoubleClick);
	        button1.Click += new System.EventHandler(ChangeBillListActionInstance.doAdd);
	        button2.Click += new System.EventHandler(ChangeBillListActionInstance.doEdit);
	        button3.Click += new System.EventHandler(ChangeBillListActionInstance.doDelete);
	        button4.Click += new System.EventHandler(ChangeBillListActionInstance.doAudit);
	    }
	}
}
