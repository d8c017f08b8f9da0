/*
 * Menu entry that creates the API application bill action through the object factory and shows it
 * as a modal page without parameters.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{

	/// <summary>
	/// API申请基础资料录入权限
	/// </summary>
	public class LIMIT_API_BASE:BaseMenu
	{
		
		
		/// <summary>
		/// 执行菜单对应的打开程序
		/// </summary>
		public override void ExecuteCreatPage()
		{
			PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.APIBill.API_ApplicationBillAction),new object[0]);
			action.ExecuteModal();
		}
		
	}
}
