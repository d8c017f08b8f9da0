/*
 * Menu entry that opens VipConsumptionStatisticsInputAction modally; the report's doInput handler
 * later reopens this same input page for new criteria.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Nvip;

namespace CarpaClient.CreateMenu
{
	public class LIMIT_NVIP_HYXFJE_QUERY : BaseMenu
	{

		public override void ExecuteCreatPage()
		{
			var paction = ObjectFactory.Create<PageAction>(typeof(VipConsumptionStatisticsInputAction));
			paction.ExecuteModal();
		}
	}
}
