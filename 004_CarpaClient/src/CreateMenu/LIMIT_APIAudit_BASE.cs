/*
 * Menu entry that creates the API input action through the object factory, sets its durl page
 * parameter to ApiAudit, and shows it modally.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{

	/// <summary>
	/// API申请录入权限
	/// </summary>
	public class LIMIT_APIAudit_BASE:BaseMenu
	{
		
		
		/// <summary>
		/// 执行菜单对应的打开程序
		/// </summary>
		public override void ExecuteCreatPage()
		{
			PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.APIBill.APIInputAction),new object[0]);
			action.PageParams["durl"] = "ApiAudit";
			action.ExecuteModal();
		}
		
	}
}
