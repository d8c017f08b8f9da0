/*
 * Confirms a small option dialog: doConfirm turns the id0 field into the string "1" or "0" in
 * intvalue, which the caller reads after OK.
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
	///按单品展开
	///</summary>
	public class ShowLineConditionAction : PageAction<ShowLineConditionForm, ShowLineConditionServiceProxy>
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
			// Convert.ToBoolean returns false for a null value, so an untouched field yields "0"
			// and a set field yields "1".
			if(Convert.ToBoolean(Form.id0.Value))Form.intvalue.Value="1";
            else Form.intvalue.Value="0";
			Form.DoOk();
		}
		
		/// <summary>
		/// 声明“按单品展开”访问对象。
		/// </summary>
		/// <param name="form">窗口</param>
		public ShowLineConditionAction(ShowLineConditionForm form):base(form){}
		public ShowLineConditionAction(){}

		protected override ShowLineConditionForm CreateForm()
		{
			return (ShowLineConditionForm)GamlReader.LoadForm<ShowLineConditionForm>("Common/ShowLineCondition.gaml");
		}
	}
}
