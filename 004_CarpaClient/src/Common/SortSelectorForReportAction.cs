/*
 * Collects report sort options and hands them back as the form's DataSource on OK: the sort
 * direction, whether showredbill is on, and the index of the chosen radio button.
 */
using System;
using System.Windows;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
	///<summary>
	///单据排序选项
	///</summary>
	public class SortSelectorForReportAction : PageAction<SortSelectorForReportForm, SortSelectorForReportServiceProxy>
	{
		/// <summary>
		/// 加载方法
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// 按单击“确定”关闭窗口
		/// </summary>
		/// <param name="sender">对象的引用</param>
		/// <param name="e">事件对象</param>
		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject data=new HashObject();
			// A checked sorttype box means ascending; an unchecked box means descending.
			if(Form.sorttype.IsChecked)data["sorttype"]="asc";
			else data["sorttype"]="desc";
			
			// Stored as the string "1" or "0", not as a bool.
			if(Form.showredbill.IsChecked)data["showredbill"]="1";
			else data["showredbill"]="0";
			
			// Stored as the selected radio button's index, so its meaning depends on the order of
			// the buttons in the form layout.
			int sortvalue=Form.radbtnlist.SelectedIndex;
            data["sortvalue"] = sortvalue;
			
			// Replacing DataSource before DoOk is how the caller receives the choices.
			Form.DataSource=data;
			Form.DoOk();
		}
		
		/// <summary>
		/// 声明“单据排序选项”访问对象。
		/// </summary>
		/// <param name="form">窗口</param>
		public SortSelectorForReportAction(SortSelectorForReportForm form):base(form){}
		public SortSelectorForReportAction(){}

		protected override SortSelectorForReportForm CreateForm()
		{
			return (SortSelectorForReportForm)GamlReader.LoadForm<SortSelectorForReportForm>("Common/SortSelectorForReport.gaml");
		}
	}
}
