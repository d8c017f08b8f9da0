/*
 * Sorting dialog for the stock distribution report. It hides the options the user may not see,
 * pre-selects a default, and on confirm writes a sort expression such as " A.nqty desc" into
 * PageParams["sort"] before closing with OK. checkLimt runs before sort so that the default lands
 * on a visible option. A non-empty "durl" param hides the cost options and makes the quantity
 * option sort by the physical-stock total instead of the book-stock total.
 */
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Common;
using Galbenia.Windows;

namespace CarpaClient.Stock
{
    public class StockDistributingSortingAction : PageAction<StockDistributingSortingForm,StockDistributingSortingServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            checkLimt();
            sort();
            if(!string.IsNullOrEmpty(PageParams.GetValue<string>("durl","")))
            {
                this.Form.costprice.IsVisible = false;
                this.Form.costtotal.IsVisible = false;
            }
        }
        #endregion

        #region 事件处理

        #region doConfirm 确定
        internal void doConfirm(object sender, EventArgs e)
        {
            string fieldName = string.Empty;
            // The checks run in order, and a later checked option overwrites an earlier one. For
            // example, qty checked, no "durl" and orderType unchecked give " A.总计账面库存 desc". If
            // nothing is checked, the value is empty or just " desc".
            if (Form.qty.IsChecked) fieldName = string.IsNullOrEmpty(PageParams.GetValue<string>("durl", "")) ? " A.总计账面库存" : " A.总计实物库存";
            if (Form.nqty.IsChecked) fieldName = " A.nqty";
            if (Form.costprice.IsChecked) fieldName = " A.总计成本均价";
            if (Form.costtotal.IsChecked) fieldName = " A.总计成本金额";
            // An unchecked orderType means descending order; a checked one leaves the default
            // order with no suffix.
            if (!Form.orderType.IsChecked) fieldName += " desc";
            PageParams["sort"] = fieldName;
            Form.DoOk();
        }
        #endregion

        #endregion

        #region 辅助方法

        #region checkLimt()　检查权限
        void checkLimt()
        {
            // Each visibility flag is read from ServerContext and converted with
            // Convert.ToBoolean.
            bool priceVisible = Convert.ToBoolean(ServerContext["priceVisible"]);
            bool totalVisible = Convert.ToBoolean(ServerContext["totalVisible"]);
            bool qtyVisible = Convert.ToBoolean(ServerContext["qtyVisible"]);
            bool unit = UserConfig.DoubleUnit; //双计量
            bool nqtyVisible = Convert.ToBoolean(ServerContext["nqtyVisible"]);
            // The nqty option needs double units enabled as well as nqtyVisible. Each cost option
            // needs the cost-price right as well as its own flag.
            if (!unit) Form.nqty.IsVisible = false;
            if (!Limit.LIMIT_CHECKCOSTPRICE || !priceVisible) Form.costprice.IsVisible = false;
            if (!Limit.LIMIT_CHECKCOSTPRICE || !totalVisible) Form.costtotal.IsVisible = false;
            if (!nqtyVisible) Form.nqty.IsVisible = false;
            if (!qtyVisible) Form.qty.IsVisible = false;
        }
        #endregion

        #region  sort()　默认排序
        void sort()
        {
            // The first visible option is checked, in the order qty, nqty, costprice, costtotal.
            // If none is visible, nothing is checked.
            if (Form.qty.IsVisible)
                Form.qty.IsChecked = true;
            if (!Form.qty.IsVisible && Form.nqty.IsVisible)
                Form.nqty.IsChecked = true;
            if (!Form.qty.IsVisible && !Form.nqty.IsVisible && Form.costprice.IsVisible)
                Form.costprice.IsChecked = true;
            if (!Form.qty.IsVisible && !Form.nqty.IsVisible && !Form.costprice.IsVisible && Form.costtotal.IsVisible)
                Form.costtotal.IsChecked = true;
        }
        #endregion

        #endregion

        public StockDistributingSortingAction(StockDistributingSortingForm form)
            : base(form)
        {
        }

        public StockDistributingSortingAction()
        {
        }

        protected override StockDistributingSortingForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributingSortingForm>("Stock/StockDistributingSorting.gaml");
        }

    }
}
