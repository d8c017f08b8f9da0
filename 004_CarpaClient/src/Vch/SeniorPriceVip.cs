/*
 * Applies member-card pricing to the detail rows of a goods bill. RunPlan reads the card's
 * discount type and card-type discount from the first item. It takes the rows from the combination
 * grid when that style is used and from the main grid otherwise, then sends them to
 * QueryPtypeVipDiscountPrice. In the callback each row first goes through the base senior plan;
 * rows left without a senior price fall back to the member discount and member price the service
 * returned. The rows are then written back to the grid they came from, and any mismatch message is
 * shown.
 */
using System.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 高级议价
    /// </summary>
    public class SeniorPriceVip : SeniorPrice
    {
        //返回给用户的提示信息
        private string msg = string.Empty;

        //辅助变量记录行号
        private int rowIndex = 0;

        //辅助变量记录行数据
        private IHashObject rowDetail = new HashObject();

        /// <summary>
        /// 针对摆设会员价格初始化
        /// </summary>
        /// <param name="gridCalc"></param>
        public SeniorPriceVip(GridCalcRunnerNew gridCalc)
            : base(gridCalc)
        {
            
        }

        
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="pack"></param>
        public SeniorPriceVip(GoodsBillUI pack)
            :base(pack)
        {
           
        }

        #region 各种辅助方法
        /// <summary>
        /// 本类特有的成员初始化
        /// </summary>
        private void SelfReadyData(IHashObject vipcardinfo,ref int discounttype,ref decimal CardTypeDiscount,
                                        ref IHashObject pricestyle, ref IHashObject data)
        {
            // discounttype is always set, even when -1 ends the method early. In that case
            // CardTypeDiscount keeps its incoming value, and pricestyle and data are not prepared.
            discounttype = vipcardinfo.GetValue<int>("discounttype");

            //无折价类型不初始化
            if (discounttype == -1) return;

            //会员信息 
            string cardtypeid = vipcardinfo.GetValue<string>("vipcardtypeid");
            // This class overrides ReadyData with an empty body, so the base preparation of
            // pricestyle and data happens only through the explicit base.ReadyData call below.
            CardTypeDiscount = vipcardinfo.GetValue<decimal>("cardtypediscount");

            //商品设置信息
            base.ReadyData<IHashObject>(ref pricestyle, ref data);
        }
        #endregion

        #region 重新方法和异常处理
    
        /// <summary>
        /// 单价格匹配异常处理
        /// </summary>
        /// <param name="items"></param>
        protected override void MisMatchException(params IHashObject[] items)
        {
            // The header is added once per run, and a newline comes before each row whose index is
            // a multiple of five. Rows 1 to 5 therefore share one line, and row 6 starts the next.
            if (string.IsNullOrEmpty(msg)) msg = "以下明细行所取价格信息与当前单据格式不匹配：";

            //每行五个店铺换行
            if (rowIndex % 5 == 0) msg += "\n";

            msg += "第" + (rowIndex + 1) + "行";
        }

        /// <summary>
        /// 数据准备
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        protected override void ReadyData<T>(ref IHashObject pricestyle, ref IHashObject data, params T[] items)
        {

        }

        /// <summary>
        /// 没有取到高级议价的处理，给用户提示
        /// </summary>
        protected override void MisGetSenior()
        {
            //如果之前没有经过议价则使用考虑会员价格
            if (rowDetail.GetValue<decimal?>("vipdiscount", 0) != 0 
                && rowDetail.GetValue<string>("isgift", "") != "1")
            {
                // A non-zero vipdiscount stored on the row becomes the discount, and
                // AllDiscountChange recalculates the values that depend on it. A missing
                // vipdiscount reads as 0, and gift rows are left unchanged.
                rowDetail["discount"] = rowDetail["vipdiscount"];
                _GridCalc.AllDiscountChange(rowDetail);
                rowDetail["pricesource"] = "会员折扣";
            }

            if (rowDetail.GetValue<decimal?>("vipprice", 0) != 0
                && rowDetail.GetValue<string>("isgift", "") != "1")
            {
                // When both member values are present, this later assignment decides the final
                // pricesource label.
                rowDetail["pricesource"] = "会员价格";
                if (rowDetail["price"] != null && rowDetail.GetValue<decimal?>("price") != 0)
                {
                    // With a non-zero price, the discount is derived again from the discounted
                    // price. Otherwise a non-zero discount lets the price be recovered, for
                    // example 8 / 0.8 = 10, and the non-zero check keeps the division off zero.
                    _GridCalc.DiscountPriceChange(rowDetail);
                }
                else if (rowDetail["discount"] != null && rowDetail.GetValue<decimal?>("discount") != 0)
                {
                    rowDetail["price"] = rowDetail.GetValue<decimal?>("discountprice") / rowDetail.GetValue<decimal?>("discount");
                    _GridCalc.PriceChange(rowDetail);
                }
            }
        }
      
        #endregion
   
        /// <summary>
        /// 使用摆设价格
        /// </summary>
        public override bool RunPlan<T>(IHashObject _rowData, IHashObject _selectedData, params T[] items)
        {
            //本类特有的成员初始化
            int discounttype = 0;
            decimal cardtypediscount = 0;
            // pricestyle and data are base fields passed by ref, so SelfReadyData fills them for
            // the base plan. items[0] must be the member-card IHashObject.
            SelfReadyData((IHashObject)(object)items[0], ref discounttype, ref cardtypediscount, ref pricestyle, ref data);

            //获取IList
            IList details = ((DataGrid)pack.Form.FindControl<XWGrid>("Grid")).SaveData();
            // The combination grid's rows replace the main grid's rows when the combination style
            // is used. The same check later decides which grid gets the rows back.
            if (pack.UsedCombinationStyle())
            {
                details = ((DataGrid)pack.Form.FindControl<XWGrid>("GridCombination")).SaveData();
            }

            //调用查询的会员信息以及商品价格在一起获取的接口方法
            _goodsService.QueryPtypeVipDiscountPrice(details, discounttype.ToString(), cardtypediscount, returnDetails =>
            { 
                //返回给用户的消息清空，行号清空
                msg = string.Empty;
                // msg and rowIndex are reset inside the callback because the rows are processed
                // only when the service answers.
                rowIndex = 0;

                for (int i = 0; i < returnDetails.Count; i++)
                {
                    rowIndex = i;
                    // returnDetails is matched against details by index, so the answer must hold
                    // one entry per row that was sent, in the same order.
                    rowDetail = (IHashObject)details[i];
                    IHashObject temp = (IHashObject)returnDetails[i];

                    if (temp.ContainsKey("vipdiscount"))
                    {
                        // vipdiscount is copied to the row only when the answer contains it, so
                        // MisGetSenior can read it from rowDetail.
                        rowDetail["vipdiscount"] = temp["vipdiscount"];
                    }

                    //如果是进价单开了成本销及最低售价，则价格一定为0
                    if (((Galbenia.Windows.Controls.Primitives.ToggleButton)pack.costSaleCheck).IsChecked)
                    {
                        rowDetail["discount"] = 1;
                        // On a cost-sale bill the row is forced to discount 1 and price 0, and all
                        // member pricing is skipped.
                        rowDetail["price"] = 0;
                        _GridCalc.PriceChange(rowDetail);
                        continue;
                    }

                    //计算高级议价
                    bool temp1 = base.RunPlan<IHashObject>(rowDetail, rowDetail);
  
                    //如果已经获得高价格
                    if (temp1) continue;
                    // Appending "" makes sure the Contains checks below run on a string, not on
                    // null.
                    string temppricesource = rowDetail.GetValue<string>("pricesource", "") + "";
                   
                    //折扣-会员卡设置  
                    rowDetail["vipcounttype"] = temp.GetValue<string>("vipcounttype", string.Empty);
                    // The member discount applies only when all of these hold: the answer has a
                    // non-zero vipdiscount, the row is not a gift, pricesource does not contain
                    // 促销, and sourcedata is not "order". When it applies, promotype is reset to 0.
                    if ((temp.GetValue<decimal?>("vipdiscount", 0) != 0
                        && rowDetail.GetValue<string>("isgift", "") != "1"
                        && !temppricesource.Contains("促销"))
                          && !(rowDetail.ContainsKey("sourcedata")
                          && rowDetail.GetValue<string>("sourcedata", "") == "order"))
                    {
                        rowDetail["discount"] = temp["vipdiscount"];
                        _GridCalc.AllDiscountChange(rowDetail);
                        rowDetail["promotype"] = 0;
                        rowDetail["pricesource"] = "会员折扣";
                    }

                    //价格-会员卡设置
                    if ((temp.GetValue<decimal?>("vipprice", 0) != 0
                        && rowDetail.GetValue<string>("isgift", "") != "1"
                        && !temppricesource.Contains("促销"))
                        && !(rowDetail.ContainsKey("sourcedata")
                        && rowDetail.GetValue<string>("sourcedata", "") == "order"))
                    {
                        // The member price is gated by the same conditions. Because it runs after
                        // the discount branch, its label and values win when both apply.
                        rowDetail["promotype"] = 0;
                        rowDetail["pricesource"] = "会员价格";

                        //价格存在则根据比例重算折扣，不存在则直接重算折扣
                        if (rowDetail.GetValue<string>("munitid", "-1") != "-1")
                        {
                            // When munitid is present and not -1, the member price goes into
                            // curmdiscountprice and is later recalculated with
                            // CurmDiscountPriceChange. Otherwise it goes into discountprice and is
                            // recalculated with DiscountPriceChange.
                            rowDetail["curmdiscountprice"] = temp["vipprice"];
                        }
                        else
                        {
                            rowDetail["discountprice"] = temp["vipprice"];
                        }
                        if (rowDetail["price"] != null && rowDetail.GetValue<decimal?>("price") != 0)
                        {
                            if (rowDetail.GetValue<string>("munitid", "-1") != "-1")
                            {
                                _GridCalc.CurmDiscountPriceChange(rowDetail);
                            }
                            else
                            {
                                _GridCalc.DiscountPriceChange(rowDetail);
                            }
                        }
                        else if (rowDetail["discount"] != null && rowDetail.GetValue<decimal?>("discount") != 0)
                        {
                            // With no usable price, the price is recovered from the member price,
                            // for example discountprice 45 with discount 0.9 gives a price of 50.
                            rowDetail["price"] = rowDetail.GetValue<decimal?>("discountprice") / rowDetail.GetValue<decimal?>("discount");
                            _GridCalc.PriceChange(rowDetail);
                        }
                    }

                }
                    //如果是组合品
                    if (pack.UsedCombinationStyle())
                    {
                        ((DataGrid)pack.Form.FindControl<XWGrid>("GridCombination")).DataSource = details;
                        // For combination rows, the runner recalculates tax and totals once the
                        // combination grid has the updated rows.
                        CombinationPtypePriceCalRunner combinationRunner = new CombinationPtypePriceCalRunner(pack, _GridCalc);
                        combinationRunner.CombinationTaxTotalChange();
                    }
                    else
                    {
                        ((DataGrid)pack.Form.FindControl<XWGrid>("Grid")).DataSource = details;
                    }
                    // Focus returns to the main grid for every bill type except 溢余单 and 溢余红冲单.
                    if (pack.BillType != CarpaServer.Common.Proxy.BillType.溢余单
                        && pack.BillType != CarpaServer.Common.Proxy.BillType.溢余红冲单)
                    ((DataGrid)pack.Form.FindControl<XWGrid>("Grid")).Focus();


                    UIUtils.CheckAlert(!string.IsNullOrEmpty(msg), msg);

            });
            // RunPlan returns true without waiting for the row updates, which take place in the
            // service callback.
            return true;
        }


    }
}
