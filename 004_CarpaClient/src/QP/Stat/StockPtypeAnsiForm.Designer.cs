using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.QP.Stat
{

	
	public class StockPtypeAnsiForm : Galbenia.Windows.Controls.Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField Displaystop;
		internal Galbenia.Windows.Controls.HPanel HPanel;
		internal Galbenia.Windows.Controls.Label queryTip;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnstop;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.Displaystop = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaystop");	
			this.HPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");	
			this.queryTip = base.GetControl<Galbenia.Windows.Controls.Label>("queryTip");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");	
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			this.btnstop = base.GetControl<Galbenia.Windows.Controls.Button>("btnstop");	
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			StockPtypeAnsiAction thisAction = (StockPtypeAnsiAction)this.Action;
			
			__卍grid卍multiSelectColumn1.Change += thisAction.doCheckSelect;
			__button1.Click += thisAction.doInput;
			__button2.Click += thisAction.doGenBill;
			__button3.Click += thisAction.doShowHint;
			this.btnstop.Click += thisAction.btnstopClick;
					
		}
	}
}
