/*
 * Builds a batch price-adjustment bill from product rows. Initialize collects the price columns
 * the user is permitted to see as a comma-separated "field=label" string, keeps it in NowPriceList
 * and feeds it to the form's dropdown. On OK, doOk reads the chosen field, operator, value and
 * decimal places. It copies the rows whose chosen price is non-zero, applies the arithmetic with
 * negatives clamped to zero, wraps the rows in a bill header with detail lines and checks their
 * discounts. It then opens PriceBaseDataAction with that bill; because doOk reads NowPriceList for
 * labels, Initialize must have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaClient.Base;

using CarpaServer.PriceInfo.Proxy;

namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 批量生成调价单模块逻辑处理类
    /// </summary>
    public class ProductPriceUpdateForBillAction : PageAction<ProductPriceUpdateForBillForm, ProductPriceUpdateForBillServiceProxy>
    {
        public ProductPriceUpdateForBillAction(ProductPriceUpdateForBillForm form) : base(form) { }

        public ProductPriceUpdateForBillAction() { }

        //当前进销存系统的价格体系
        private string NowPriceList = string.Empty;

        /// <summary>
        /// 创建管理模块的界面对象
        /// </summary>
        /// <returns>管理模块的界面对象</returns>
        protected override ProductPriceUpdateForBillForm CreateForm()
        {
            return GamlReader.LoadForm<ProductPriceUpdateForBillForm>("PriceInfo/ProductPriceUpdateForBill.gaml");
        }

        /// <summary>
        /// 读取用户权限下能够使用的价格
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // NowPriceList is kept as a field because GetPriceDisplayField reads it later, when
            // doOk builds its error text and the bill's name; the same string becomes the
            // dropdown's item list.
            NowPriceList = GetPrePrice();
            Form.edproperty.ListItems = NowPriceList;
        }

        #region 数据处理
        /// <summary>
        /// Adds one "field=label" entry per price permission the user holds and joins them with
        /// commas. Each label is "现" plus the show name configured in ServerContext, or fixed text.
        /// With only LIMIT_DEFAULT_BUYPRICE1 and LIMIT_CHECKRECPRICE granted, the result is
        /// "prebuyprice1=现&lt;name&gt;,recprice=现最近进价". With no permissions it returns an empty
        /// string, which leaves the dropdown with no items.
        /// </summary>
        private string GetPrePrice()
        {
            //获取数据来源的价格权限
            string sourceStr = "现";
            // The order of the Add calls sets the dropdown order: buy prices, recent buy price,
            // sale prices, retail, top and low sale, cost, then reference cost.
            List<string> allowPriceList = new List<string>();

            if (Limit.LIMIT_DEFAULT_BUYPRICE1) allowPriceList.Add("prebuyprice1" + "=" + sourceStr + ServerContext["preBuyPrice1ShowName"]);
            if (Limit.LIMIT_DEFAULT_BUYPRICE2) allowPriceList.Add("prebuyprice2" + "=" + sourceStr + ServerContext["preBuyPrice2ShowName"]);
            if (Limit.LIMIT_DEFAULT_BUYPRICE3) allowPriceList.Add("prebuyprice3" + "=" + sourceStr + ServerContext["preBuyPrice3ShowName"]);
            if (Limit.LIMIT_DEFAULT_BUYPRICE4) allowPriceList.Add("prebuyprice4" + "=" + sourceStr + ServerContext["preBuyPrice4ShowName"]);
            if (Limit.LIMIT_DEFAULT_BUYPRICE5) allowPriceList.Add("prebuyprice5" + "=" + sourceStr + ServerContext["preBuyPrice5ShowName"]);
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE) allowPriceList.Add("topbuyprice" + "=" + sourceStr + ServerContext["topBuyPriceShowName"]);
            if (Limit.LIMIT_CHECKRECPRICE) allowPriceList.Add("recprice" + "=" + sourceStr + "最近进价");

            if (Limit.LIMIT_DEFAULT_SALEPRICE1) allowPriceList.Add("presaleprice1" + "=" + sourceStr + ServerContext["preSalePrice1ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE2) allowPriceList.Add("presaleprice2" + "=" + sourceStr + ServerContext["preSalePrice2ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE3) allowPriceList.Add("presaleprice3" + "=" + sourceStr + ServerContext["preSalePrice3ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE4) allowPriceList.Add("presaleprice4" + "=" + sourceStr + ServerContext["preSalePrice4ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE5) allowPriceList.Add("presaleprice5" + "=" + sourceStr + ServerContext["preSalePrice5ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE6) allowPriceList.Add("presaleprice6" + "=" + sourceStr + ServerContext["preSalePrice6ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE7) allowPriceList.Add("presaleprice7" + "=" + sourceStr + ServerContext["preSalePrice7ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE8) allowPriceList.Add("presaleprice8" + "=" + sourceStr + ServerContext["preSalePrice8ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE9) allowPriceList.Add("presaleprice9" + "=" + sourceStr + ServerContext["preSalePrice9ShowName"]);
            if (Limit.LIMIT_DEFAULT_SALEPRICE10) allowPriceList.Add("presaleprice10" + "=" + sourceStr + ServerContext["preSalePrice10ShowName"]);

            if (Limit.LIMIT_DEFAULT_RETAILPRICE) allowPriceList.Add("retailprice" + "=" + sourceStr + ServerContext["retailPriceShowName"]);
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE) allowPriceList.Add("topsaleprice" + "=" + sourceStr + ServerContext["topSalePriceShowName"]);
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE) allowPriceList.Add("lowsaleprice" + "=" + sourceStr + ServerContext["lowSalePriceShowName"]);
            //只有从自定义价格导入商品时,才可以显示现行成本价
            if (PageParams.GetValue<string>("generatetype") == "ptype" && Limit.LIMIT_CHECKCOSTPRICE)
                allowPriceList.Add("cost=" + sourceStr + "成本价");
            if (Limit.LIMIT_REFERENCE_COSTPRICE) allowPriceList.Add("referprice" + "=" + sourceStr + "参考成本价");
            // The part before '=' is the row field name that doOk receives back as "pricetype" and
            // uses as the key into each source row; the part after it is what the user sees.
            return string.Join(",", allowPriceList.ToArray());
        }

        /// <summary>
        /// 生成数据
        /// </summary>
        public void doOk(Object sender,EventArgs e)
        {
            // SaveData turns the form inputs into a hash; the keys read below are pricetype, flag,
            // values and float.
            IHashObject hashData = Form.SaveData();

            string srcPriceFiled = hashData.GetValue<string>("pricetype", string.Empty);  //需要生成的数据
            string operatorStr = hashData.GetValue<string>("flag", string.Empty); //处理标识符号
            decimal? value = hashData.GetValue<decimal?>("values"); //需要处理价格的数值
            //生成的数据能够生成的小数点 
            int roundDecimals = hashData.GetValue<int>("float");
            
            // These checks guard the arithmetic in OperateData: a missing price field or value, or
            // division by zero, is reported to the user before any rows are touched.
            UIUtils.CheckError(string.IsNullOrEmpty(srcPriceFiled), "没有任何价格权限不允许生成！");
            UIUtils.CheckError(value == null, "请输入数据!");
            // Only "/" rejects zero; "*" with 0 is accepted and turns every copied price into 0.
            UIUtils.CheckError((operatorStr == "/" && value == 0), "不能被零除!");

            // GetData keeps only rows whose chosen price is non-zero, so an empty result means the
            // source had no rows or every row held 0 in that field, which is what the message
            // reports.
            IHashObjectList data = GetData(srcPriceFiled);
            UIUtils.CheckError(data == null || data.Count == 0
                               , string.Format("【{0}】全部为0，不能生成价格表", GetPriceDisplayField(srcPriceFiled)));

            // OperateData rewrites the chosen price field inside the copied rows in place, and
            // GenerateSourceData then reads the new values from them.
            OperateData(data, srcPriceFiled, operatorStr, value, roundDecimals);
            //生成单据
            IHashObject srcData = GenerateSourceData(data, srcPriceFiled);

            // GenerateSourceData gives every detail a discount of 1, which lies inside the
            // 0-9.9999 range this check enforces.
            ValidateDiscount(srcData.GetValue<IList>("details"));

            var action = ObjectFactory.Create<PriceBaseDataAction>(typeof(PriceBaseDataAction));
            // The details are captured before being removed from srcData. The new page therefore
            // gets only the header through PageParams["source"], and it gets the rows through its
            // grid.
            var temp = srcData.GetValue<IList>("details");
            // The grid can only be bound once the new form exists, so the handler is attached
            // before ExecuteMDI shows the page.
            action.Form.Loaded += (sender1, e1) =>
           {
               action.Form.grid.DataSource = temp;
           };
            srcData.Remove("details");
            action.PageParams["source"] = srcData;
            action.ExecuteMDI();
            Form.DoOk();
        }

        /// <summary>
        /// Walks the detail rows and reports each row by its 1-based position. A row with an empty
        /// discount is skipped, and text that fails to parse stays 0, which passes. A discount of
        /// "12.5" on the second row stops with a message naming row 【2】 and 12.5.
        /// </summary>
        private void ValidateDiscount(IList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                string strDiscount = item.GetValue<string>("discount", "");
                if (string.IsNullOrEmpty(strDiscount))
                {
                    continue;
                }

                decimal dDiscount = 0;
                decimal.TryParse(strDiscount, out dDiscount);
                UIUtils.CheckError(dDiscount < 0 || dDiscount > 9.9999m,
                     string.Format("第【{0}】条数据调整后的扣率为{1}，扣率大小只能在范围0-9.9999内", (i + 1).ToString(), dDiscount.toString()));
            }
        }

        /// <summary>
        /// 处理循环列表
        /// </summary>
        private IHashObjectList GetData(string srcPriceFiled)
        {
            //形成新的list=【商品信息】
            IHashObjectList data = new HashObjectList();
            // ServerContext["source"] is expected to be an IList of IHashObject rows. Each row
            // that is kept is cloned, so changing prices later leaves the context rows unchanged.
            // For chosen prices 0, 5.2 and 0, only the second row is kept.
            IList s = (IList)ServerContext["source"];
            foreach (IHashObject p in s)
            {
                if (p.GetValue<decimal>(srcPriceFiled) != 0)
                    data.Add(p.Clone());
            }

            return data;
        }

        /// <summary>
        /// 处理每一条数据的核心方法
        /// </summary>
        /// <param name="data"></param>
        /// <param name="operatorStr"></param>
        /// <param name="value"></param>
        /// <param name="roundDecimals">生成的小数点</param>
        private void OperateData(IHashObjectList data, string srcPriceFiled, string operatorStr, decimal? value, int roundDecimals)
        {
            decimal newPrice = 0;
            foreach (IHashObject item in data) //生产数据
            {
                // The current price is read through ToString and decimal.Parse, and then the
                // operator from the form is applied to it with the entered value.
                switch (operatorStr)
                {
                    case "+":
                        newPrice = Math.roundTo(decimal.Parse(item[srcPriceFiled].ToString()) + value, roundDecimals);
                        break;
                    case "-":
                        // Example: a price of 8 with "-" and 10 gives -2, and the clamp below then
                        // stores 0 in that row.
                        newPrice = Math.roundTo(decimal.Parse(item[srcPriceFiled].ToString()) - value, roundDecimals);
                        break;
                    case "*":
                        newPrice = Math.roundTo(decimal.Parse(item[srcPriceFiled].ToString()) * value, roundDecimals);
                        break;
                    case "/":
                        newPrice = Math.roundTo(decimal.Parse(item[srcPriceFiled].ToString()) / value, roundDecimals);
                        break;
                }

                //商品价格小于0设置为0
                if (newPrice < 0)
                    item[srcPriceFiled] = 0m;
                else
                    item[srcPriceFiled] = newPrice;
            }
        }

        /// <summary>
        /// 生成调价单据
        /// </summary>
        private IHashObject GenerateSourceData(IList listData, string srcPriceFiled)
        {
            // Builds the bill header with fixed field values and puts one detail hash per adjusted
            // row under "details".
            IHashObject hashBill = new HashObject();
            //单据数据
            string displayName = GetPriceDisplayField(srcPriceFiled);


            if (listData != null || listData.Count > 0)
            {
                hashBill["id"] = "";
                hashBill["pricedatacode"] = "";
                // pricedataname, explain and dispExplain all use the label from NowPriceList, so
                // the explain text reads "由现<label>生成".
                hashBill["pricedataname"] = displayName;
                hashBill["cid"] = "1";
                hashBill["fullname"] = "人民币";
                // The stype fields come from the page parameters only when generatetype is
                // "stype"; otherwise they stay empty.
                hashBill["stypeid"] = PageParams.GetValue<string>("generatetype") == "stype" ? PageParams.GetValue<string>("stypeid") : "";
                hashBill["sfullname"] = PageParams.GetValue<string>("generatetype") == "stype" ? PageParams.GetValue<string>("sfullname") : "";
                hashBill["explain"] = string.Format("由{0}生成", displayName);
                hashBill["dispExplain"] = string.Format("由{0}生成", displayName);
                hashBill["comment"] = "";
                hashBill["dispComment"] = "";
                hashBill["freeprice"] = "";
                hashBill["unitprice"] = "";
                hashBill["discountprice"] = "";
                hashBill["taxprice"] = "";
                hashBill["state"] = "";
                hashBill["billtype"] = "305";
                //商品列表的数据
                IHashObjectList hashDataArray = new HashObjectList();
                // Each detail copies the product, unit and sale-unit fields from its row. Discount
                // is set to 1 and tax to 0, so both derived prices equal the adjusted price: for a
                // price of 13.58, curmdiscountprice is 13.58*1 and curmtaxprice is 13.58*(1+0).
                foreach (IHashObject item in listData)
                {
                    IHashObject hash = new HashObject();
                    hash["datastate"] = "新增";
                    hash["typeid"] = item.GetValue<string>("typeid");
                    hash["usercode"] = item.GetValue<string>("usercode");
                    hash["fullname"] = item.GetValue<string>("fullname");
                    hash["itemid"] = "";
                    hash["itemname"] = "";
                    hash["iscombined"] = "";
                    hash["munit"] = UserConfig.DoubleUnit ? item.GetValue<string>("unit") : item.GetValue<string>("unit");
                    hash["munitid"] = UserConfig.DoubleUnit ? item.GetValue<string>("unitid") : item.GetValue<string>("unitid");
                    hash["munitrate"] = UserConfig.DoubleUnit ? item.GetValue<string>("unitrate") : item.GetValue<string>("unitrate");
                    hash["unit"] = item.GetValue<string>("unit");
                    hash["unitid"] = item.GetValue<string>("unitid");
                    hash["unitrate"] = item.GetValue<string>("unitrate");
                    hash["saleunitname"] = item.GetValue<string>("saleunitname");
                    hash["saleunitid"] = item.GetValue<string>("saleunitid");
                    hash["salemunitrate"] = item.GetValue<string>("salemunitrate");
                    hash["baojiamode"] = "0";
                    // This reads the price after OperateData has run, so the detail line carries
                    // the new value rather than the original one.
                    hash["price"] = item.GetValue<decimal>(srcPriceFiled);
                    hash["discount"] = 1;
                    hash["curmdiscountprice"] = Convert.ToDecimal(hash["price"]) * Convert.ToDecimal(hash["discount"]);
                    hash["tax"] = 0;
                    hash["curmtaxprice"] = Convert.ToDecimal(hash["curmdiscountprice"]) * (1 + Convert.ToDecimal(hash["tax"]));
                    hash["xianjiamode"] = "1";
                    hash["comment"] = "";
                    // The creator fields come from the current user and createdate is today in
                    // yyyy-MM-dd form; the checker and deletion fields are left empty.
                    hash["checke"] = UserInfo.UserID;
                    hash["checkename"] = UserInfo.UserName;
                    hash["createdate"] = DateTime.Today.ToString("yyyy-MM-dd");
                    hash["checker"] = "";
                    hash["checkername"] = "";
                    hash["vailddate"] = "";
                    hash["deletedr"] = "";
                    hash["deletedrname"] = "";
                    hash["deleteddate"] = "";
                    // The custom item fields are copied from the source row into the detail
                    // unchanged.
                    hash["customitemid"] = item.GetValue<string>("customitemid");
                    hash["customitemfrom"] = item.GetValue<string>("customitemfrom");
                    hash["customitemname"] = item.GetValue<string>("customitemname");
                    hash["customitemrefid"] = item.GetValue<string>("customitemrefid");
                    hashDataArray.Add(hash);
                }
                hashBill["details"] = hashDataArray;
            }
            return hashBill;
        }

        /// <summary>
        /// Finds the label for a field name by scanning the NowPriceList entries and taking the
        /// text after '=' in the first entry that contains the name. "recprice" matches
        /// "recprice=现最近进价" and returns "现最近进价". When no entry matches, the result is an empty
        /// string.
        /// </summary>
        private string GetPriceDisplayField(string srcPriceFiled)
        {
            string result = string.Empty;
            string[] arrayPriceType = NowPriceList.Split(new char[] { ',' });  //价格字段
            foreach (string item in arrayPriceType)
            {
                if (item.Contains(srcPriceFiled))        //字段都append=
                {
                    result = item.Split(new char[] { '=' })[1];
                    break;
                }
            }
            return result;
        }
        #endregion
    }
}
