/*
 * Validates one repair-dispatch line and fills in its derived values: the product and unit ids, a
 * stock location for normal goods, the outbound price and total, and the auxiliary-unit quantity
 * and rate. Each check returns at its first failure with returnid -2, and success returns returnid
 * 0.
 */
using System;

using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;


namespace CarpaServer.ImportService.BillModel
{
    public class GotoRepairInitBillDetail : BaseBillDetail
    {
        public string WxProperty = string.Empty;
        public int RowCount = 0;//该明细行行号

        /// <summary>
        /// 明细验证处理
        /// </summary>
        /// <returns>成功或者错误数据提示</returns>
        public ResultData Process(string stockId, bool IsDetails1, DbHelper dbHelper, ConfigInfo configInfo, int DetailCount)
        {
            // The row id is RowCount plus DetailCount, and the caller passes the header row as
            // DetailCount, so RowCount 0 maps onto the header entry.
            StockID = stockId;
            string result = null;
            //入库明细的维修属性固定为维修商品，出库明细只能是维修商品或正常商品
            if (IsDetails1)
                WxProperty = "维修商品";
            else if (Array.IndexOf(new string[]{"维修商品", "正常商品" }, WxProperty) < 0)
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = "维修属性只能是‘维修商品’或者 ‘正常商品’" };


            //商品及计量单位检查
            result = BasicProcess(BaseBillDetail.eBasicProcess.Product | BaseBillDetail.eBasicProcess.ProductUnitNonMUnit, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = result };

            // Only normal goods need a stock location, resolved from CargoName within the given
            // warehouse into CargoId.
            if (WxProperty == "正常商品")
            {
                result = BillStockProcessAction.ProcessCargoInfo(StockID, CargoName, true, out CargoId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(result))
                    return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = result };
            }
            //数量检查
            if (Qty <= 0)
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = "数量必须大于零！" };
            // The quantity must already equal its rounded form, so an over-precise value is
            // rejected rather than rounded.
            decimal _temp = NumericalProcessAction.qtyRound(Qty);
            if (!Qty.Equals(_temp))
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "数量小数位数不能大于四位！" };
            result = NumericalProcessAction.ProductWithSerialNumberQtyCheck(Qty, ifSerialNumberControl);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = result };
            //出库明细单价总价检查
            if (!IsDetails1)
            {
                if (Price <= 0)
                    return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = "单价必须大于零！" };
                 _temp = NumericalProcessAction.priceRound(Price);
                 if (!Price.Equals(_temp))
                     return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "单价小数位数不能大于四位！" };
                // Example: Qty 3 at Price 1.2345 gives 3.7035, rounded to a Total of 3.70. Inbound
                // lines skip this block and keep their price and total unchanged.
                Price = Math.Round(Price, 4);
                Total = Math.Round(Qty * Price, 2);
            }
            //固定计量单位对应的辅计量单位数量、比率处理
            result = NumericalProcessAction.FloatUnitProcess(ProductId, NUnitId, Qty, ref NQty, ref UnitRate);
            // FloatUnitProcess fills NQty and UnitRate by ref from the product, unit and quantity.
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = result };

            return new ResultData() { rowid = RowCount + DetailCount, returnid = 0, errmsg = "验证通过！" };
        }
    }

}
