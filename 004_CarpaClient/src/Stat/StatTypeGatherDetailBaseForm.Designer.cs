using Galbenia.Windows.Controls;
namespace CarpaClient.Stat
{

	/// <summary>
	/// 单据汇总/明细查询
	/// </summary>
	public class StatTypeGatherDetailBaseForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField userCode;
		internal Galbenia.Windows.Controls.HiddenField fullName;
		internal Galbenia.Windows.Controls.HiddenField billType;
		internal Galbenia.Windows.Controls.HiddenField inputType;
		internal Galbenia.Windows.Controls.Label lblReport;
		internal Galbenia.Windows.Controls.Label lblData;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction tReport;
		internal Galbenia.Windows.Controls.Button btnRed;
		internal Galbenia.Windows.Controls.Button btnShowBill;
		internal Galbenia.Windows.Controls.Button btnBillType;
		internal Galbenia.Windows.Controls.Button btnFilter;
		internal Galbenia.Windows.Controls.Button btnOrder;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.userCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");	
			this.fullName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");	
			this.billType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");	
			this.inputType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("inputType");	
			this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");	
			this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");	
			this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");	
			this.btnRed = base.GetControl<Galbenia.Windows.Controls.Button>("btnRed");	
			this.btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");	
			this.btnBillType = base.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");	
			this.btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");	
			this.btnOrder = base.GetControl<Galbenia.Windows.Controls.Button>("btnOrder");	
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			StatTypeGatherDetailBaseAction thisAction = (StatTypeGatherDetailBaseAction)this.Action;
			
			this.grid.GetRowNo += thisAction.doGetGridRowNo;
			this.grid.AfterDataBind += thisAction.doGridBeforeDataBind;
			this.grid.NonNextLayerDoubleClick += thisAction.doShowBill;
			this.grid.RowRendering += thisAction.doRowRendering;
			this.grid.RowMouseEnter += thisAction.doRowMouseEnter;
			this.tReport.GetMasterData += thisAction.doGetReportMasterData;
			this.btnRed.Click += thisAction.doRed;
			this.btnShowBill.Click += thisAction.doShowBill;
			this.btnBillType.Click += thisAction.doBillType;
			this.btnFilter.Click += thisAction.doFilter;
			this.btnOrder.Click += thisAction.doOrder;
					
		}
	}
}
