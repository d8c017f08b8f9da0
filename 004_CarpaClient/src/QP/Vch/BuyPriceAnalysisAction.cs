/*
 * Shows purchase price history for one product. A grid lists the bills, and four text fields show
 * the recommended buy and sale price and the highest and lowest price. showhRecbuyprice masks
 * these fields and the discount-price column according to hidden permission fields on the form. It
 * runs after initialisation and again after each price fetch. Rows can open their source bill or a
 * price trend chart.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 采购价格分析 进价
    /// </summary>
	public class BuyPriceAnalysisAction : PageAction<BuyPriceAnalysisForm, CarpaServer.QP.Vch.Proxy.BuyPriceAnalysisServiceProxy>
    {
        public BuyPriceAnalysisAction(BuyPriceAnalysisForm form) : base(form)
        {
        }

        public BuyPriceAnalysisAction()
        {
        }

        protected override BuyPriceAnalysisForm CreateForm()
        {
            return GamlReader.LoadForm<BuyPriceAnalysisForm>("QP/Vch/BuyPriceAnalysis.gaml");
        }

		public override void			Initialize()
		{
			base.Initialize();
            // The store column is visible only when SysData.IfSType is on. Discount prices are
            // masked without the base-unit-price permission.
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            Form.grid.Columns["discountprice"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE ? "" : "****";
            showhRecbuyprice();
		}

        //查詢
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject QueryParams = Form.SaveData();
            // The query stops with this message when no product is selected. The same check guards
            // the trend chart.
            UIUtils.CheckError(QueryParams.GetValue<string>("ptypeid", "") == "", "商品不能为空！");
            // isap is taken from the page parameters, not from the form, so it stays fixed for the
            // life of the page.
            QueryParams["isap"] = this.PageParams.GetValue<int>("isap");
            Form.grid.Pager.Refresh(QueryParams);
            
                // The grid refresh and the price summary are two separate calls. The four prices
                // are rounded to four decimals, and the masks are applied again after the text is
                // written.
                Service.GetrecPrice(QueryParams, delegate(IHashObject reurndate)
                    {
                        //价格四舍五入保留 4位
                        Form.recbuyprice.Text = AppUtils.FormatNumberZero(reurndate["recbuyprice"], 4);
                        Form.recsaleprice.Text = AppUtils.FormatNumberZero(reurndate["recsaleprice"], 4);
                        Form.maxprice.Text = AppUtils.FormatNumberZero(reurndate["maxprice"], 4);
                        Form.minprice.Text = AppUtils.FormatNumberZero(reurndate["minprice"], 4);
                        showhRecbuyprice();
                       
                    });
           
            
            

        }
        //判断权限操作
        public void showhRecbuyprice()
        {
            string hrecbuyprice =Form.hrecbuyprice.Value.ToString();
            string hcostprice = Form.hcostprice.Value.ToString();
            string goodsbaseunitprice = Form.goodsbaseunitprice.Value.ToString();

            Column columnprice = Form.grid.Columns["discountprice"];
            // Each hidden field set to "0" turns a mask on. This method only adds masks and never
            // removes them.
            if (hrecbuyprice == "0")
            {
                Form.recbuyprice.ReplaceText = "*****";
                Form.maxprice.ReplaceText = "*****";
                Form.minprice.ReplaceText = "*****";
            }
            // The discount-price column is masked when either hcostprice or goodsbaseunitprice is
            // "0".
            if (hcostprice == "0")//单据列表表格
            {
                columnprice.ReplaceText = "****";
            }
            if (goodsbaseunitprice == "0")//商品资料进价
            {
                columnprice.ReplaceText = "****";
            }

        }
        //单据关联波动
        public void doShowbill(object sender, EventArgs e)
        {
            IHashObject billType = Form.grid.SelectedRowData;
            //判断当选中行的billType不为空白时才执行，解决翻页时导致的重复相应showbill
            if (billType == null) { return; }
            // Rows with no selection or with billtype 0 do not open a bill.
            if (billType.GetValue<int>("billtype") == 0) { return; }

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);

        }

        //价格波动
        public void dotrend(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // The trend chart receives the current grid query with optype set to "单价".
            queryParams["optype"] = "单价";
            UIUtils.CheckError(queryParams.GetValue<string>("ptypeid", "") == "", "商品不能为空！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(TrendAnalysisChartAction));
            queryParams.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        //双击事件行不触发doLoaded方法，特解决此问题，手写方法。
        public void doFormLoaded(object sender, EventArgs e)
        {
      
            // When no store id was passed in, the store picker is cleared in both Value and Text.
            if (string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
            {
                Form.stypeFullName.Value = "";
                Form.stypeFullName.Text = "";
            }

        }
    }
}
