using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch.Extensions;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The combination sale bill's handlers that its form wires and no file holds, each after its
    /// return twin (CombinationSaleBackBillAction) or the sale bill (SaleBillAction.doGridDataBind).
    /// </summary>
    public partial class CombinationSaleBillAction
    {
        /// <summary>
        /// 页面加载后：期初单据带导入参数(dr)打开时即导入；再通知服务页面已加载。
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1" && this.PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
            this.Service.getLoadedData(() =>
            {
            });
        }

        /// <summary>
        /// 表格绑定数据后：开借转销。
        /// </summary>
        public void doGridDataBind(object sender, EventArgs e)
        {
            this.SwitchBorrowToSale<CombinationSaleBillForm, CombinationSaleBillServiceProxy>();
        }

        /// <summary>
        /// 选中往来单位：带出其价格限制、折扣与价格政策，再算优惠后金额。
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BKTypeSelector selector = (BKTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject data = (IHashObject)selector.SelectedData;
            SetReadOnlyVal(data);
            doCalAfterPreference();
        }

        private void UpdatePrice()
        {
            System.Collections.IList Datasource = this.Form.Grid.SaveData();
            if (Datasource == null || Datasource.Count == 0) return;
            if (this.Form.PriceType.Value == null) return;
            string priceType = SelneFen.Vch.AppBillUtils.PriceType(Convert.ToInt32(this.Form.PriceType.Value));
            this.Service.GetPrice(Datasource, priceType
                , (System.Collections.IList Datasource_01) =>
                {
                    this.Form.Grid.DataSource = Datasource_01;
                }
                );
        }

        private void SetReadOnlyVal(IHashObject result)
        {
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                UpdatePrice();
            }
        }

        private void SetBtypeAppend(IHashObject result)
        {
            bool Cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);
            //客户折扣
            IHashObject distro = (IHashObject)Pack.Form.DataSource;
            NumberEdit discount = Pack.Discount;
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && (distro["gridtype"].ToString() == "2" || distro["gridtype"].ToString() == "4"))
            {
                distro[discount.DataField] = result["salezekou"];
                new GridCalcRunnerNew(Pack)._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discount.Value = result["salezekou"];
            }
            //价格政策
            DropDownEdit priceType = Pack.PriceType;
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
            {
                bool isAlert = true;
                for (int i = 0, length = priceType.ItemCount; i < length; i++)
                {
                    ListItem item = priceType.Items[i];
                    if (item.Value.ToString() == result["price"].ToString())
                    {
                        priceType.Value = result["price"];
                        isAlert = false;
                    }
                }
                this.NoPriceLimitSet(!isAlert || Cannotmodifyprice == false);
                UIUtils.CheckAlert(isAlert, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));//价格政策不存在提示
            }
            else
                this.NoPriceLimitSet(true);
        }

        private void NoPriceLimitSet(bool b)
        {
            this.Form.Grid.IsReadOnly = !b;
            this.Form.VaildataSave.IsEnabled = b;
            this.Form.VaildataDraft.IsEnabled = b;
        }
    }
}
