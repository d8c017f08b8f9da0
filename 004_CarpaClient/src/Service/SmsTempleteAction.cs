/*
 * Loads SmsTempleteForm from its GAML layout and adds nothing beyond the base initialization; it
 * defines no handlers of its own.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Selector;
using Carpa.Collections;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service {
	public class SmsTempleteAction : PageAction<SmsTempleteForm, SmsTempleteServiceProxy> {
		public SmsTempleteAction(SmsTempleteForm form)
			: base(form) {
		}

		public SmsTempleteAction() { }
		protected override SmsTempleteForm CreateForm() {
			return GamlReader.LoadForm<SmsTempleteForm>("Service/SmsTemplete.gaml");
		}

		public override void Initialize() {
			base.Initialize();

		}
	}
}
