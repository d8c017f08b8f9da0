/*
 * Fills and recalculates rows of the stock-check grid and turns the saved count into bills or
 * drafts. SetPgDetailData (used when SysData.TraDevVersion is 2) and SetSnDetailData (used when it
 * is 3) rebuild a row's pg detail or serial detail from server queries. UpdateData copies a stock
 * record into a row's IHashObject and derives price, differences and unit text, and LoadOnePtype
 * writes that record into the grid. CheckTypeID finds the matching entry in FPtypeList. Rows are
 * read with DataGridFixControl.FindRowData and written back with ModifyRowData or AppendRowData.
 * DoSaveDraftClick chains SaveData, StockToDly and UpdateBillNumber through nested callbacks.
 */
using CarpaClient;
using CarpaClient.Vch;
using CarpaClient.Common;
namespace CarpaClient.Report
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.BillRunner;
    using SelneFen.Common;
    using CarpaClient.Print;
    using SelneFen;
    using SelneFen.Controls;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;

    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        /// <summary>
        /// 修改盘点方式时调用
        /// </summary>
        /// <param name="cmode">
        /// 【0】盘点方式1，没有勾选颠倒库存和盘点数量，源为库存，录入为盘点数量
        /// 【1】盘点方式2，勾选了颠倒库存和盘点数量，源为盘点数量，录入为库存
        /// </param>
        private void SetPgDetailData(int cmode, IHashObject nrowData, int nRow, bool isRefresh = false)
        {
            // Pg detail is only maintained when SysData.TraDevVersion is 2; any other version
            // leaves the row untouched.
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            // Rows marked szmode NEW keep the pg values that UpdateData gave them, so they are not
            // rebuilt from server stock here.
            if (nrowData.GetValue("szmode", string.Empty) == "NEW")
            {
                return;
            }
            int tag = -1;
            decimal pglegstockqty = 0;
            decimal pglegqty = 0;
            // gvrowData is the grid's copy of the row. nrowData supplies the goods identity and pg
            // mode, while all results go into gvrowData and are pushed back with ModifyRowData.
            IHashObject gvrowData = DataGridFixControl.FindRowData(base.MainForm.Grid, nRow);
            // With PGManCode.无 the pg fields are cleared and saved at once. PGManCode.进销存自动
            // returns without changes. Any other code rebuilds the detail string below.
            if (nrowData.GetValue<int>("pgmancode") == (int)CarpaClient.Init.PGManCode.无)
            {
                gvrowData["pgdetailstr"] = string.Empty;
                gvrowData["pgdetail"] = string.Empty;
                gvrowData["pgholqty"] = 0;
                gvrowData["pgholinqty"] = 0;
                DataGridFixControl.ModifyRowData(base.MainForm.Grid, nRow, gvrowData);
            }
            else if (nrowData.GetValue<int>("pgmancode") == (int)CarpaClient.Init.PGManCode.进销存自动)
            {
                return;
            }
            else
            {
                string pgdetail = gvrowData.GetValue<string>("pgdetailstr", string.Empty);
                decimal pgholqty = gvrowData.GetValue<decimal>("pgholqty", 0);
                // A nonzero pgholqty is folded into the detail as one more group with key
                // unitrate, stock 0, checked unitrate * pgholqty and iscut "0". For example,
                // unitrate 10 and pgholqty 3 add a group checked at 30.
                if (pgholqty != 0)
                {
                    decimal unitrate = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", nrowData.GetValue<string>("ptypeid", string.Empty), "pgholunitrate"));
                    CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref pgdetail, (unitrate), 0, (unitrate * pgholqty), "0");
                }

                // Asks the server for this goods' stock groups in the page's warehouse up to the
                // page end date, narrowed by the row's price and batch fields. Each returned
                // record is read for pgdetail, stockqty and iscut.
                IHashObject inData = new HashObject();
                inData["ptypeid"] = nrowData.GetValue<string>("ptypeid", string.Empty);
                inData["ktypeid"] = base.PageParams.GetValue<string>("ktypeid");
                inData["enddate"] = base.PageParams.GetValue<string>("enddate");
                inData["operatorid"] = UserInfo.UserID;
                inData["price"] = nrowData.GetValue<decimal>("price", 0);
                inData["jobnumber"] = nrowData.GetValue<string>("jobnumber", string.Empty);
                inData["outfactorydate"] = nrowData.GetValue<string>("outfactorydate", string.Empty);
                inData["usefulenddate"] = nrowData.GetValue<string>("usefulenddate", string.Empty);
                inData["goodsorderid"] = FGoodsOrderID;
                IList ptypeStockBatch = base.Service.QueryOnePgGoodsStocks(inData);
                List<string> JsonKeys = new List<string>();
                // The detail is a comma list read in groups of four: key, stock quantity, checked
                // quantity and iscut. The trailing comma is trimmed so that Split yields no empty
                // last item.
                if (!string.IsNullOrEmpty(pgdetail))
                {
                    pgdetail = pgdetail.TrimEnd(new char[] { ',' });
                    JsonKeys.AddRange(pgdetail.Split(new char[] { ',' }));
                }

                // 先删除无效的记录，匹配拆零与一般配货
                int ItemCnt = (int)(Math.Floor(Convert.ToDouble((JsonKeys.Count / 4))));
                for (int i = 0; i < ItemCnt; i++)
                {
                    bool found = false;
                    // A group counts as found when some stock record has the same key, formatted
                    // with G0, and the same iscut text.
                    foreach (IHashObject drt in ptypeStockBatch)
                    {
                        if (JsonKeys[i * 4] == drt.GetValue<decimal>("pgdetail").ToString("G0") && JsonKeys[i * 4 + 3] == drt.GetValue<string>("iscut"))
                        {
                            found = true;
                            break;
                        }
                    }
                    // 在当前一般配货找到匹配的拆零配货，则拆零配货可以保留，否则替换成一般配货
                    if (!found)
                    {
                        // An unmatched group loses its key (set to "0") if it had stock or had no
                        // checked quantity. An unmatched group with stock "0" and a nonzero
                        // checked quantity keeps its key.
                        if (JsonKeys[i * 4 + 1] != "0" || JsonKeys[i * 4 + 2] == "0")
                        {
                            JsonKeys[i * 4] = "0";
                        }
                    }

                    // 库存数量归零
                    JsonKeys[i * 4 + 1] = "0";

                    // 当颠倒库存和盘点数量时 盘点数量归零
                    if (cmode == 1)
                    {
                        JsonKeys[i * 4 + 2] = "0";
                    }
                }

                // This second pass writes each record's stock into the group with the same key and
                // iscut; in cmode 1 the stock is also written as the checked quantity. A record
                // with no group is appended as a new group whose checked quantity is its stock in
                // cmode 1, else "0". ItemCnt is not updated inside this loop, so a later record is
                // never matched against an appended group.
                foreach (IHashObject drt in ptypeStockBatch)
                {
                    // The key goes through double so that a value such as 5.00 becomes "5" and
                    // compares equal to the text stored in the list.
                    var batchKey = Convert.ToDecimal(Convert.ToDouble(drt.GetValue<decimal>("pgdetail"))).ToString();
                    var batchKey2 = drt.GetValue<string>("iscut");
                    tag = -1;
                    for (int i = 0; i < ItemCnt; i++)
                    {
                        if (batchKey == JsonKeys[i * 4] && batchKey2 == JsonKeys[i * 4 + 3])
                        {
                            // Example in cmode 0: group 5,0,8,0 and a record with pgdetail 5,
                            // iscut 0 and stockqty 12 give 5,12,8,0. In cmode 1 the same group
                            // becomes 5,12,12,0.
                            JsonKeys[i * 4 + 1] = drt.GetValue<string>("stockqty");
                            if (cmode == 1)
                            {
                                JsonKeys[i * 4 + 2] = drt.GetValue<string>("stockqty");
                            }
                            tag = 0;
                            break;
                        }
                    }
                    if (tag == -1)
                    {
                        JsonKeys.Add(drt.GetValue<string>("pgdetail"));
                        JsonKeys.Add(drt.GetValue<string>("stockqty"));
                        if (cmode == 1)
                        {
                            JsonKeys.Add(drt.GetValue<string>("stockqty"));
                        }
                        else
                        {
                            JsonKeys.Add("0");
                        }
                        JsonKeys.Add(drt.GetValue<string>("iscut"));
                    }
                }
                // The groups are recounted after the appends, and the detail string is rebuilt
                // from empty with one detailStockDisplay call per group.
                ItemCnt = (int)(Math.Floor(Convert.ToDouble((JsonKeys.Count / 4))));
                pgdetail = string.Empty;
                for (int i = 0; i < ItemCnt; i++)
                {
                    CarpaClient.Vch.ClientBillUtils.detailStockDisplay(ref pgdetail, (JsonKeys[i * 4]).StringToDecimal(0), (JsonKeys[i * 4 + 1]).StringToDecimal(0), (JsonKeys[i * 4 + 2]).StringToDecimal(0), (JsonKeys[i * 4 + 3]));
                }
                gvrowData["pgdetailstr"] = pgdetail;
                pgholqty = 0;
                // GetPGPtypeTOQty may rewrite pgdetail. Through its ref arguments it supplies the
                // totals this method stores in pgholqty, pgholinqty and checkednumber, so both
                // detail fields are taken from the string after this call.
                CarpaClient.Vch.ClientBillUtils.GetPGPtypeTOQty(nrowData.GetValue<string>("ptypeid"), ref pgdetail, 4, 3, ref pgholqty, ref pglegstockqty, ref pglegqty);
                gvrowData["pgdetailstr"] = pgdetail;
                gvrowData["pgdetail"] = CarpaClient.Vch.ClientBillUtils.GetDisplaypgDetail(pgdetail);
                gvrowData["checkednumber"] = pglegqty;
                gvrowData["pgholqty"] = pgholqty;
                gvrowData["pgholinqty"] = pglegstockqty;
                // In cmode 1 stockpgholinqty is set to the same total as pgholinqty, so the pgqty
                // computed on refresh comes out 0.
                if (cmode == 1)
                {
                    gvrowData["stockpgholinqty"] = pglegstockqty;
                }
                // On refresh the derived columns are recomputed from the row's stock and checked
                // quantities: the mixed-unit text, pgqty, plqty as checked minus stock, and,
                // outside IsPYmode, price from total and pltotal. Example: stock 10, checked 8 and
                // total 120 give price 12, plqty -2 and pltotal -24.
                if (isRefresh)
                {
                    string ptypeid = gvrowData.GetValue<string>("ptypeid");
                    decimal pstockqty = gvrowData.GetValue<decimal>("stockqty");
                    decimal pqty = gvrowData.GetValue<decimal>("checkednumber");
                    gvrowData["unitqty"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, pstockqty, 1, billCheckFlag.not_bill_check_bill);
                    gvrowData["checkedunitqty"] = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeid, -1, pqty, 1, billCheckFlag.not_bill_check_bill);
                    if (SysData.TraDevVersion == 2)
                    {//配管 单位库存和库存显示有问题
                        decimal pgholinqty = CarpaClient.FormatData.FormatQty(gvrowData.GetValue<decimal>("pgholinqty", 0));
                        decimal stockpgholinqty = CarpaClient.FormatData.FormatQty(gvrowData.GetValue<decimal>("stockpgholinqty", 0));
                        gvrowData["pgqty"] = pgholinqty - stockpgholinqty;
                    }
                    gvrowData["plqty"] = pqty - pstockqty;

                    if (this.IsPYmode == false)
                    {
                        decimal total = gvrowData.GetValue<decimal>("total");
                        // A stock quantity of 0 gives price 0 rather than dividing by zero.
                        gvrowData["price"] = pstockqty == 0 ? 0 : (total / pstockqty);
                        gvrowData["pltotal"] = gvrowData.GetValue<decimal>("price") * (pqty - pstockqty);
                    }
                }

                DataGridFixControl.ModifyRowData(base.MainForm.Grid, nRow, gvrowData);
            }
        }

        /// <summary>
        /// 修改序列号明细数据
        /// <param name="aRow">行ID</param>
        /// <param name="isRecover">是否还原（只读模式下还原序列号明细）</param>
        /// </summary>
        private void SetSnDetailData(int aRow, bool isRecover = false)
        {
            // Serial detail is only maintained when SysData.TraDevVersion is 3.
            if (SysData.TraDevVersion != 3)
            {
                return;
            }
            IHashObject rowData = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow);
            IList resultData = null;
            // Only rows whose snmancode is 自动 query the server. For any other code resultData
            // stays null, so only the row's existing sndetails can reach setsn.
            if (DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<int>("snmancode") == (int)snmancode.自动)
            {
                IHashObject inData = new HashObject();
                // In IsPYmode the price sent is 0; otherwise it is the row price after
                // FormatPrice.
                inData["price"] = this.IsPYmode ? 0 : CarpaClient.FormatData.FormatPrice(DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<decimal>("price", 0));
                inData["jobnumber"] = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<string>("jobnumber", string.Empty);
                inData["outfactorydate"] = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<string>("outfactorydate", string.Empty);
                inData["usefulenddate"] = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<string>("usefulenddate", string.Empty);
                inData["ptypeid"] = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<string>("ptypeid", string.Empty);
                inData["ktypeid"] = base.PageParams.GetValue<string>("ktypeid", string.Empty);
                inData["sltypeid"] = DataGridFixControl.FindRowData(base.MainForm.Grid, aRow).GetValue<string>("sltypeid", string.Empty);
                inData["etypeid"] = UserInfo.UserID;
                inData["type"] = 0;
                inData["updatetag"] = base.PageParams.GetValue<string>("updatetag", string.Empty);
                inData["enddate"] = base.PageParams.GetValue<string>("enddate", string.Empty);
                inData["amode"] = base.PageParams.GetValue<int>("checkmode", 0);
                inData["operatorid"] = UserInfo.UserID;
                inData["checkorderid"] = base.PageParams.GetValue<int>("checkorderid", 0);
                inData["pdmode"] = base.PageParams.GetValue<string>("pdmode", string.Empty);

                resultData = base.Service.SetSnDetailData(inData);
            }

            // Unless isRecover is set, serials already on the row are merged with the queried list
            // through MerageSqDetail. With isRecover the queried list alone, possibly null, is
            // passed on.
            if (!isRecover && rowData.ContainsKey("sndetails"))
            {
                if (rowData.GetValue<IList>("sndetails", null) != null && rowData.GetValue<IList>("sndetails", null).Count > 0)
                {
                    resultData = CarpaClient.Vch.ClientBillUtils.MerageSqDetail(rowData.GetValue<ArrayList>("sndetails"), resultData as ArrayList);
                }
            }

            // setsn receives the final list and updates the grid row.
            CarpaClient.Common.ReportCommon.setsn(base.MainForm.Grid, aRow, resultData);
        }

        /// <summary>
        /// Returns the position of the first FPtypeList entry matching PtypeData, or -1 when
        /// ptypeid is empty or nothing matches. Null entries are skipped and not counted, so the
        /// index counts only non-null entries before the match. Matching depends on PtypeData:
        /// sonnum above 0 compares ptypeid only, costmode 0 adds kwtypeid and sltypeid, and
        /// anything else also compares batch fields and price.
        /// </summary>
        private int CheckTypeID(IHashObject PtypeData)
        {
            int index = 0;

            if (string.IsNullOrEmpty(PtypeData.GetValue<string>("ptypeid")))
            {
                return -1;
            }

            foreach (IHashObject tmp in FPtypeList)
            {
                if (tmp != null)
                {
                    if (PtypeData.GetValue<int>("sonnum") > 0)
                    {
                        // The double negation reduces to plain ptypeid equality.
                        if (!(PtypeData.GetValue<string>("ptypeid").Equals(tmp.GetValue<string>("ptypeid")) == false))
                            return index;
                    }
                    else if (PtypeData.GetValue<int>("costmode") == 0)
                    {
                        if (PtypeData.GetValue<string>("ptypeid").Equals(tmp.GetValue<string>("ptypeid"))
                           && FormatData.GetHashObject<string>(PtypeData, "kwtypeid", string.Empty).Equals(FormatData.GetHashObject<string>(tmp, "kwtypeid", string.Empty))
                           && FormatData.GetHashObject<string>(PtypeData, "sltypeid", string.Empty).Equals(FormatData.GetHashObject<string>(tmp, "sltypeid", string.Empty))

                           ) // silveright 4版本以上 string.empty、null 类型做判断时调用String.Equals和IsNullOrEmpty覆盖不到，都转为string类型再做判断
                        {
                            // Only this branch calls tmp.CopyTo(PtypeData) before returning the
                            // index.
                            tmp.CopyTo(PtypeData);
                            return index;
                        }
                    }
                    else if (PtypeData.GetValue<string>("ptypeid").Equals(tmp.GetValue<string>("ptypeid"))
                       && FormatData.GetHashObject<string>(PtypeData, "kwtypeid", string.Empty).Equals(FormatData.GetHashObject<string>(tmp, "kwtypeid", string.Empty))
                       && FormatData.GetHashObject<string>(PtypeData, "sltypeid", string.Empty).Equals(FormatData.GetHashObject<string>(tmp, "sltypeid", string.Empty))
                       // silveright 4版本以上 string.empty、null类型做判断时调用String.Equals和IsNullOrEmpty覆盖不到，都转为string类型再做判断
                       && PtypeData.GetValue<string>("jobnumber", "").Equals(tmp.GetValue<string>("jobnumber", ""))
                       && PtypeData.GetValue<string>("outfactorydate", "").Equals(tmp.GetValue<string>("outfactorydate", ""))
                       && PtypeData.GetValue<string>("usefulenddate", "").Equals(tmp.GetValue<string>("usefulenddate", ""))
                       && (SysData.TraDevVersion != 4 || FormatData.GetHashObject<string>(PtypeData, "goodsbatchid", string.Empty).Equals(FormatData.GetHashObject<string>(tmp, "goodsbatchid", string.Empty)))
                       && (double.Parse(Math.Abs(CarpaClient.FormatData.FormatPrice(PtypeData.GetValue<decimal>("price")) - CarpaClient.FormatData.FormatPrice(tmp.GetValue<decimal>("price"))).ToString()) < 0.000000001)
                     )
                    {
                        return index;
                    }
                    // Reached only for a non-null entry that did not match.
                    index++;
                }
            }

            return -1;
        }

        /// <summary>
        /// 蓝牙取盘点数据加载进表格
        /// <param name="PtypeData">商品数据</param>
        /// <param name="rowIndex">行号</param>
        /// <returns>
        /// 下一行数据的行号
        /// </returns>
        /// </summary>
        private int LoadOnePtype(IHashObject ptypeData, int rowIndex)
        {
            // notSave is cleared before the row is written.
            notSave = false;
            // A rowIndex at or past the row count appends the record; otherwise the existing row
            // at that index is replaced.
            if (base.MainForm.Grid.RowCount <= rowIndex)
            {
                DataGridFixControl.AppendRowData(base.MainForm.Grid, ptypeData);
            }
            else
            {
                DataGridFixControl.ModifyRowData(base.MainForm.Grid, rowIndex, ptypeData, true);
            }

            // Keeps a blank row at the end and selects the loaded row. Example: with 3 rows,
            // rowIndex 2 replaces row 2, appends a blank fourth row and returns 3.
            if (rowIndex >= (base.MainForm.Grid.RowCount - 1))
            {
                DataGridFixControl.AppendRowData(base.MainForm.Grid, null);
                base.MainForm.Grid.SelectedRowIndex = rowIndex;
            }

            // Returns the index for the next record, so a caller can load consecutive records by
            // passing the result back in.
            return rowIndex = rowIndex + 1;
        }

        private int LoadOnePtype(IHashObject ptypeData, IHashObject stockData, int rowIndex)
        {
            // The stock record is merged into ptypeData first, so the grid receives the computed
            // fields.
            UpdateData(ptypeData, stockData, rowIndex);

            return LoadOnePtype(ptypeData, rowIndex);
        }

        // 更新盘点数据
        private void UpdateData(IHashObject ptypeData, IHashObject stockData, int rowIndex)
        {
            var costMode = stockData.GetValue<int>("costmode");
            var stockqty = stockData.GetValue<decimal>("stockqty");
            // qty falls back to stockqty when the record has none, so such a row starts with no
            // difference.
            var qty = stockData.GetValue<decimal>("qty", stockqty);

            ptypeData["stockqty"] = stockqty;
            ptypeData["checkednumber"] = qty;
            if (SysData.TraDevVersion == 2)
            {
                // New rows start with stockpgholinqty 0 and take pgholqty and pgholinqty from the
                // record.
                if (stockData.GetValue<string>("szmode", string.Empty) == "NEW")
                {
                    ptypeData["stockpgholinqty"] = 0;
                    ptypeData["pgholqty"] = stockData.GetValue<decimal>("pgholqty", 0);
                    ptypeData["pgholinqty"] = stockData.GetValue<decimal>("pgholinqty", 0);
                    // For manual pg management the record's detail is merged by HBPgDetail and
                    // totalled. The record's pgholqty is added to both pg totals, and pgholqty *
                    // unitrate is added to the checked total. That total becomes both
                    // checkednumber and qty for the unit text below; for example, 20 from the
                    // detail, pgholqty 3 and unitrate 10 give 50.
                    if (stockData.GetValue<int>("pgmancode", 0) == (int)CarpaClient.Init.PGManCode.手动)
                    {
                        string pgdetail = CarpaClient.Vch.ClientBillUtils.HBPgDetail(stockData.GetValue<string>("pgdetailstr", string.Empty), 4, 3);
                        decimal pgholqty = 0;
                        decimal pgholinqty = 0;
                        decimal onePiecetoqty = 0;
                        CarpaClient.Vch.ClientBillUtils.GetPGPtypeTOQty(stockData.GetValue<string>("ptypeid"), ref pgdetail, 4, 3, ref pgholqty, ref pgholinqty, ref onePiecetoqty);
                        pgholqty = pgholqty + stockData.GetValue<decimal>("pgholqty", 0);
                        pgholinqty = pgholinqty + stockData.GetValue<decimal>("pgholqty", 0);
                        decimal unitrate = Convert.ToDecimal(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", stockData.GetValue<string>("ptypeid"), "pgholunitrate"));
                        //   stockData.GetValue<decimal>("pgholqty", 0)/ PgTypetoQty 是零头个数
                        // unitrate 拆零数
                        //    onePiecetoqty 最小配货单位转为配货单位的换算
                        onePiecetoqty += stockData.GetValue<decimal>("pgholqty", 0) * unitrate;
                        ptypeData["pgdetailstr"] = pgdetail;
                        ptypeData["pgdetail"] = CarpaClient.Vch.ClientBillUtils.GetDisplaypgDetail(pgdetail);
                        ptypeData["checkednumber"] = onePiecetoqty;
                        ptypeData["pgholqty"] = pgholqty;
                        ptypeData["pgholinqty"] = pgholinqty;
                        qty = onePiecetoqty;
                    }
                }
                else
                {
                    // Existing rows use the record's pgholinqty for both the stock side and the
                    // current side, so pgqty starts at 0.
                    ptypeData["stockpgholinqty"] = stockData.GetValue<decimal>("pgholinqty");
                    ptypeData["pgholinqty"] = stockData.GetValue<decimal>("pgholinqty");
                }
                decimal pholinqty = CarpaClient.FormatData.FormatQty(ptypeData.GetValue<decimal>("pgholinqty", 0));
                decimal pstockpgholinqty = CarpaClient.FormatData.FormatQty(ptypeData.GetValue<decimal>("stockpgholinqty", 0));
                ptypeData["pgqty"] = pholinqty - pstockpgholinqty;
            }

            if (this.IsPYmode == false)
            {
                // New rows carry no amount, so their total and pretotal are 0. The price is total
                // / stock quantity, or 0 when the stock quantity is 0.
                decimal total = stockData.GetValue<string>("szmode", string.Empty) == "NEW" ? 0 : stockData.GetValue<decimal>("total");

                ptypeData["total"] = total;
                ptypeData["price"] = stockqty == 0 ? 0 : (total / stockqty);
                ptypeData["pretotal"] = stockData.GetValue<string>("szmode", string.Empty) == "NEW" ? 0 : stockData.GetValue<decimal>("pretotal");
            }

            // Builds the mixed-unit text for the stock and checked quantities. The checked text
            // uses qty, which the manual pg branch may have replaced.
            var unitQty = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeData.GetValue<string>("ptypeid"), -1, stockqty, 1, billCheckFlag.not_bill_check_bill);
            var checkedUnitQty = CarpaClient.Vch.ClientBillUtils.GetBillMixQty(ptypeData.GetValue<string>("ptypeid"), -1, qty, 1, billCheckFlag.not_bill_check_bill);

            ptypeData["unitqty"] = unitQty;
            ptypeData["checkedunitqty"] = checkedUnitQty;
            ptypeData["ktypeid"] = base.PageParams.GetValue<string>("ktypeid");
            ptypeData["sltypeid"] = stockData.GetValue<string>("sltypeid", "");
            ptypeData["jobnumber"] = stockData.GetValue<string>("jobnumber", "");
            ptypeData["outfactorydate"] = stockData.GetValue<string>("outfactorydate", "");
            ptypeData["usefulenddate"] = stockData.GetValue<string>("usefulenddate", string.Empty);
            // goodsid is filled from the record's goodsorderid.
            ptypeData["goodsorder"] = stockData.GetValue<int>("goodsorder");
            ptypeData["goodsid"] = stockData.GetValue<int>("goodsorderid");
            ptypeData["costmode"] = stockData.GetValue<int>("costmode");
            ptypeData["goodsorder"] = stockData.GetValue<int>("goodsorder");
            ptypeData["goodsorderid"] = stockData.GetValue<int>("goodsorderid");

            ptypeData["goodsbatchid"] = stockData.GetValue<string>("goodsbatchid", string.Empty);

            // plqty is checked minus stock, and outside IsPYmode pltotal multiplies it by the
            // formatted price. For example, checked 8, stock 10 and price 12 give -2 and -24.
            ptypeData["plqty"] = FormatData.GetHashObject<decimal>(ptypeData, "checkednumber", 0) - ptypeData.GetValue<decimal>("stockqty");
            if (this.IsPYmode == false)
            {
                ptypeData["pltotal"] = ptypeData.GetValue<decimal>("plqty") * FormatData.FormatPrice(ptypeData.GetValue<decimal>("price", 0));
            }

            // The stock location is applied only when the system uses stock locations and this
            // page has IsUseSL set.
            if (SysCon.UseStockLocation && IsUseSL)
            {
                ClientBillUtils.SetSLtypeValue(ptypeData, stockData.GetValue<string>("sltypeid", ""));
            }

            // 当新加行时
            if (stockData.GetValue<string>("szmode", string.Empty) == "NEW")
            {
                // These marks make SetPgDetailData skip the row through its szmode check.
                ptypeData["isnew"] = 1;
                ptypeData["szmode"] = "NEW";
            }
        }

        /// <summary>
        /// 创建属于该单位的批次。
        /// <remarks>【后台是根据仓库单个批次去进行盘点的，这么做是为了便于用户使用】</remarks>
        /// </summary>
        /// <param name="ptypeData">单位来源属性。</param>
        private void DoNullPtypeBatch(IHashObject ptypeData, IHashObject ptypeBatch)
        {
            // Fills ptypeBatch in place as an empty batch for the goods. Ids are copied from
            // ptypeData, quantities and amounts are 0, and there is no order or batch id.
            ptypeBatch["ptypeid"] = ptypeData.GetValue<string>("ptypeid");
            ptypeBatch["kwtypeid"] = ptypeData.GetValue<string>("kwtypeid");
            ptypeBatch["sltypeid"] = ptypeData.GetValue("sltypeid", "");
            ptypeBatch["qty"] = 0;
            ptypeBatch["total"] = 0;
            ptypeBatch["goodsorderid"] = 0;
            ptypeBatch["goodsorder"] = 0;
            ptypeBatch["goodsid"] = 0;
            ptypeBatch["goodsbatchid"] = string.Empty;
            // costmode is copied as a string.
            ptypeBatch["costmode"] = ptypeData.GetValue<string>("costmode");
        }

        internal void DoSaveDraftClick(object sender, System.EventArgs e)
        {
            // In IsPYmode the command fails while SysData.IniOver is 0.
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(this.IsPYmode && SysData.IniOver == 0, "系统未开账，不能生成出入库单据！");
            // Nothing happens unless SaveData(true) succeeds and the grid returns rows whose first
            // row has a ptypeid.
            if (!SaveData(true))
            {
                return;
            }

            var SaveDatas = base.MainForm.Grid.SaveData();

            if (SaveDatas == null || SaveDatas.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(((HashObject)SaveDatas[0]).GetValue<string>("ptypeid")))
            {
                return;
            }
            // IsPYmode produces warehouse out and in bills; otherwise it produces loss and
            // overflow drafts. The message texts and the permission check follow this choice.
            var billOrDraft = this.IsPYmode ? "单据" : "草稿";
            var billName = this.IsPYmode ? "仓库入库单和仓库出库单" : "报溢单和报损单";
            var outVchtype = this.IsPYmode ? VchType.仓库出库单 : VchType.报损单;
            var inVchtype = this.IsPYmode ? VchType.仓库入库单 : VchType.报溢单;

            // In IsPYmode BillSaved is asked about this warehouse and updatetag. A true answer
            // replaces the normal prompt with a warning about generating the bills twice.
            var tmpMessage = this.IsPYmode && base.Service.BillSaved(base.PageParams.GetValue<string>("ktypeid"), base.PageParams.GetValue<string>("updatetag"))
                ? "已生成单据，再次生成可能造成重复盈亏导致最终库存不准，是否继续？"
                : "是否将当前盘点数据生成" + (this.IsPYmode ? "出入库" : string.Empty) + billOrDraft + "？";

            GraspMessageBox.Confirm(tmpMessage, OnOK =>
            {
                if (OnOK)
                {
                    // Entry permission is required for both the out and the in bill type before
                    // the server is called.
                    UIUtils.CheckError(!LimitUtils.Limit((int)outVchtype, OperatorLimit.录入, 0) || !LimitUtils.Limit((int)inVchtype, OperatorLimit.录入, 0), "没有" + billName + "【录入】权限，不能生成" + billOrDraft + "！");
                    // StockToDly runs with the page parameters and reports the number of created
                    // bills in @dlycnt. A negative count stops without a message.
                    base.Service.StockToDly(base.PageParams, returnObj =>
                    {
                        var dlycnt = returnObj.GetValue<int>("@dlycnt");

                        if (dlycnt < 0)
                        {
                            return;
                        }

                        // UpdateBillNumber runs even when the count is 0, and the zero-count
                        // message is shown only inside its callback. Its result is read as a map
                        // from each vchcode to its vchtype.
                        base.Service.UpdateBillNumber(AppUtilsClient.MacAddress, base.PageParams.GetValue<string>("pdmode", string.Empty),
                            vchObj =>
                        {
                            if (dlycnt == 0)
                            {
                                GraspMessageBox.Show("盈亏数量为0，不能生成" + billOrDraft + "！");
                                return;
                            }

                            if (this.IsPYmode)
                            {
                                GraspMessageBox.Show("当前仓库的盘点数据成功生成" + billOrDraft + "！共" + dlycnt + "张。");
                            }
                            else
                            {
                                var toDesignMessage = "生成" + billOrDraft + "成功，是否需要进行修改？";
                                GraspMessageBox.Confirm(toDesignMessage, (MessageBoxConfirmClosedHandler)(Ok =>
                                    {
                                        if (Ok)
                                        {
                                            // Each created bill is opened in turn through
                                            // ShowBillHelper.
                                            foreach (var key in vchObj.Keys)
                                            {
                                                var tmpBillData = new HashObject();

                                                tmpBillData["vchcode"] = key;
                                                tmpBillData["vchtype"] = vchObj[key];

                                                ShowBillHelper.ShowBill(tmpBillData);
                                            }
                                        }
                                    })
                                    );
                            }
                        });
                    });
                }
            });
        }

        /// <summary>
        /// The flag that the stock-check rows pass as ClientBillUtils.GetBillMixQty's last
        /// argument (disEmpty). No file numbers these codes.
        /// </summary>
        private static class billCheckFlag
        {
            public const int not_bill_check_bill = 0;
        }
    }
}
