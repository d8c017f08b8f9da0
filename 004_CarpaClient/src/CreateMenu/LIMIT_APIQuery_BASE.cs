/*
 * Menu entry that builds the API application query input action through the object factory and
 * hands it, together with the menu's form, to a form-event helper that runs it modally.
 */
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// API申请查询
	/// </summary>
	public class LIMIT_APIQuery_BASE:BaseMenu
	{
		
		
		/// <summary>
		/// 执行菜单对应的打开程序
		/// </summary>
		public override void ExecuteCreatPage()
		{
			ActionFormEvent actionEvent = new ActionFormEvent();
			actionEvent.doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.APIBill.API_ApplicationQueryInputAction),new object[0])
			           , _Form);
		}
		
	}
}
