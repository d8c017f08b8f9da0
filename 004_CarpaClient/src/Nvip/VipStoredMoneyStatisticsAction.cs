/*
 * Page action for the stored-money statistics page. It loads its form from the Nvip GAML file and
 * adds nothing beyond the base page action, because Initialize only calls the base.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;

namespace CarpaClient.Nvip
{
	public class VipStoredMoneyStatisticsAction : PageAction<VipStoredMoneyStatisticsForm, VipStoredMoneyStatisticsServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		public VipStoredMoneyStatisticsAction(VipStoredMoneyStatisticsForm form) : base(form) { }
		public VipStoredMoneyStatisticsAction() { }
		protected override VipStoredMoneyStatisticsForm CreateForm()
		{
			return GamlReader.LoadForm<VipStoredMoneyStatisticsForm>("Nvip/VipStoredMoneyStatistics.gaml");
		}
	}
}
