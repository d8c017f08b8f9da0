using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// (written after its callers, the production pages BomPlanAction and BillProductTaskAction,
    /// and its twin, the bill pages' BillColumns.TipShowGotFocus) The quantity and price tip of a
    /// grid cell, for pages that have no bill type of their own: the row's goods in the row's
    /// warehouse (or all warehouses), with the figures the bubble settings ask for.
    /// </summary>
    public static partial class ClientBillUtils
    {
        public static void TipShowGotFocus(object sender, GraspExpressionTextColumn column, Point mousePoint, BillWebServiceProxy billService)
        {
            if (SysData.ShowTipTime <= 0 || column == null)
                return;
            var row = column.OwningGrid.SelectedRowData;
            if (row == null)
                return;
            var tipDj = new[] { "单价", "折后单价", "含税单价", "入库单价", "调整前单价", "调整后单价", "配送单价", "配送退货单价" };
            var tipShl = new[] { "数量", "副单位数量", "完工数量", "要货数量", "配送数量", "配送退货数量" };
            bool isPrice = Array.IndexOf(tipDj, column.Caption) != -1;
            if (!isPrice && Array.IndexOf(tipShl, column.Caption) == -1)
                return;
            var config = SysData.BubbleConfig;
            bool isConfigOption = false;
            foreach (var item in config.Keys)
            {
                if (config.GetValue<bool>(item, false)) { isConfigOption = true; break; }
            }
            if (!isConfigOption)
                return;
            var ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            if (ptypeid.Equals(string.Empty) || billService.IsPtypetype(ptypeid))
                return;
            var ktypeid = row.GetValue<string>("ktypeid", string.Empty);
            if (string.IsNullOrEmpty(ktypeid))
                ktypeid = "00000";

            var param = new HashObject();
            param.Add("cmode", "N");
            param.Add("ktypeid", ktypeid);
            param.Add("fiptypeid", ptypeid);
            param.Add("ptypeid", "00000");
            param.Add("operator", UserInfo.UserID);
            param.Add("sumqty", "0");
            var orderStock = billService.GetOrderStock(param);
            if (orderStock == null || orderStock.Count == 0)
                return;
            var result = new HashObject();
            result.Add("ptypeid", ptypeid);
            result.Add("unitid", row.GetValue<String>("unit", String.Empty));
            result.Add("ktypeid", ktypeid);
            foreach (IHashObject item in orderStock)
            {
                result["qty"] = item.GetValue<string>("qty", String.Empty);
                result["total"] = item.GetValue<string>("total", String.Empty);
                result["num"] = "0";
                result["unum"] = "0";
                result["jhddnum"] = item.GetValue<string>("jexistqty", String.Empty);
                result["xsddnum"] = item.GetValue<string>("xexistqty", String.Empty);
                result["cgnum"] = item.GetValue<string>("bakqty", String.Empty);
                result["xlkcnum"] = item.GetValue<string>("xyqty", String.Empty);
                result["cbprice"] = "0";
                result["zdprice"] = "0";
            }
            var info = billService.GetTipInfo(result);

            var fullname = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<string>("pfullname", string.Empty);
            if (fullname.Length > 40)
                fullname = fullname.Substring(0, 40) + "\n" + fullname.Substring(40);
            var text = string.Empty;
            if (isPrice)
            {
                if (config.GetValue<bool>("cbprice"))
                    text += LimitUtils.Limit(403, OperatorLimit.CostPrice, 0) ? " 成本单价：" + info.GetValue<decimal>("cbprice").PriceToString() + " \n" : " 成本单价：*** \n";
                if (config.GetValue<bool>("zdprice"))
                    text += " 最低售价：" + info.GetValue<decimal>("zdprice").PriceToString() + " \n";
            }
            else
            {
                if (config.GetValue<bool>("num"))
                    text += " 库存数量：" + info.GetValue<decimal>("num").QtyToString() + " \n";
                if (SysData.TraDevVersion == 1 && config.GetValue<bool>("unum"))
                    text += " 副单位数量：" + info.GetValue<decimal>("unum").QtyToString() + " \n";
                if (config.GetValue<bool>("jhddnum"))
                    text += " 进货订单数量：" + info.GetValue<decimal>("jhddnum").QtyToString() + " \n";
                if (config.GetValue<bool>("xsddnum"))
                    text += " 销售订单数量：" + info.GetValue<decimal>("xsddnum").QtyToString() + " \n";
                if (config.GetValue<bool>("cgnum"))
                    text += " 草稿数量：" + info.GetValue<decimal>("cgnum").QtyToString() + " \n";
                if (config.GetValue<bool>("xlkcnum"))
                    text += " 虚拟库存数量：" + info.GetValue<decimal>("xlkcnum").QtyToString() + " \n";
            }
            if (text.Equals(string.Empty))
                return;
            var element = sender as FrameworkElement;
            element.SetValue(GraspToolTipService.TipDurationProperty, SysData.ShowTipTime * 1000);
            element.SetValue(GraspToolTipService.TipTextProperty, "\n 商品：" + fullname + " \n\n" + text);
            GraspToolTipService.Start(element, mousePoint);
        }
    }
}
