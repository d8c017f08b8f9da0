/*
 * Helper methods for the goods grid of a bill form, reading header editors through Pack and
 * calling the server through Service. IsMergeSelectorPtypeQty folds a selected goods into an
 * existing grid row with the same goods, unit and warehouse when merging is on.
 * GetDefaultUnitIdKey maps the bill type to a unit-id key. AttachPTypePriceInfoToSerial uses that
 * key to fill in unit data, sends one price request for all goods, and writes the matched price
 * rows back into the passed serial records in place. GetAccountCount asks the server for account
 * figures for a row.
 */
using CarpaClient;
using CarpaClient.Vch;
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 单据商品表格通用操作
    /// </summary>
    /// <typeparam name="TForm"></typeparam>
    /// <typeparam name="TService"></typeparam>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// Returns false only when the selection was absorbed into an existing row; true tells the
        /// caller nothing was merged.
        /// </summary>
        private bool IsMergeSelectorPtypeQty(IHashObject selectedRowData)
        {
            // Any one of these settings turns merging off, so the method returns true without
            // scanning the grid.
            if (!Pack.DoStockCheckBillMergeQty.IsChecked || SysData.Costing == 3 || UserConfig.mngcargospace || UserConfig.IfUseGoodsNumber || SysData.IsFreeItem)
            {
                return true;
            }
            else
            {
                var typeid = selectedRowData.GetValue<string>("typeid");
                var munit = selectedRowData.GetValue<string>("munit");
                // This is null when there is no stock editor or it has no value, so only rows
                // whose ktypeid is also null can match.
                var ktypeid = Pack.stockEdit != null && Pack.stockEdit.Value != null ? Pack.stockEdit.Value.ToString() : null;
                for (int i = 0; i < Pack.Grid.RecordCount; i++)
                {
                    var sr = Pack.Grid.GetRowData(i);
                    // The first row matching typeid, munit and ktypeid wins, and later duplicates
                    // are not touched.
                    if (sr != null && typeid == sr.GetValue<string>("typeid") && munit == sr.GetValue<string>("munit") && ktypeid == sr.GetValue<string>("ktypeid"))
                    {
                        // The entry-code rules are re-run on the matched row before ModifyRowData
                        // writes it back into the grid.
                        EntryCodeRunner.ChangeDetail(sr);

                        Pack.Grid.ModifyRowData(i, sr, true);

                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The lists are checked in order and share no bill type. For example, 34 gives
        /// "buyunitid", 201 gives "stockunitid", and a type found in no list gives "baseunitid".
        /// </summary>
        private static string GetDefaultUnitIdKey(int billType)
        {
            if ((new List<int>() { 11, 300, 184, 305, 45, 160, 140, 142, 141, 143, 139, 215, 402, 313, 12, 46, 403 }).Contains(billType))///销售业务使用的单位id
            {
                return "saleunitid";
            }
            else if ((new List<int>() { 34, 301, 185, 6, 161, 144, 145, 146, 147, 126, 400 }).Contains(billType))///采购业务使用的单位id
            {
                return "buyunitid";
            }
            else if ((new List<int>() { 201, 202, 17, 21, 9, 14, 187, 188 }).Contains(billType))//仓存业务使用的单位id
            {
                return "stockunitid";
            }
            else//其他业务使用基本单位id
            {
                return "baseunitid";
            }
        }

        /// <summary>
        /// 根据单据的信息，向商品序列号数据中添加价格信息
        /// </summary>
        /// <param name="selectedSerials"></param>
        /// <param name="noChangeUnit">是否不改变单位（也不添加价格和数量信息）</param>
        protected virtual void AttachPTypePriceInfoToSerial(IList selectedSerials, bool noChangeUnit = false)
        {
            // A null or empty list, or a bill type outside this list, leaves the serials unchanged
            // and makes no server call.
            if (selectedSerials == null || selectedSerials.Count == 0)
                return;

            //验证只有下面的的类型可以查询价格
            if (!(new List<int>() { 11, 12, 300, 313, 184, 305, 45, 46, 160, 140, 142, 141, 215, 402,// 需要查询价格的销售业务
                                    34, 301, 185, 6, 161, 144, 145, 146, 400,                      // 需要查询价格的采购业务
                                    17, 21, 187, 188, 403                                          // 需要查询价格的仓存业务
                                  }).Contains((int)Pack.BillType))
                return;

            var parameter = new HashObject();
            parameter["cid"] = pack.Currency != null ? pack.Currency.Value : null;
            // When there is no subsite editor, a fixed default code is sent instead of null.
            parameter["stypeid"] = pack.Subsite != null ? pack.Subsite.Value : "00000";
            parameter["btypeid"] = pack.Denominated != null ? pack.Denominated.Value : null;
            parameter["dealbtypeid"] = pack.Btype != null ? pack.Btype.Value : null;
            parameter["billtype"] = (int)pack.BillType;
            // The stock editor takes precedence, and the stock-out editor is used only when the
            // stock editor is absent.
            parameter["ktypeid"] = pack.stockEdit != null ? pack.stockEdit.Value : pack.stockOutEdit != null ? pack.stockOutEdit.Value : null;
            parameter["etypeid"] = pack.Employee != null ? pack.Employee.Value : null;

            parameter["billdate"] = pack.BillDate != null ? pack.BillDate.Value : null;
            parameter["vipcardno"] = pack.VipCardNo != null ? pack.VipCardNo.Value : null;

            var ptypes = new HashObjectList();
            var defaultUnitIdKey = GetDefaultUnitIdKey((int)Pack.BillType);
            #region
            string unitName = string.Empty, unitRate = string.Empty;
            // With noChangeUnit, the serial's current unit fields are used, so prices are looked
            // up for the unit it already has.
            if (noChangeUnit)
            {
                defaultUnitIdKey = "munitid";
                unitName = "munit";
                unitRate = "munitrate";
            }
            else
            {
                switch (defaultUnitIdKey)
                {
                    case "saleunitid": unitName = "saleunitname"; unitRate = "salemunitrate"; break;
                    case "buyunitid": unitName = "buyunitname"; unitRate = "buymunitrate"; break;
                    case "stockunitid": unitName = "stockunitname"; unitRate = "stockmunitrate"; break;
                    default: unitName = "unit"; unitRate = "rate"; break;
                }
            }
            #endregion

            foreach (IHashObject serial in selectedSerials)
            {
                #region
                // A serial without the unit-id key is enriched in place from the server's unit
                // info before the request is built.
                if (!serial.ContainsKey(defaultUnitIdKey))
                {
                    var unitInfo = Service.GetOnePtypeUnitInfo(serial);
                    if (unitInfo != null && unitInfo.Count > 0)
                        unitInfo.Clone().CopyTo(serial);
                }
                #endregion
                // Serials without typeid are left out of the request and can never match a price
                // row.
                if (serial.ContainsKey("typeid"))
                {
                    #region
                    var ptype = new HashObject();
                    // A missing unit id is sent as 1.
                    ptype["munitid"] = serial.GetValue<int>(defaultUnitIdKey, 1);
                    ptype["ptypeid"] = serial["typeid"];
                    ptypes.Add(ptype);
                    #endregion
                }
            }

            parameter["ptypes"] = ptypes;
            var r = Service.GetPtypesPriceInfo(parameter);
            // A null reply leaves the serials with only the unit info copied above.
            if (r == null)
                return;
            // A reply without "ptypesprice" is treated as empty, so no serial is changed.
            var priceInfos = r.GetValue<IList>("ptypesprice") ?? new HashObjectList();
            var priceInfoList = priceInfos.Cast<IHashObject>().ToList();
            #region
            foreach (IHashObject oSerial in selectedSerials)
            {
                // The first price row with the same goods id and unit id is used.
                var oItem = priceInfoList.FirstOrDefault(v => v.GetValue<string>("ptypeid") == oSerial.GetValue<string>("typeid") && v.GetValue<int>("munitid") == oSerial.GetValue<int>(defaultUnitIdKey));
                if (oItem != null)
                {
                    #region
                    // Unit name and rate from the serial only fill gaps, so values from the server
                    // are kept.
                    if (!oItem.ContainsKey("munit") && oSerial.ContainsKey(unitName))
                    {
                        oItem["munit"] = oSerial[unitName];
                    }
                    if (!oItem.ContainsKey("munitrate") && oSerial.ContainsKey(unitRate))
                    {
                        oItem["munitrate"] = oSerial[unitRate];
                    }
                    // For example, munit "box", a rate of 12.5000 and unit "pcs" give "1 box =
                    // 12.5 pcs". The format drops trailing zeros, and a missing rate counts as 1.
                    oItem["conversionrelationship"] = string.Format("1 {0} = {1} {2}", oItem.GetValue<string>("munit", ""), oItem.GetValue<decimal>("munitrate", 1).ToString("0.########"), oSerial.GetValue<string>("unit", ""));//价格表中的换算表达式
                    #endregion

                    // Entries from the price row are copied onto the caller's serial object, so
                    // the caller sees the result in selectedSerials.
                    oItem.CopyTo(oSerial);
                }
            }
            #endregion
        }
        /// <summary>
        /// 获取账户余额
        /// </summary>
        /// <param name="result"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        private IHashObject GetAccountCount(ref IHashObject result, DataGrid grid)
        {
            // The columns present in the grid tell the server whether cargo-space data is needed
            // for the in and out sides.
            bool haveCargo = grid.FindColumn("cargoid") != null;
            bool haveOutCargo = grid.FindColumn("outcargoid") != null;
            string ktypeid = result.GetValue<string>("ktypeid", string.Empty);
            // The row's own warehouse is preferred, and the header stock editor fills in only when
            // the row has none.
            if (string.IsNullOrEmpty(ktypeid) && Pack.stockEdit != null && Pack.stockEdit.Value != null)
            {
                ktypeid = Pack.stockEdit.Value.ToString();
            }
            var acountCount = Service.GetAcctountCount(result, ktypeid, ((int)Pack.BillType).ToString(), haveCargo, haveOutCargo);
            return acountCount;
        }

    }
}
