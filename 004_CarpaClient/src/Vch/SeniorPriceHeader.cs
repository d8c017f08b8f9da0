/*
 * Runs the base SeniorPrice plan over every detail row of a bill in one pass. RunPlan resets the
 * shared msg and rowIndex and walks the list passed as the first item. For each row it sets
 * rowIndex and rowDetail before calling the base plan, so the MisMatchException and MisGetSenior
 * overrides, which read those fields, act on that row. Mismatches are collected into msg and shown
 * once after the loop. IfVipTrigger decides whether mismatches are recorded and whether an
 * unpriced row is cleared.
 */
using System.Collections;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 按厂商指定信息取价
    /// </summary>
    public class SeniorPriceHeader : SeniorPrice
    {
        //返回给用户的提示信息
        private string msg = string.Empty;

        //辅助变量记录行号
        private int rowIndex = 0;
       
        //辅助变量记录行数据
        private IHashObject rowDetail = new HashObject();

        //是否处于会员价触发
        private bool ifVipTrigger = true;

        /// <summary>
        /// 会员价触发标志位
        /// </summary>
        public bool IfVipTrigger
        {
            get { return ifVipTrigger; }
            set { ifVipTrigger = value; }
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_GridCalc"></param>
       public SeniorPriceHeader(GridCalcRunnerNew _GridCalc)
            : base(_GridCalc)
       {
           
       }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="pack"></param>
        public SeniorPriceHeader(GoodsBillUI pack)
            : base(pack)
        {

        }

       #region 重新方法
        /// <summary>
        /// 单价格匹配异常处理:会员价触发的时候，根据单据类型决定是否需要提示不合适
        /// </summary>
        /// <param name="items"></param>
        protected override void MisMatchException(params IHashObject[] items)
        {
            // Mismatches are recorded only when the flag is cleared; it starts out true. For
            // example, mismatches at rowIndex 0 and 5 produce the header, then "\n第1行", then
            // "\n第6行".
            if (!ifVipTrigger)
            {
                if (string.IsNullOrEmpty(msg)) msg = "以下明细行所取价格信息与当前单据格式不匹配：";

                //每行五个店铺换行
                if (rowIndex % 5 == 0) msg += "\n";

                msg += "第" + (rowIndex + 1) + "行";
            }
        }

        /// <summary>
        /// 会员价触发的情况下，单地方高级议价不成功则不进行清空。非会员价触发则清空数据
        /// </summary>
        protected override void MisGetSenior()
        {
            // Clearing needs all three conditions: the row is not a gift, the flag is off, and the
            // service reports that the bill type in data uses a senior plan. A missing isgift
            // counts as not a gift.
            if (rowDetail.GetValue<string>("isgift", "") != "1" 
                && !ifVipTrigger 
                && _goodsService.IfUseSeniorPlan(data.GetValue<string>("billtype")))
            {
                //清空与单价格相关价格
                 _GridCalc.ClearAllHashPrice(rowDetail);

            #region 清空金额
                _GridCalc.ClearAllHashTotal(rowDetail);
            #endregion

                //折扣变为1，税额（不含税计算方式的单据）变为0
                rowDetail["discount"] = 1;
                // After the clears, discount 1 and tax 0 leave an undiscounted, untaxed line, and
                // an empty pricesource marks the price as having no source.
                rowDetail["tax"] = 0;
                rowDetail["pricesource"] = "";
            }
        }

        #endregion



       /// <summary>
       /// 使用高级议价返回取到的指定商品价格
       /// </summary>
        public override bool RunPlan<T>(IHashObject _rowData, IHashObject _selectedData, params T[] items)
        {
            //返回给用户的消息清空，行号清空
            msg = string.Empty;
            rowIndex = 0;

           // items[0] must be an IList of IHashObject rows. The _rowData argument is not read
           // here.
           IList details = (IList)(object)items[0];
                for (int i = 0; i < details.Count; i++)
                {
                    // rowIndex and rowDetail are set before any other step, so the overrides see
                    // the current row even when the row is skipped.
                    rowIndex = i;
                    rowDetail = (IHashObject)details[i];

                    //如果是进价单开了成本销及最低售价，则价格一定为0
                    if (((Galbenia.Windows.Controls.Primitives.ToggleButton)pack.costSaleCheck).IsChecked)
                    {
                        rowDetail["discount"] = 1;
                        // The cost-sale check takes priority over everything else: the row gets
                        // discount 1 and price 0, PriceChange recalculates it, and the base plan
                        // is skipped.
                        rowDetail["price"] = 0;
                        _GridCalc.PriceChange(rowDetail);
                        continue;
                    }

                    //是礼品则不参与议价
                    if (rowDetail.GetValue<int>("isgift") == 1)
                        continue;

                    //计算高级议价
                    base.RunPlan<IHashObject>(rowDetail, _selectedData);
                }

                // The alert shows only when at least one mismatch was recorded. RunPlan returns
                // true whatever the outcome of each row.
                UIUtils.CheckAlert(!string.IsNullOrEmpty(msg), msg);
                return true;
        }


    }
}
