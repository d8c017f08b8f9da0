/*
 * Binds the commission selector report line to its GAML layout and server proxy. CreateForm loads
 * the form from its layout path, and Initialize adds nothing beyond the base setup.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ReportSelectorBase.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.ReportSelectorBase
{
	public class RsCommissionSelectorAction : RSLineBase<RsCommissionSelectorForm, RsCommissionSelectorServiceProxy>
	{
		public RsCommissionSelectorAction(RsCommissionSelectorForm form)
			: base(form)
		{
		}

		public RsCommissionSelectorAction()
		{
		}

		protected override RsCommissionSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<RsCommissionSelectorForm>("ReportSelectorBase/RsCommissionSelector.gaml");
		}

		 public override void Initialize ()
		{
			base.Initialize();
			
		}
	}
}
