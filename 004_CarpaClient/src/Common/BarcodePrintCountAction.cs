/*
 * Loads the barcode print count form from its layout file and closes it as confirmed when the
 * confirm handler runs. The action does not read or check any of the form's values.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common {
    public class BarcodePrintCountAction : PageAction<BarcodePrintCountForm, BarcodePrintCountServiceProxy> {

        public override void Initialize() {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e) {
            Form.DoOk();
        }

        #region 构造函数
        public BarcodePrintCountAction(BarcodePrintCountForm form) : base(form) { }
        public BarcodePrintCountAction() : base() { }
        #endregion

        protected override BarcodePrintCountForm CreateForm() {
            return GamlReader.LoadForm<BarcodePrintCountForm>("Common/BarcodePrintCount.gaml");
        }
    }
}
