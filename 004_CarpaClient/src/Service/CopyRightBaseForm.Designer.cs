using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{

	/// <summary>
	/// 权限复制
	/// </summary>
	public class CopyRightBaseForm : Form
	{		
		//以下是在 设计器 中定义的控件
		internal Galbenia.Windows.Controls.HiddenField etypeid;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.CheckBox upoplimit;
		internal Galbenia.Windows.Controls.CheckBox upLimiArea;
		internal Galbenia.Windows.Controls.CheckBox upOA;

		//以下是在 设计器 中定义的Action
		

		/// <summary>
		/// 初始化相关事件
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//---------以下是根据图形化拖拽的控件定义获取的控件对象---------
			this.etypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");	
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");	
			this.upoplimit = base.GetControl<Galbenia.Windows.Controls.CheckBox>("upoplimit");	
			this.upLimiArea = base.GetControl<Galbenia.Windows.Controls.CheckBox>("upLimiArea");	
			this.upOA = base.GetControl<Galbenia.Windows.Controls.CheckBox>("upOA");	
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			//---------以下是根据图形化拖拽的Action定义获取的Action对象---------
			//此处通过GetAction()方法获取到每个Action的任何属性或方法都不是线程安全的
			//必须保证在UI线程中读写Action的所有属性成员
			
			//---------以下是控件通知事件和Action请求事件的挂接---------
			CopyRightBaseAction thisAction = (CopyRightBaseAction)this.Action;
			
			__button1.Click += thisAction.showFilter;
			__button2.Click += thisAction.save;
					
		}
	}
}
