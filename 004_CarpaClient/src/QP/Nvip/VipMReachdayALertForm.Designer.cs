using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Nvip
{

	public class VipMReachdayALertForm : Galbenia.Windows.Controls.Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.Button btnSearch;
		internal Galbenia.Windows.Controls.Button btnSendMessage;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");	
			this.btnSearch = base.GetControl<Galbenia.Windows.Controls.Button>("btnSearch");	
			this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.Button>("btnSendMessage");	
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			VipMReachdayALertAction thisAction = (VipMReachdayALertAction)this.Action;
			
			this.btnSearch.Click += thisAction.doSearch;
			this.btnSendMessage.Click += thisAction.doSendMessage;
					
		}
	}
}
