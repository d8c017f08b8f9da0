using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The sale bills' row check, product change (deposit total) and order deposit query, moved
    /// here from SaleBillAction (the cost-sale box and the deposit total read through Pack
    /// instead of SaleBillForm's fields) so that CombinationSaleBillAction, whose command and
    /// form call them too, reaches them through the base.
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

        /// <summary>
        /// After the product change, recompute the deposit total from all rows. The selected row
        /// gets orderid -1 first, so its old order link is not counted.
        /// </summary>
        public void _doPtypeChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            doPtypeChange(sender, e);

            //订金总额
            var grid = e.Column.OwningGrid;
            var Data = grid.SaveData();
            var selectRow = grid.SelectedRowIndex;

            HashObjectList detaillist = new HashObjectList();

            if (grid != null)
            {
                foreach (IHashObject o in Data)
                {
                    if (o.GetValue<int>("__rowIndex") == selectRow)
                        o["orderid"] = -1;
                    detaillist.Add(o);
                }
            }
            HashObject detail = new HashObject();
            detail["details"] = detaillist;
            IHashObject dataInfo = new HashObject();

            dataInfo = getNCustomerTotal_S(detail);
            // isrmb 1 means the total is labelled in local currency, otherwise in original
            // currency.
            var ncustomertotal = Pack.Form.FindControl<NumberEdit>("ncustomertotal");
            ncustomertotal.Label = (dataInfo.GetValue<int>("isrmb", 0)) == 1 ? "订金总额（本币）:" : "订金总额（原币）:";
            ncustomertotal.Text = (dataInfo.GetValue<decimal>("ncustomertotal", 0)).ToTotalDisplay();
        }

        //取得订单金额
        protected IHashObject getNCustomerTotal_S(IHashObject bill)
        {
            IHashObject sbill = bill;
            IList dtDetailSource = (IList)sbill["details"];
            string orderIdlist = string.Empty;
            for (var i = 0; i < dtDetailSource.Count; i++)
            {
                var d = (IHashObject)dtDetailSource[i];
                string orderid = d.GetValue<string>("orderid");
                if (!string.IsNullOrEmpty(orderid))
                    orderIdlist += orderid + ",";
            }

            if (!string.IsNullOrEmpty(orderIdlist))
                orderIdlist = orderIdlist.Substring(0, orderIdlist.LastIndexOf(","));

            IHashObject ncustmerMap = new HashObject();
            ncustmerMap = Service.GetNCustomerTotal_S(orderIdlist);
            return ncustmerMap;
        }
    }
}
