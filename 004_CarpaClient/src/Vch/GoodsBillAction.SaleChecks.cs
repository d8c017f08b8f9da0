using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The sale bills' row check, moved here from SaleBillAction (with the cost-sale box read
    /// through Pack instead of SaleBillForm's field) so that CombinationSaleBillAction, whose
    /// command calls it too, reaches it through the base.
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region 销售页面保存检查

        /// <summary>
        /// 销售页面检查
        /// </summary>
        /// <param name="row"></param>
        /// <returns> bool</returns>
        public bool checkGridDetail(BillDetail row)
        {
            string strValue = "第{0}行明细没有填写";
            string filed = "";

            filed = string.Format(strValue, (row.__rowIndex + 1));
            var d = new Dictionary<string, bool>();
            d.Add(filed + "商品！", string.IsNullOrEmpty(row.fullname));
            d.Add(filed + "数量！", AppUtils.IsNullOrZero(row.qty));
            d.Add(filed + "单价！", (AppUtils.IsNullOrZero(row.price) && (row.price != 0 || row.price == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString().ToLower() == "False".ToLower() : false);
            d.Add(filed + "税后单价！", (AppUtils.IsNullOrZero(row.taxprice) && (row.taxprice != 0 || row.taxprice == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString().ToLower() == "False".ToLower() : false);
            d.Add(filed + "折后单价！", (AppUtils.IsNullOrZero(row.discountprice) && (row.discountprice != 0 || row.discountprice == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString().ToLower() == "False".ToLower() : false);
            d.Add(filed + "扣率！", AppUtils.IsNullOrZero(row.discount));
            d.Add(filed + "扣率，且系统要求大于0小于10！", row.discount >= Convert.ToDecimal(10) || row.discount <= Convert.ToDecimal(0));
            d.Add(filed + "税率！", AppUtils.IsNullOrZero(row.tax) && row.tax != Convert.ToDecimal(0));
            d.Add(filed + "金额！", (AppUtils.IsNullOrZero(row.nsaletotal) && (row.nsaletotal != 0 || row.nsaletotal == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString() == "0" : false);
            d.Add(filed + "折后金额！", (AppUtils.IsNullOrZero(row.discounttotal) && (row.discounttotal != 0 || row.discounttotal == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString() == "0" : false);
            d.Add(filed + "含税金额！", (AppUtils.IsNullOrZero(row.taxtotal) && (row.taxtotal != 0 || row.taxtotal == null)) ? ((EditControl)Pack.costSaleCheck).Value.ToString() == "0" : false);
            ClientBillUtils.CheckGridNunitRate(row, d, 0);

            // 如果验证出错
            if (AppUtils.CheckErrorTip(d))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
