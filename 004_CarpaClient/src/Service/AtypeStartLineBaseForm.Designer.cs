using SelneFen.Service;
namespace CarpaClient.Service
{

	public class AtypeStartLineBaseForm : Galbenia.Windows.Controls.Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField userCode;
		internal Galbenia.Windows.Controls.HiddenField fullName;
		internal Galbenia.Windows.Controls.HiddenField type;
		internal Galbenia.Windows.Controls.HiddenField editStartEnabled;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.TextLabel stypename;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;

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
			this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");	
			this.editStartEnabled = base.GetControl<Galbenia.Windows.Controls.HiddenField>("editStartEnabled");	
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");	
			this.stypename = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stypename");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");	
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			AtypeStartLineBaseAction thisAction = (AtypeStartLineBaseAction)this.Action;
			
			this.Loading += thisAction.doFormLoading;
			this.grid.NonNextLayerDoubleClick += thisAction.doEditStart;
			__button1.Click += thisAction.doEditStart;
			__button2.Click += thisAction.doQueryCond;
					
		}
	}
}
