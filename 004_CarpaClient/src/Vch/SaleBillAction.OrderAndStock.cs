/*
 * Handles order loading, stock-quantity lookups and history pop-ups for the sale bill form.
 * Quantity lookups take a warehouse id from a grid row or from the header Stock control, ask the
 * service for the account quantity, and write it into that row or replace the whole grid. VIP
 * price queries go straight to the service with a callback. The two info actions pass the selected
 * grid row and header control values to StatUtils.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Carpa.Net;
using Galbenia.Serialization;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
//原"CarpaClient.Common"
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
//机构
using CarpaClient.Vch;
using CarpaClient.Utils;
using CarpaClient.PromoForBill;
using CarpaClient.QP.Stat;

using CarpaClient.Base;

namespace CarpaClient.Vch
{
    /// <summary>
    ///  商品单据
    /// </summary>
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, CarpaServer.Vch.Proxy.SaleBillServiceProxy>, IPromoBill
    {
        /// <summary>
        /// Bill type sale11 loads with code "300"; every other bill type uses "301".
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            // The order load is shared with SendPtypeBillAction (GoodsBillAction.LoadSaleOrder).
            LoadSaleOrders(Pack.BillType == CarpaServer.Common.Proxy.BillType.sale11 ? "300" : "301", 11);
        }

        private void GetAccountQty(IHashObject billDetail)
        {
            string ktypeid = billDetail.GetValue<string>("ktypeid");
            // The header warehouse is used when the row has none or multi-warehouse mode is off. A
            // null header value becomes an empty string, which stops the query below.
            if (string.IsNullOrEmpty(billDetail.GetValue<string>("ktypeid")) || !this.isMulKtype) ktypeid = ((EditControl)base.Form.Stock).Value == null ? "" : ((EditControl)base.Form.Stock).Value.ToString(); //单据表体不是多仓库或者档案不是多仓库则就用表头的仓库
            if (!string.IsNullOrEmpty(billDetail.GetValue<string>("typeid")) && !string.IsNullOrEmpty(ktypeid))
            {
                // Without multi-warehouse mode the method returns before querying, so the header
                // fallback only takes effect for multi-warehouse rows with no warehouse of their
                // own.
                if (!this.isMulKtype) return;
                billDetail["accountqty"] = Service.GridPtypeChangeQueryAccountQty(billDetail.GetValue<string>("typeid"), ktypeid);
            }
        }

        /// <summary>
        /// 获取行内仓库
        /// </summary>
        /// <param name="billDetail"></param>
        private void GetKtypeidPtypid(IHashObject billDetail)
        {
            String ktypeid = billDetail.GetValue<string>("ktypeid");
            if (string.IsNullOrEmpty(billDetail.GetValue<string>("ktypeid")) || !this.isMulKtype) ktypeid = ((EditControl)base.Form.Stock).Value == null ? "" : ((EditControl)base.Form.Stock).Value.ToString(); //单据表体不是多仓库或者档案不是多仓库则就用表头的仓库
        }

        private void GetAccountQty()
        {
            // All grid rows go to the service in one call, with the header warehouse as the only
            // warehouse id.
            IList data = ((DataGrid)Form.Grid).DataSource;
            string ktypeid = ((EditControl)Form.Stock).Value == null ? "" : ((EditControl)Form.Stock).Value.ToString(); //仓库
            IList details = Service.KtypeChangeQueryAccountQty(data, ktypeid);

            ((DataGrid)Form.Grid).DataSource = details;
        }

        #region 促销单相关

        public override void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The result comes back through onSuccess instead of a return value.
            Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }

        #endregion

        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            // Btype, Subsite and BillType must hold values, because .ToString() is called on each
            // without a null check.
            new CarpaClient.QP.Stat.StatUtils().doShowHisSaleInfo(((DataGrid)Form.Grid).SelectedRowData, ((EditControl)Form.Btype).Value.ToString(), Form, ((EditControl)Form.Subsite).Value.ToString(), ((EditControl)Form.BillType).Value.ToString());
        }

        public void doShowVkInfo(object sender, EventArgs e)
        {
            // Argument order differs from doShowHisSaleInfo: an empty string takes the customer
            // slot, and bill type comes before subsite.
            new CarpaClient.QP.Stat.StatUtils().doShowVkInfo(((DataGrid)Form.Grid).SelectedRowData, Form, "", ((EditControl)Form.BillType).Value.ToString(), ((EditControl)Form.Subsite).Value.ToString());
        }
    }
}
