/*
 * Menu entry that builds a VipCzMoneyStatisticInputAction page through the object factory and
 * opens it modally.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Nvip;

namespace CarpaClient.CreateMenu 
{
	public class LIMIT_NVIP_HYCZJE_QUERY : BaseMenu
	{
		public override void ExecuteCreatPage()
		{
			var paction = ObjectFactory.Create<PageAction>(typeof(VipCzMoneyStatisticInputAction));
			paction.ExecuteModal();
		}
	}
}
