using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
	public class HistoryGoodsDateForm : Galbenia.Windows.Controls.Form
	{
	
	    internal Galbenia.Windows.Controls.DateEdit deHistoryDate;
	    internal Galbenia.Windows.Controls.Button btnOK;
	
	    [DebuggerNonUserCode()]
	    protected override void InitializeAction() 
	    {
	        this.deHistoryDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("deHistoryDate");
	        this.btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
	        CarpaClient.Stock.HistoryGoodsDateAction HistoryGoodsDateActionInstance = ((CarpaClient.Stock.HistoryGoodsDateAction)(this.Action));
	        this.btnOK.Click += new System.EventHandler(HistoryGoodsDateActionInstance.doOK);
	    }
	}
}
