using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{

	
	public class WxStockDistributingLineForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HPanel HPanel;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.DataPager pgCustomer;
		internal Galbenia.Windows.Controls.Button btnHiddenZero;
		internal Galbenia.Windows.Controls.Button btnShowZero;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");	
			Galbenia.Windows.Controls.XWPrintButton __xWPrintButton1 = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("__xWPrintButton1");
			this.btnHiddenZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");	
			this.btnShowZero = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			WxStockDistributingLineAction thisAction = (WxStockDistributingLineAction)this.Action;
			
			this.grid.SummaryLoaded += thisAction.doSummaryLoaded;
			this.grid.BeforeDataBind += thisAction.doSelectData;
			this.pgCustomer.PageIndexChanged += thisAction.doCustomerPageIndexChanged;
			__xWPrintButton1.Click += thisAction.doFullReportBeforeExecute;
			this.btnHiddenZero.Click += thisAction.doHiddenZeroQty;
			this.btnShowZero.Click += thisAction.doShowZeroQty;
			__button1.Click += thisAction.doQuery;
					
		}
	}
}
