using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{

	
	public class InOutStockTotalListForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField showsumInfo;
		internal Galbenia.Windows.Controls.TextLabel startdate;
		internal Galbenia.Windows.Controls.TextLabel enddate;
		internal Galbenia.Windows.Controls.TextLabel kfullname;
		internal Galbenia.Windows.Controls.TextLabel selectPtype;
		internal Galbenia.Windows.Controls.TextLabel efullname;
		internal Galbenia.Windows.Controls.TextLabel costHint;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.showsumInfo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("showsumInfo");	
			this.startdate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("startdate");	
			this.enddate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("enddate");	
			this.kfullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("kfullname");	
			this.selectPtype = base.GetControl<Galbenia.Windows.Controls.TextLabel>("selectPtype");	
			this.efullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("efullname");	
			this.costHint = base.GetControl<Galbenia.Windows.Controls.TextLabel>("costHint");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");	
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			InOutStockTotalListAction thisAction = (InOutStockTotalListAction)this.Action;
			
			this.grid.RowMouseEnter += thisAction.doRowMouseEnter;
			this.grid.NonNextLayerDoubleClick += thisAction.doShowDetail;
			__button1.Click += thisAction.doGridPagerRefresh;
			__button2.Click += thisAction.doQuery;
			__button3.Click += thisAction.doConfig;
			__button4.Click += thisAction.doShowDetail;
					
		}
	}
}
