using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
	public class AllPowerChangeStatForBillDetailForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.DateEdit startdate;
	    internal Galbenia.Windows.Controls.DateEdit enddate;
	    internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
	    internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
	    internal Galbenia.Windows.Controls.CheckBox ifshowred;
	    internal Galbenia.Windows.Controls.Label CurrQty;
	    internal Galbenia.Windows.Controls.XWGrid grid;
	    internal Galbenia.Windows.Controls.Button btnBill;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
	        this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
	        this.Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
	        this.sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
	        this.ifshowred = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
	        Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
	        this.CurrQty = this.GetControl<Galbenia.Windows.Controls.Label>("CurrQty");
	        this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
	        this.btnBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
	        CarpaClient.Stock.AllPowerChangeStatForBillDetailAction AllPowerChangeStatForBillDetailActionInstance = ((CarpaClient.Stock.AllPowerChangeStatForBillDetailAction)(this.Action));
	        button1.Click += new System.EventHandler(AllPowerChangeStatForBillDetailActionInstance.doStat);
	        this.grid.RowDoubleClick += new System.EventHandler(AllPowerChangeStatForBillDetailActionInstance.doShowBill);
	        this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(AllPowerChangeStatForBillDetailActionInstance.doRowRendering);
	        this.btnBill.Click += new System.EventHandler(AllPowerChangeStatForBillDetailActionInstance.doShowBill);
	    }
	}
}
