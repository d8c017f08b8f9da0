using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PromoForBill.Proxy;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 临期商品打折促销的显示窗口：确定后把促销规则（窗体数据与页面参数）交回 GoodsNearOutDateDiscountPager。
    /// </summary>
    public class GoodsNearOutDateDiscountShowAction : PageAction<GoodsNearOutDateDiscountShowForm, GoodsNearOutDateDiscountShowServiceProxy>, IPromoReturn<IHashObject>
    {
        private IHashObject selectedRowData = new HashObject();

        public IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        public GoodsNearOutDateDiscountShowAction(GoodsNearOutDateDiscountShowForm form) : base(form) { }

        public GoodsNearOutDateDiscountShowAction() : base() { }

        protected override GoodsNearOutDateDiscountShowForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsNearOutDateDiscountShowForm>("PromoForBill/GoodsNearOutDateDiscountShow.gaml");
        }

        public void doOk(object sender, EventArgs e)
        {
            if (Form.grid.SaveData().Count < 1) return;
            selectedRowData = Form.SaveData();
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，商品打折", Form.FullName.Text);
            PageParams.CopyTo(selectedRowData);
            Form.DoOk();
        }

        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            doOk(null, null);
        }
    }
}
