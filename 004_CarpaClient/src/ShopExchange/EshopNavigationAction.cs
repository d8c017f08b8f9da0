/*
 * Hosts a tabbed step sequence for online-shop setup. On load, each of five step containers loads
 * its own gaml page with the same data object, which has isnavigation set to true, and NextStep
 * switches the visible tab.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.ShopExchange.Proxy;

namespace CarpaClient.ShopExchange {
    public class EshopNavigationAction : PageAction<EshopNavigationForm, EshopNavigationServiceProxy> {
        /// <summary>
        /// This is the zero-based index of the current step; it is set only by NextStep and kept
        /// equal to the selected tab.
        /// </summary>
        private int curstep = 0;

        public EshopNavigationAction(EshopNavigationForm form)
            : base(form) {
        }

        public EshopNavigationAction() {
        }

        protected override EshopNavigationForm CreateForm() {
            return GamlReader.LoadForm<EshopNavigationForm>("ShopExchange/EshopNavigation.gaml");
        }

        public override void Initialize() {
            base.Initialize();

        }

        //处理下一步
        public void NextStep(int nextstep) {
            curstep = nextstep;
            Form.tabStep.SelectedTabIndex = curstep;
        }

        internal void doLoaded(object sender, EventArgs e) {
            HashObject data = new HashObject();
            data["isnavigation"] = true;

            // All five pages receive the same data instance, so a change one page makes to it is
            // visible to the others.
            Form.step1.Refresh("ShopExchange/EshopRegisterBind.gaml", data);
            Form.step2.Refresh("ShopExchange/EshopBaseInfoSync.gaml", data);
            Form.step3.Refresh("ShopExchange/EshopLoginToWeb.gaml", data);
            Form.step4.Refresh("ShopExchange/EshopOrderBillDownloadDetail.gaml", data);
            Form.step5.Refresh("ShopExchange/EshopGoodsStockUpdate.gaml", data);
        }

    }
}
