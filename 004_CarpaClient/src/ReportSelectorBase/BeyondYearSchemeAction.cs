/*
 * Hosts the BeyondYearScheme page on RSLineBase and loads its form from a GAML layout. Initialize
 * adds nothing to the base class, so all behaviour comes from RSLineBase and the proxy type given
 * to it.
 */
using CarpaServer.ReportSelectorBase.Proxy;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using SelneFen.ReportSelectorBase;

namespace CarpaClient.ReportSelectorBase
{
	public class BeyondYearSchemeAction : RSLineBase<BeyondYearSchemeForm , BeyondYearSchemeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		public BeyondYearSchemeAction(BeyondYearSchemeForm form)
			: base(form)
		{
		}

		public BeyondYearSchemeAction()
		{
		}

		protected override BeyondYearSchemeForm CreateForm()
		{
			return GamlReader.LoadForm<BeyondYearSchemeForm>("ReportSelectorBase/BeyondYearScheme.gaml");
		}
		 
	}
}
