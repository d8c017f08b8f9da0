// written after PriceQueryBillAction: the action that PriceResponseBillForm wires and that stands in no file
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 报价回复单 (page ~/Vch/PriceResponseBill.gaml)
    /// </summary>
    public class PriceResponseBillAction : GoodsBillAction<PriceResponseBillForm, PriceResponseBillServiceProxy>
    {
        public PriceResponseBillAction(PriceResponseBillForm form)
            : base(form)
        {
        }

        public PriceResponseBillAction()
        {
        }

        protected override PriceResponseBillForm CreateForm()
        {
            return GamlReader.LoadForm<PriceResponseBillForm>("Vch/PriceResponseBill.gaml");
        }

        /// <summary>页面加载后通知服务 (SaleOrderBillAction's doLoaded).</summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(delegate { });
        }

        /// <summary>页面加载前: the unit selectors as the user config says (Form_Loading).</summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            Form_Loading(sender, e);
        }

        /// <summary>表格绑定后: the custom fields show the bill's values (BuyBillAction's doGridDataBind).</summary>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            if (CustomUtil == null) CustomControls();
            if (CustomUtil != null) CustomUtil.LoadDisplayFields((IHashObject)Form.DataSource);
        }

        /// <summary>
        /// 计算预期利润 (sumexpectedinterest): the branch's cost prices of the rows' products
        /// (GetCostPriceAll, in the order of the ids sent) give each row's expected interest, the
        /// row total less cost price times quantity.
        /// </summary>
        public void DoSumInterest(object sender, EventArgs e)
        {
            IList rows = Form.Grid.SaveData();
            var goods = new List<IHashObject>();
            foreach (IHashObject row in rows)
                if (!string.IsNullOrEmpty(row.GetValue<string>("typeid", ""))) goods.Add(row);
            UIUtils.CheckError(goods.Count == 0, "没有选择商品！");
            string ptypeids = string.Join(",", goods.ConvertAll(row => row.GetValue<string>("typeid")).ToArray());
            Service.GetCostPriceAll(ptypeids, Convert.ToString(Form.Subsite.Value), costs =>
            {
                for (int i = 0; i < goods.Count && i < costs.Count; i++)
                {
                    decimal costprice = ((IHashObject)costs[i]).GetValue<decimal>("costprice", 0);
                    goods[i]["expectedinterest"] = goods[i].GetValue<decimal>("total", 0) - costprice * goods[i].GetValue<decimal>("qty", 0);
                }
                Form.Grid.DataSource = rows;
            });
        }

        /// <summary>载入报价单 (SaleOrderBillAction's doLoadOrder).</summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            LoadOwnBill(Service.LoadOrderBill);
        }
    }
}
