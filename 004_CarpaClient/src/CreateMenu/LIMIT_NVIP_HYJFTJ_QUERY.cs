/*
 * Menu entry that builds a VipJfglInputAction page through the object factory and opens it as a
 * modal dialog.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Nvip;


namespace CarpaClient.CreateMenu 
{
	public class LIMIT_NVIP_HYJFTJ_QUERY:BaseMenu 
	{
		public override void ExecuteCreatPage()
		{
			var paction = ObjectFactory.Create<PageAction>(typeof(VipJfglInputAction));
			paction.ExecuteModal();
		}
	}
}
