/*
 * A filter page whose form comes from the Nvip/VipConsumeFilter.gaml layout; Initialize adds
 * nothing to the base setup, and one constructor accepts an existing form.
 */
namespace CarpaClient.Nvip
{
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using CarpaServer.Nvip.Proxy;
	public class VipConsumeFilterAction : PageAction<VipConsumeFilterForm, VipConsumeFilterServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
				
		}

		public VipConsumeFilterAction(VipConsumeFilterForm form) : base(form) {
		}

		public VipConsumeFilterAction() : base() {
		}

		#region IPageAction 成员

		protected override VipConsumeFilterForm CreateForm() {
			VipConsumeFilterForm form = GamlReader.LoadForm<VipConsumeFilterForm>("Nvip/VipConsumeFilter.gaml");
			return form;
		}

		#endregion
	}
}
