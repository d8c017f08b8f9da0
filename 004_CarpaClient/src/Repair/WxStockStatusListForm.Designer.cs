using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{

	
	public class WxStockStatusListForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField ktypename;
		internal Galbenia.Windows.Controls.HiddenField startdate;
		internal Galbenia.Windows.Controls.HiddenField enddate;
		internal Galbenia.Windows.Controls.HiddenField sCostPrice;
		internal Galbenia.Windows.Controls.HiddenField serialdate;
		internal Galbenia.Windows.Controls.TextLabel strhint;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button pcBtn;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.ktypename = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypename");	
			this.startdate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("startdate");	
			this.enddate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enddate");	
			this.sCostPrice = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sCostPrice");	
			this.serialdate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("serialdate");	
			this.strhint = base.GetControl<Galbenia.Windows.Controls.TextLabel>("strhint");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");	
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			this.pcBtn = base.GetControl<Galbenia.Windows.Controls.Button>("pcBtn");	
			Galbenia.Windows.Controls.Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			Galbenia.Windows.Controls.Button __button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
			Galbenia.Windows.Controls.Button __button6 = base.GetControl<Galbenia.Windows.Controls.Button>("__button6");
			Galbenia.Windows.Controls.Button __button7 = base.GetControl<Galbenia.Windows.Controls.Button>("__button7");
			Galbenia.Windows.Controls.Button __button8 = base.GetControl<Galbenia.Windows.Controls.Button>("__button8");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			WxStockStatusListAction thisAction = (WxStockStatusListAction)this.Action;
			
			this.Loaded += thisAction.doFormLoaded;
			this.grid.NonNextLayerDoubleClick += thisAction.doShowDetail;
			this.grid.RowMouseEnter += thisAction.doRowMouseEnter;
			__button1.Click += thisAction.doShowDetail;
			__button2.Click += thisAction.doShowLine;
			__button3.Click += thisAction.doDistribute;
			this.pcBtn.Click += thisAction.doPcMx;
			__button4.Click += thisAction.doShowHistory;
			__button5.Click += thisAction.doSelectStock;
			__button6.Click += thisAction.doQuery;
			__button7.Click += thisAction.doPtypeQuery;
			__button8.Click += thisAction.doQuerySerial;
					
		}
	}
}
