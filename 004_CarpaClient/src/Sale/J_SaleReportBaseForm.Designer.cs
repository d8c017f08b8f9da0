using Galbenia.Windows.Controls;
namespace CarpaClient.Sale
{

	/// <summary>
	/// 套打定制
	/// </summary>
	public class J_SaleReportBaseForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.RadioButton rad3;
		internal Galbenia.Windows.Controls.RadioButton rad4;
		internal Galbenia.Windows.Controls.RadioButton rad5;
		internal Galbenia.Windows.Controls.RadioButton rad6;
		internal Galbenia.Windows.Controls.RadioButton rad7;
		internal Galbenia.Windows.Controls.Button btnOk;


		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.rad3 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad3");	
			this.rad4 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad4");	
			this.rad5 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad5");	
			this.rad6 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad6");	
			this.rad7 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad7");	
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");	
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			J_SaleReportBaseAction thisAction = (J_SaleReportBaseAction)this.Action;
			
			this.btnOk.Click += thisAction.doConfirm;
					
		}
	}
}
