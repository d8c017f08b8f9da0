/*
 * Backs the brokerage input dialog. DoClick completes the form with DoOk, so whoever opened it
 * receives its Ok step.
 */
namespace CarpaClient.QP.Vch {
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.QP.Vch.Proxy;


	public class brokerageInputAction : PageAction<brokerageInputForm, brokerageInputServiceProxy> {
		#region IAction 成员
		
		public override void Initialize() {
			base.Initialize();
		}
		
		public void DoClick(Object sender, EventArgs e) {
			this.Form.DoOk();
		}

		#endregion

		public brokerageInputAction(brokerageInputForm form): base(form) { }
		public brokerageInputAction() { }
		
		protected override brokerageInputForm CreateForm() {
			return GamlReader.LoadForm<brokerageInputForm>("QP/Vch/brokerageInput.gaml");
		}
	}
}
