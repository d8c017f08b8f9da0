/*
 * A filter page that keeps the base initialization unchanged, builds its form from the
 * Nvip/VipCardSignFilterRange.gaml layout, and can also be built around a form that already
 * exists.
 */
namespace CarpaClient.Nvip
{
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using CarpaServer.Nvip.Proxy;
	public class VipCardSignFilterRangeAction : PageAction<VipCardSignFilterRangeForm, VipCardSignFilterRangeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
				
		}

		public VipCardSignFilterRangeAction(VipCardSignFilterRangeForm form) : base(form) {
		}

		public VipCardSignFilterRangeAction() : base() {
		}

		#region IPageAction 成员

		protected override VipCardSignFilterRangeForm CreateForm() {
			VipCardSignFilterRangeForm form = GamlReader.LoadForm<VipCardSignFilterRangeForm>("Nvip/VipCardSignFilterRange.gaml");
			return form;
		}

		#endregion
	}
}
