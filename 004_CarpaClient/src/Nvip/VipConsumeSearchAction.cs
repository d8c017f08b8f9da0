namespace CarpaClient.Nvip
{
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Nvip.Proxy;

	/// <summary>
	/// The member spending search dialog: the list page opens it modal and reads its conditions
	/// (type, status, spend and points bounds, staff, hidejf) from the form when it closes with OK.
	/// </summary>
	public class VipConsumeSearchAction : PageAction<VipConsumeSearchForm, VipConsumeSearchServiceProxy>
	{
		public VipConsumeSearchAction(VipConsumeSearchForm form) : base(form) {
		}

		public VipConsumeSearchAction() : base() {
		}

		protected override VipConsumeSearchForm CreateForm() {
			return GamlReader.LoadForm<VipConsumeSearchForm>("Nvip/VipConsumeSearch.gaml");
		}
	}
}
