using Galbenia.Windows.Controls;
using SelneFen.Stock;
namespace CarpaClient.Stock
{

	/// <summary>
	/// 仓库选择
	/// </summary>
	public class AllotDistQueryStockSelectorForm : Galbenia.Windows.Controls.Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.DropDownEdit singleStock;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.singleStock = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("singleStock");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			AllotDistQueryStockSelectorAction thisAction = (AllotDistQueryStockSelectorAction)this.Action;
			
			__button1.Click += thisAction.doConfirm;
					
		}
	}
}
