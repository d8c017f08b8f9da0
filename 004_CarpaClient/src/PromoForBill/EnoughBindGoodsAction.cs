/*
 * Drives a bind-goods promotion dialog whose form is loaded from a GAML layout. On initialization,
 * an empty grid triggers an alert and disables the confirm button. Confirming, or pressing Enter
 * on a row, reads the saved grid rows and fetches each bound product from the service. Amount and
 * quantity are scaled by the row's multiple, and the product list plus a summary message go into
 * SelectedRowData before the form closes with OK.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.PromoForBill.Proxy;

using Carpa.Silverlight.Framework;
using CarpaClient.Utils;

namespace CarpaClient.PromoForBill
{
    public class EnoughBindGoodsAction : PageAction<EnoughBindGoodsForm, EnoughBindGoodsServiceProxy>
    {
        #region 构造函数
        public EnoughBindGoodsAction(EnoughBindGoodsForm form)
            : base(form)
        {
        }
        public EnoughBindGoodsAction()
        {
            
        }
        #endregion

        #region 属性
        public Carpa.Collections.IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }
        /// <summary>
        /// Starts as an empty object, so SelectedRowData is non-null even if confirm never runs.
        /// </summary>
        private IHashObject selectedRowData = new HashObject();
        #endregion

        protected override EnoughBindGoodsForm CreateForm()
        {
            return GamlReader.LoadForm<EnoughBindGoodsForm>("PromoForBill/EnoughBindGoods.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // An empty result here means no promotion row applies to the current bill.
            var SelectedInfos = Form.grid.SaveData();
            if (SelectedInfos.Count == 0)
            {
                UIUtils.CheckAlert(true, "当前单据不满足促销条件！");
                Form.btnConfirm.IsEnabled = false;
            }
        }

        #region 页面事件

        internal void doConfirm(object sender, EventArgs e)
        {
            var SelectedInfos = Form.grid.SaveData();
            UIUtils.CheckError(SelectedInfos.Count == 0, "请选择需要执行的促销！");
            var ptypeList = new HashObjectList();
            decimal totaltemp = 0;
            foreach (IHashObject info in SelectedInfos)
            {
                var bindptypeid = info.GetValue<string>("bindptypeid");
                // Amount and quantity are scaled by this multiple, e.g. othertotal 12.50 × 3 =
                // 37.50 and qty 2 × 3 = 6.
                var multiple = info.GetValue<int>("multiple");    //倍数
                var ntotal = NumberUtils.Round(info.GetValue<decimal>("othertotal") * multiple, 2);
                var qty = NumberUtils.Round(info.GetValue<decimal>("qty") * multiple, 4);

                var promoptypeInfo = Service.GetSelBindGoodsInfo(bindptypeid);
                // Each bound product is added as a gift line with a discount factor of 1.
                promoptypeInfo["discount"] = 1;
                promoptypeInfo["ntotal"] = ntotal;
                promoptypeInfo["qty"] = qty;
                promoptypeInfo["isgift"] = 1;
                promoptypeInfo["base"] = this.Form.FullName.Text + "捆绑销售";
                // Retail pages clear saledefaultrate; other pages copy it from the grid row.
                if (PageParams.GetValue<string>("isretail") != "1")
                    promoptypeInfo["saledefaultrate"] = info.GetValue<string>("saledefaultrate");
                else
                    promoptypeInfo["saledefaultrate"] = null;
                ptypeList.Add(promoptypeInfo);
                totaltemp += ntotal;
            }
            var info1 = new HashObject();
            info1["ptypelist"] = ptypeList;
            // Replaces the whole object, so keys set by an earlier confirm are dropped.
            selectedRowData = info1;
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，添{1}元,捆绑销售商品", Form.FullName.Text, totaltemp.ToString("0.00"));
            Form.DoOk();
        }

        internal void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The Enter key reuses the confirm path, and its CancelEventArgs is passed along as
            // plain EventArgs.
            doConfirm(sender, e);
        }
        #endregion
    }
}
