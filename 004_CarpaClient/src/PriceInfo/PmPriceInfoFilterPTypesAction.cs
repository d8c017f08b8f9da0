/*
 * Filter-range dialog that a price adjustment plan shows before filtering products; apart from
 * loading its layout, it only confirms through DoOk.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;

namespace CarpaClient.PriceInfo {
	/// <summary>
	/// 调价方案筛选商品以前的筛选范围对话框
	/// </summary>
	public class PmPriceInfoFilterPTypesAction : PageAction<PmPriceInfoFilterPTypesForm, PmPriceInfoFilterPTypesServiceProxy> {

		public PmPriceInfoFilterPTypesAction(PmPriceInfoFilterPTypesForm form) : base(form) {
		}

		public PmPriceInfoFilterPTypesAction() {
		}

		protected override PmPriceInfoFilterPTypesForm CreateForm() {
			return GamlReader.LoadForm<PmPriceInfoFilterPTypesForm>("PriceInfo/PmPriceInfoFilterPTypes.gaml");
		}

		#region Override Methods
		public override void Initialize() {
			base.Initialize();
		}
		#endregion

		/// <summary>
		/// 点击确定按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doConfirm(object sender, System.EventArgs e) {
			// Confirming does no checks of its own; the form goes straight to DoOk.
			this.Form.DoOk();
		}

	}
}
