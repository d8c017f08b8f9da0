using System;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.ShopExchange.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 基本信息同步 with the shop, the shop wizard's second step (EshopNavigationAction) and the
    /// LIMIT_ESHOP_SYNCBASEINFO menu: each button opens the sync page of its data, as
    /// EshopApplyAction opens its tasks (warehouses: EshopConfigStockOperatorAction with its
    /// warehouse grid; operators: EshopConfigStockOperator1Action; goods: EshopGoodsBaseInfoAction
    /// in its base-info mode), and the freight rules are downloaded through the page's own
    /// FreightDownload. In the wizard the previous and next buttons move to its steps 0 and 2.
    /// </summary>
    public class EshopBaseInfoSyncAction : PageAction<EshopBaseInfoSyncForm, EshopBaseInfoSyncServiceProxy>
    {
        public EshopBaseInfoSyncAction(EshopBaseInfoSyncForm form)
            : base(form)
        {
        }

        public EshopBaseInfoSyncAction()
        {
        }

        protected override EshopBaseInfoSyncForm CreateForm()
        {
            return GamlReader.LoadForm<EshopBaseInfoSyncForm>("ShopExchange/EshopBaseInfoSync.gaml");
        }

        private bool IsNavigation
        {
            get { return PageParams.ContainsKey("isnavigation") && PageParams.GetValue<bool>("isnavigation"); }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The step buttons show only inside the wizard, as on the wizard's other pages.
            Form.btnPre.IsVisible = IsNavigation;
            Form.btnNext.IsVisible = IsNavigation;
        }

        internal void UpdateStock(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(EshopConfigStockOperatorAction)).ExecuteModal();
        }

        internal void UpdateOperator(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(EshopConfigStockOperator1Action)).ExecuteModal();
        }

        internal void UpdateGoods(object sender, EventArgs e)
        {
            EshopGoodsBaseInfoAction action = ObjectFactory.Create<EshopGoodsBaseInfoAction>(typeof(EshopGoodsBaseInfoAction));
            action.FormTag = 1;
            action.ExecuteModal();
        }

        /// <summary>
        /// 配送运费规则下载: the server's answer message is shown.
        /// </summary>
        internal void DownloadFreight(object sender, EventArgs e)
        {
            Service.FreightDownload(delegate(IHashObject result)
            {
                string msg = result == null ? string.Empty : result.GetValue<string>("msg", string.Empty);
                if (!string.IsNullOrEmpty(msg)) MessageBox.Show(msg);
            });
        }

        private void GoToStep(int step)
        {
            EshopNavigationAction navigation = Form.ParentForm == null ? null : Form.ParentForm.Action as EshopNavigationAction;
            if (navigation != null)
            {
                navigation.NextStep(step);
            }
        }

        internal void doPre(object sender, EventArgs e)
        {
            GoToStep(0);
        }

        internal void doNext(object sender, EventArgs e)
        {
            GoToStep(2);
        }
    }
}
