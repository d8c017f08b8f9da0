/*
 * Menu entry that creates the express company list action through the object factory and passes
 * it, with the menu's form, to a helper that opens it as an MDI page.
 */
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 快递公司管理权限
	/// </summary>
	public class LIMIT_EXPRESS_MANAGE:BaseMenu
	{
		
		
		/// <summary>
		/// 执行菜单对应的打开程序
		/// </summary>
		public override void ExecuteCreatPage()
		{
			ActionFormEvent actionEvent = new ActionFormEvent();
			actionEvent.doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Expressage.ExpressCompanyListAction),new object[0])
			         , _Form);
		}
		
	}
}
