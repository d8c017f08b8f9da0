/*
 * Backs a small dialog that picks a sort order. On confirm it stores the selected index of the
 * orderBy control in the page parameters under "desc", then closes the form so the caller can read
 * the choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Common {
    public class LoginRateOrderAction : PageAction<LoginRateOrderForm, CarpaServer.Common.Proxy.LoginRateOrderServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        public void doConfirm(object sender, System.EventArgs e) {
            // The stored value is the zero-based selected index, not the item's text.
            this.PageParams["desc"] = Form.orderBy.SelectedIndex;
            Form.DoOk();
        }

        public LoginRateOrderAction(LoginRateOrderForm form) : base(form){
        }

        public LoginRateOrderAction()
        {
        }

        protected override LoginRateOrderForm CreateForm() {
            return GamlReader.LoadForm<LoginRateOrderForm>("Common/LoginRateOrder.gaml");
        }
    }
}
