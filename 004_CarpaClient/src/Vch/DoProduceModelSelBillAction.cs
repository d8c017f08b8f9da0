/*
 * Ties the produce-model bill selection form to its service proxy; it only loads the layout from
 * Vch/DoProduceModelSelBill.gaml and adds no handlers beyond the PageAction base.
 */
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch {
    public class DoProduceModelSelBillAction : PageAction<DoProduceModelSelBillForm,DoProduceModelSelBillServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        public DoProduceModelSelBillAction(DoProduceModelSelBillForm form)
			: base(form) {
		}

        public DoProduceModelSelBillAction() {
        }

        protected override DoProduceModelSelBillForm CreateForm() {
			return GamlReader.LoadForm<DoProduceModelSelBillForm>("Vch/DoProduceModelSelBill.gaml");
		}
    }

}
