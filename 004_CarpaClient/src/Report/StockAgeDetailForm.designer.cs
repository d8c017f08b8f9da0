using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Report
{
	public class StockAgeDetailForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.XWSelectorEdit branchid;
	    internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;
	    internal Galbenia.Windows.Controls.XWSelectorEdit ptypeid;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist1;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist2;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist3;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist4;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist5;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist6;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist7;
	    internal Galbenia.Windows.Controls.XWSelectorEdit assist8;
	    internal Galbenia.Windows.Controls.CheckBox ContainStop;
	    internal Galbenia.Windows.Controls.XWGrid grid;
	    internal Galbenia.Windows.Controls.Button showBillDetail;
	    internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    internal Galbenia.Windows.Controls.ReportAction PrintObject;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.branchid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("branchid");
	        this.ktypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
	        this.ptypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeid");
	        this.assist1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist1");
	        this.assist2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist2");
	        this.assist3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist3");
	        this.assist4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist4");
	        this.assist5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist5");
	        this.assist6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist6");
	        this.assist7 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist7");
	        this.assist8 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("assist8");
	        this.ContainStop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ContainStop");
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	        this.showBillDetail = this.GetControl<Galbenia.Windows.Controls.Button>("showBillDetail");
	        this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
	        this.PrintObject = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintObject");
	        CarpaClient.Report.StockAgeDetailAction StockAgeDetailActionInstance = ((CarpaClient.Report.StockAgeDetailAction)(this.Action));
	        this.branchid.Change += new System.EventHandler(StockAgeDetailActionInstance.BranchChanged);
	        button1.Click += new System.EventHandler(StockAgeDetailActionInstance.ShowData);
	        
	        this.grid.RowDoubleClick += new System.EventHandler(StockAgeDetailActionInstance.DoubleClick);
	        
	        this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(StockAgeDetailActionInstance.ShowHint);
	        this.showBillDetail.Click += new System.EventHandler(StockAgeDetailActionInstance.ShowBillDetail);
	    }
	}
}
