/*
 * Validates a POS gift promotion bill before save and keeps the upper grid of purchase rows
 * (GridUp) in step with the lower grid of gift rows (Grid). Gifts for all upper rows are held
 * together in the shared resultList; each record is tagged with an upindex equal to the owning
 * upper row's upnumber, or 0 when the bundle option RbBind is checked. When the upper selection
 * changes, SaveToRecord files the gift grid under tmpGridUpindex and ReadFromRecord then loads the
 * newly selected row's gifts. BeforeSaveBill checks the upper rows first, then each row's gifts,
 * then that every used row has a gift. DoGridChange passes SetCondEnabled whether the upper grid
 * is empty and the bill state allows it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Threading;
using CarpaServer.Bill.OtherBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// POS赠品促销
    /// </summary>
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        /// <summary>
        /// Runs the checks needed before the bill is saved and returns false only on its explicit
        /// return paths. Most failures are reported through UIUtils.CheckError(true, message) with
        /// no return after them. The order is fixed: base checks, product types, bundle or exchange
        /// totals, duplicate upper rows, gift attributes and duplicates, and finally that each used
        /// upper row has at least one gift.
        /// </summary>
        private bool BeforeSaveBill()
        {
       
            BaseBeforeSaveBill();
            // resultList holds the stored gift records of every upper row, so their product types
            // are checked before the upper rows are looked at.
            IList tmpGridUpData = resultList;
            IList bodyData = GridUp.SaveData();//商品信息
            if (bodyData == null || bodyData.Count < 1)//如果表格中无数据
            {
                GridUp.Focus();
                UIUtils.CheckError(true, "商品信息不能为空，请修改！");
            }

            if (!CheckPtypeType(tmpGridUpData))//取得每种商品的商品，不存在，或为积分卡类型
                return false;
            // Bundle mode needs a non-zero total. Pattern 8 is excluded because its amount comes
            // from the LBtnQty box checked just below.
            if (Form.RbBind.IsChecked && PromoPattern != 8)//如果选择所有商品参加捆绑金额不能为零
            {
                if (string.IsNullOrEmpty(Form.Total.Text) || Convert.ToDecimal(Form.Total.Text) == 0)
                {
                    Form.Total.Focus(true);//可强制获取输入焦点
                    UIUtils.CheckError(true, "捆绑促销时，合计" + GetPatternName() + "不能为零！");
                }
            }
            if (PromoPattern == 8)//换购数量不能为0
            {
                if (string.IsNullOrEmpty(Form.LBtnQty.Text) || Convert.ToDecimal(Form.LBtnQty.Text) == 0)
                {
                    Form.LBtnQty.Focus(true);//可强制获取输入焦点
                    UIUtils.CheckError(true, "请录入买满数量！");
                }
            }
            // Validates each upper row and compares it once with every later row. The inner loop
            // starts at i and skips j == i, so rows 0, 1 and 2 give the pairs (0,1), (0,2) and
            // (1,2).
            for (int i = 0; i <= bodyData.Count - 1; i++)//同一张单中不允许出现重复商品
            {
                IHashObject hco = (IHashObject)bodyData[i];
                double hcoQty = hco.GetValue<double>("qty", 0);
                string hcoPtypeId = hco.GetValue<string>("ptypeid", string.Empty);
                // A row counts as used only when it has a positive qty (PromoCount 0, rows keyed
                // by qty) or a ptypeid (PromoCount 1, rows keyed by product). Unused rows are
                // skipped here and in the final gift-presence loop.
                if ((PromoCount == 0 && hcoQty <= 0) || (PromoCount == 1 && hcoPtypeId == string.Empty)) continue;//当没购买商品时，查找下一个商品

                if (isUpNull(hco)) continue;

                // __rowIndex is zero-based, so messages show it plus one; grid row 0 is reported
                // as row 1.
                int hcoIndex = hco.GetValue<int>("__rowIndex") + 1;
                string hcoUnit = hco.GetValue<string>("unit", string.Empty);
                if (PromoCount == 1)
                {
                    // For pattern 2 outside bundle mode, the entered qty converted through the
                    // row's unitrate by CalcRunner.CalcBaseQty must still give a positive base
                    // quantity.
                    if (!Form.RbBind.IsChecked && PromoPattern == 2 && CarpaClient.Common.CalcRunner.CalcBaseQty((decimal)hcoQty, hco.GetValue<decimal>("unitrate", 0)) <= 0)
                    {
                        GridUp.Focus();
                        UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", hcoIndex));
                    }
                    // Pattern 8 is exempt because its quantity is entered once in LBtnQty, not per
                    // row.
                    if (!Form.RbBind.IsChecked && hcoQty <= 0 && PromoPattern != 8)
                    {
                        GridUp.Focus();
                        UIUtils.CheckError(true, string.Format("第{0}行商品的购买{1}必须大于零！", hcoIndex, GetPatternName()));
                    }
                }
                for (int j = i; j < bodyData.Count; j++)
                {
                    if (i != j)
                    {
                        IHashObject data = (bodyData[j] as IHashObject);
                        int dataIndex = data.GetValue<int>("__rowIndex") + 1;
                        double dataQty = data.GetValue<double>("qty", 0);
                        string dataPtypeId = data.GetValue<string>("ptypeid", string.Empty);
                        if ((PromoCount == 0 && dataQty <= 0) || (PromoCount == 1 && dataPtypeId == string.Empty))
                            continue;
                        string dataUnit = data.GetValue<string>("unit", string.Empty);
                        // With PromoCount 0, two used rows may not share the same qty; for
                        // example, two rows both set to 100 are rejected.
                        if (PromoCount == 0 && hcoQty == dataQty)
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的{2}都相同，不能保存！", dataIndex, hcoIndex, GetPatternName()));
                        }
                        // In bundle or pattern 8 mode, repeated products are refused. Pattern 1
                        // forbids the same ptypeid outright; other patterns forbid only the same
                        // ptypeid with the same unit.
                        if (Form.RbBind.IsChecked || PromoPattern == 8)
                        {
                            if (hcoPtypeId == dataPtypeId)
                            {
                                if (PromoPattern == 1)
                                {
                                    UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品相同，不能保存！", dataIndex, hcoIndex));
                                }
                                else
                                {
                                    if (hcoUnit == dataUnit)
                                    {
                                        UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品、单位都相同，不能保存！", dataIndex, hcoIndex));
                                    }
                                }
                            }
                        }
                        else
                        {
                            //商品+数量判断
                            if (PromoCount == 1 && hcoPtypeId == dataPtypeId && hcoQty == dataQty)
                            {
                                // Outside bundle mode a product may repeat with a different qty.
                                // Only patterns 1 and 2 reject rows that are equal in ptypeid, qty
                                // and unit, and only the pattern 2 message names the unit.
                                if (PromoPattern == 1 || PromoPattern == 2)
                                {
                                    if (hcoUnit == dataUnit)
                                    {
                                        if(PromoPattern == 1)
                                        {
                                            GridUp.Focus();
                                            UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品、{2}都相同，不能保存！", dataIndex, hcoIndex, GetPatternName()));
                                        }
                                        else
                                        {
                                            GridUp.Focus();
                                            UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品、单位、{2}都相同，不能保存！", dataIndex, hcoIndex, GetPatternName()));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With PromoCount 1 the upper rows are products too, so they face the same
            // CheckPtypeType test as the stored gifts.
            if (PromoCount == 1 && !CheckPtypeType(bodyData))//商品不存在，或为积分卡类型
                return false;
            //检查赠品信息
            int toIndex = Form.RbBind.IsChecked ? 0 : bodyData.Count - 1;
            // toIndex is 0 in bundle mode, where SaveToRecord files every gift under upindex 0, so
            // only the first upper row is examined. Otherwise every upper row is examined.
            for (int i = 0; i <= toIndex; i++)
            {
                IHashObject hco = (IHashObject)bodyData[i];
                if (isUpNull(hco)) continue;

                int hcoIndex = hco.GetValue<int>("__rowIndex") + 1;
                // The gift list is fetched with the upper row's upnumber, the value SaveToRecord
                // writes as upindex on that row's gifts.
                IList giftData = GetResultList(hco.GetValue<int>("upnumber", 0));
                foreach (IHashObject data in giftData)
                {
                    int dataIndex = data.GetValue<int>("__rowIndex");
                    int result = -1;
                    string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
                    string forLine = "";
                    if (!string.IsNullOrEmpty(ptypeid))
                    {
                        // forLine prefixes messages with the owning upper row. It is left empty
                        // for PromoCount 1 in bundle mode, where no single row owns the gifts.
                        if (PromoCount == 0)
                            forLine = string.Format("第{0}行购买{1}的", hcoIndex, GetPatternName());
                        else
                            forLine = Form.RbBind.IsChecked ? "" : string.Format("第{0}行商品对应的", hcoIndex);
                        // A null result from Service.GetPtypeType skips only the attribute checks;
                        // the duplicate and quantity checks below still run.
                        var ptypeType = Service.GetPtypeType(ptypeid);
                        if (ptypeType != null)
                        {
                            //成本算法判断
                            result = ptypeType.GetValue<int>("costmode", 0);
                            // A non-zero costmode or pgmancode, or an snmancode of 1, blocks the
                            // save. For a kwmancode of 1, the gift must also carry a kwtypeid.
                            if (result != 0)
                            {
                                Grid.Focus();
                                UIUtils.CheckError(true, string.Format("{0}第{1}行赠品是非移动加权平均成本算法的商品！不能保存！", forLine, dataIndex + 1));
                            }
                            //明细码判断
                            result = ptypeType.GetValue<int>("pgmancode", 0);
                            if (result != 0)
                            {
                                Grid.Focus();
                                UIUtils.CheckError(true, string.Format("{0}第{1}行赠品是明细码商品！不能保存！", forLine, dataIndex + 1));
                            }
                            //序列号判断
                            result = ptypeType.GetValue<int>("snmancode", 0);
                            if (result == 1)
                            {
                                Grid.Focus();
                                UIUtils.CheckError(true, string.Format("{0}第{1}行赠品是序列号商品！不能保存！", forLine, dataIndex + 1));
                            }
                            //货位判断
                            result = ptypeType.GetValue<int>("kwmancode", 0);
                            if (result == 1 && CustomString.Empty(data.GetValue<string>("kwtypeid", string.Empty)))
                            {
                                Grid.Focus();
                                UIUtils.CheckError(true, string.Format("{0}第{1}行赠品是{2}商品！{3}信息不能为空！", forLine, dataIndex + 1, SysData.KwTypeName, SysData.KwTypeName));
                            }
                        }
                        //重复判断
                        for (int j = dataIndex + 1; j <= giftData.Count - 1; j++)
                        {
                            // Later gifts are compared starting at this gift's __rowIndex + 1, so
                            // __rowIndex is used as the gift's position within giftData. Matching
                            // ptypeid and unit marks a candidate duplicate.
                            IHashObject data_ = giftData[j] as IHashObject;
                            if (data_.GetValue<string>("ptypeid", string.Empty) == data.GetValue<string>("ptypeid", string.Empty)
                                && data_.GetValue<string>("unit", string.Empty) == data.GetValue<string>("unit", string.Empty))
                            {
                                // When TraDevVersion is 4, the location kwtypeid also counts, so
                                // the same product and unit in two different locations is allowed.
                                // Otherwise product and unit alone make a duplicate. Both error
                                // paths return false at once.
                                if (SysData.TraDevVersion == 4)
                                {
                                    if (data_.GetValue<string>("kwtypeid", string.Empty) == data.GetValue<string>("kwtypeid", string.Empty))
                                    {
                                        Form.Grid.Focus();
                                        UIUtils.CheckError(true, string.Format("{0}第{1}行与第{2}行的商品，商品单位，{3}都相同，不能保存！", forLine, dataIndex + 1, j + 1, SysData.KwTypeName));
                                        return false;
                                    }
                                    else
                                        continue;
                                }
                                else
                                {
                                    GridUp.Focus();
                                    UIUtils.CheckError(true, string.Format("{0}第{1}行与第{2}行赠品、赠品单位都相同，不能保存！", forLine, dataIndex + 1, j + 1));
                                    return false;
                                }
                            }
                        }
                        //获取状态判断
                        if (data.GetValue<decimal>("giftqty", 0) <= 0)
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("{0}第{1}行赠品其赠送数量必须大于零！", forLine, dataIndex + 1));
                            return false;
                        }
                        if (data.GetValue<decimal>("addtotal", 0) < 0)
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("{0}第{1}行赠品其加值额不能小于零！", forLine, dataIndex + 1));
                            return false;
                        }
                        // Even after the two checks above, giftqty converted with the gift's
                        // unitrate by CalcBaseQty must be positive. A result of 0 or less returns
                        // false here, like the giftqty and addtotal failures just before.
                        decimal giftQty = data.GetValue<decimal>("giftqty", 0);
                        if (CarpaClient.Common.CalcRunner.CalcBaseQty(giftQty, data.GetValue<decimal>("unitrate", 0)) <= 0)
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("{0}第{1}行其赠品数量或换算出来的基本单位数量为0！", forLine, dataIndex + 1));
                            return false;
                        }
                    }
                }
            }
            //收银品种折扣方式下判空
            for (int i = 0; i <= toIndex; i++)
            {
                // isEmpty becomes true for each used upper row and stays true only if none of that
                // row's gifts has a ptypeid. Unlike the earlier loop, this one does not skip rows
                // through isUpNull.
                bool isEmpty = false;
                IHashObject hco = (IHashObject)bodyData[i];
                int hcoIndex = hco.GetValue<int>("__rowIndex") + 1;
                double hcoQty = hco.GetValue<double>("qty", 0);
                string hcoPtypeId = hco.GetValue<string>("ptypeid", string.Empty);
                if ((PromoCount == 0 && hcoQty <= 0) || (PromoCount == 1 && hcoPtypeId == string.Empty)) continue;
                isEmpty = true;
                IList giftData = GetResultList(hco.GetValue<int>("upnumber", 0));
                foreach (IHashObject data in giftData)
                {
                    string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
                    if (!string.IsNullOrEmpty(ptypeid))
                    {
                        isEmpty = false;
                        break;
                    }
                }
                // Pattern 8 needs no gifts, so an empty gift list is reported only for other
                // patterns.
                if (isEmpty && PromoPattern != 8)
                {
                    if (PromoCount == 0)
                    {
                        GridUp.Focus();
                        UIUtils.CheckError(true, string.Format("第{0}行购买{1}没有填写赠品!", hcoIndex, GetPatternName()));
                    }
                    else
                    {
                        // In bundle mode there is one gift set for the whole bill, so the message
                        // names no row.
                        if (Form.RbBind.IsChecked)
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("没有填写赠品!"));
                        }
                        else
                        {
                            GridUp.Focus();
                            UIUtils.CheckError(true, string.Format("第{0}行商品没有填写赠品!", hcoIndex));
                        }
                    }
                }
            }
            return true;

        }
     

        /// <summary>
        /// Asks BillPromoService.PromoPtypeCount whether the row's product, unit name and qty
        /// already appear for the same store, date range and time range. In bundle mode the bill
        /// total is sent instead of the row qty. Returns true only when the first result has a
        /// vchcode different from this bill's vchcode. billname is filled from that first result
        /// whenever any result comes back, even when false is returned.
        /// </summary>
        private bool ExistPtypeInProm(IHashObject row, ref string billname)//判断此次录入的商品调拨单上是否存在，调拨单存在且单号不一样，不能保存
        {
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            string uname = row.GetValue<string>("uname", string.Empty);
            string qty = row.GetValue<string>("qty", string.Empty);
            if (Form.RbBind.IsChecked)
                qty = Form.Total.Value.ToString();
            string ktypeid = Form.Ktype.Value.ToString();
            string startdate = Form.StartDate.Date.Value.ToShortDateString();
            string enddate = Form.EndDate.Date.Value.ToShortDateString();
            string starttime = Form.StartTime.Text;
            string endtime = Form.EndTime.Text;
            IList result = BillPromoService.PromoPtypeCount(ptypeid, uname, qty, ktypeid, startdate, enddate, starttime, endtime);

            if (result.Count > 0)
            {
                IHashObject hco = result[0] as IHashObject;
                billname = hco.GetValue<string>("billname", string.Empty);
                int count = hco.GetValue<int>("cnt");
                string vchcode1 = hco.GetValue<string>("vchcode", string.Empty);
                if (!string.IsNullOrEmpty(vchcode1) && vchcode1 != vchcode.ToString())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false at the first row that counts as filled, and true for an empty grid. With
        /// PromoCount 1 only the presence of the pusercode or pfullname key is tested, not its
        /// value.
        /// </summary>
        public bool GridIsEmpty()
        {
            IList GridUpData = GridUp.SaveData();
            if (GridUpData.Count > 0)
            {
                foreach (IHashObject item in GridUpData)
                {
                    if ((PromoCount == 0 && (item as IHashObject).GetValue<double>("qty", 0) > 0))
                        return false;
                    else if (PromoCount == 1 && item != null)
                    {
                        if (item.ContainsKey("pusercode") || item.ContainsKey("pfullname"))
                            return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Copies dlyorder from the selected upper row to the selected gift row when the code or
        /// name column is focused. This happens only outside bundle mode, only when both rows have
        /// a ptypeid, and only while the gift's dlyorder is still 0; an existing non-zero value is
        /// kept.
        /// </summary>
        private void Grid_RowDoubleClick(object sender, EventArgs e)//表身的行 双击
        {
            IHashObject row = Form.Grid.SelectedRowData;
            IHashObject rowUp = GridUp.SelectedRowData;
            if (row == null || rowUp == null)
                return;
            if (row.GetValue<string>("ptypeid", "") == "")
                return;
            if (rowUp.GetValue<string>("ptypeid", "") == "")
                return;
            if (!(Form.Grid.FocusedColumn.DataField == "pusercode" || Form.Grid.FocusedColumn.DataField == "pfullname"))
                return;
            if (!Form.RbBind.IsChecked && row.GetValue<int>("dlyorder", 0) == 0)
            {
                row["dlyorder"] = rowUp.GetValue<int>("dlyorder", 0);
                Form.Grid.ModifySelectedRowData(row);
            }
        }

        /// <summary>
        /// Tidies the gift row being left before the selection moves. With code and name both
        /// empty, the row is cleared in place; with only one empty, it is deleted and resultList is
        /// refreshed through SaveToRecord; with both filled, it is saved. Under TraDevVersion 4, an
        /// incomplete location code or name first blanks all three location fields.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            if (row == null || row.Count == 0)
                return;

            string pusercode = row.GetValue<string>("pusercode");
            string pfullname = row.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pfullname) && string.IsNullOrEmpty(pusercode))
            {
                row.Clear();
                // The handler is detached around ModifySelectedRowData so that any
                // SelectionBeforeChanged raised by the update does not run it again.
                // ReadFromRecord uses the same pattern.
                Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
                this.Grid.ModifySelectedRowData(row);
                Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
            }
            else if (string.IsNullOrEmpty(pfullname) || string.IsNullOrEmpty(pusercode))
            {
                Form.Grid.DeleteSelectedRow();
                this.SaveToRecord();
            }
            else
            {
                if (CarpaClient.SysData.TraDevVersion == 4)
                {
                    string kwusercode = row.GetValue<string>("kwusercode", string.Empty);
                    string kwfullname = row.GetValue<string>("kwfullname", string.Empty);
                    if (string.IsNullOrEmpty(kwusercode) || string.IsNullOrEmpty(kwfullname))
                    {
                        row["kwtypeid"] = string.Empty;
                        row["kwusercode"] = string.Empty;
                        row["kwfullname"] = string.Empty;
                        Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
                        this.Grid.ModifySelectedRowData(row);
                        Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
                    }
                    this.SaveToRecord();
                }
                else
                    this.SaveToRecord();
             }
        }

        /// <summary>
        /// Upper-grid counterpart of DoSelectionBeforeChanged. A selected index of -1 is replaced
        /// by 0, so the first row is examined. With PromoCount 0, a row with qty 0 is deleted along
        /// with every gift record whose upindex equals its upnumber. With PromoCount 1, a row
        /// lacking both code and name is cleared, and one lacking only one of them is deleted
        /// together with its gifts.
        /// </summary>
        internal void DoSelectionUpBeforeChanged(object sender, EventArgs e)
        {
            //修改GridUp中的当前行后，删除行。如果行的条码为空，则删除，否则，保存。(当前行不是指grid上的焦点行)
            if (GridUp.SelectedRowIndex == -1)//如果改变值的行不是选中行
                GridUp.SelectedRowIndex = 0;
            IHashObject row = GridUp.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            if (PromoCount == 0)//赠品促销
            {
                if (row.GetValue<double>("qty", 0) == 0)
                {
                    //将该行对应的表格数据，全部删除
                    for (int i = resultList.Count - 1; i >= 0; i--)
                    {
                        // Walking resultList backwards keeps the indexes still to be visited valid
                        // after Remove. Walking forwards would skip the record that follows each
                        // removed one.
                        if (resultList[i].GetValue<int>("upindex")  == row.GetValue<int>("upnumber", 0))
                            resultList.Remove(resultList[i]);
                    }
                    // Resetting tmpGridData and tmpGridUpindex stops a later SaveToRecord from
                    // filing gifts under the deleted row. With tmpGridUpindex 0, SaveToRecord adds
                    // nothing outside bundle mode.
                    tmpGridData = null;
                    tmpGridUpindex = 0;
                    GridUp.DeleteSelectedRow();
                }
            }
            else
            {
                string pusercode = row.GetValue<string>("pusercode");
                string pfullname = row.GetValue<string>("pfullname"); 
                if (string.IsNullOrEmpty(pfullname) && string.IsNullOrEmpty(pusercode))
                {
                    row.Clear();
                    GridUp.ModifySelectedRowData(row);
                }
                else if (string.IsNullOrEmpty(pfullname) || string.IsNullOrEmpty(pusercode))
                {
                    for (int i = resultList.Count - 1; i >= 0; i--)
                    {
                        if (resultList[i].GetValue<int>("upindex") == row.GetValue<int>("upnumber", 0))
                            resultList.Remove(resultList[i]);
                    }
                    tmpGridData = null;
                    tmpGridUpindex = 0;
                    GridUp.DeleteSelectedRow();
                }
            }
        }

        /// <summary>
        /// Order matters here. SaveToRecord still sees the old tmpGridUpindex, so the gift grid is
        /// filed under the row just left. Only then are tmpGridData and tmpGridUpindex switched to
        /// the new row and its gifts loaded. Swapping these steps would file the old row's gifts
        /// under the new row.
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            if (!Form.RbBind.IsChecked)
            {
                isSaveUpIndex = false;
                Grid.SaveData();//Whether the Grid has no data, still saving first, because it need focus.
                isSaveUpIndex = true;
                SaveToRecord();//将当前值存到resultList中
                tmpGridData = GridUp.SelectedRowData;
                // An upper row that isUpNull judges empty maps to key 0, so ReadFromRecord then
                // loads any gifts stored under upindex 0.
                tmpGridUpindex = isUpNull(GridUp.SelectedRowData) ? 0 : GridUp.SelectedRowData.GetValue<int>("upnumber", 0);
                ReadFromRecord(isUpNull(GridUp.SelectedRowData) ? 0 : GridUp.SelectedRowData.GetValue<int>("upnumber", 0));
            }
        }
        /// <summary>
        /// Copies the gift grid into resultList, storing a clone of each row that is not isNull and
        /// has a code or name. Each stored row is tagged with rowid and upindex so it can later be
        /// read back for its upper row.
        /// </summary>
        private void SaveToRecord()
        {
            IList idata;
            if (Form.RbBind.IsChecked)//如果勾选了全部商品，将表格中的值counter
            {
                // Bundle mode rebuilds resultList from scratch: records of every upper row are
                // dropped, and each kept gift gets upindex 0.
                resultList.Clear();
                idata = CarpaClient.Common.SalesCommon.SaveData(Form.Grid, DoSelectionBeforeChanged);
                for (int i = 0; i < idata.Count; i++)
                {
                    IHashObject data = new HashObject();
                    data = ((IHashObject)idata[i]).Clone();
                    if (!isNull(data))
                    {
                        if (!string.IsNullOrEmpty(data.GetValue<string>("pusercode")) || !string.IsNullOrEmpty(data.GetValue<string>("pfullname")))
                        {
                            // dlyorder comes from the current upper row, or is empty when isUpNull
                            // judges it empty. rowid is the index in the saved list and counts
                            // skipped blank rows too.
                            data["dlyorder"] = isUpNull(tmpGridData) ? string.Empty : tmpGridData.GetValue<string>("dlyorder", string.Empty);
                            data["rowid"] = i;
                            data["upindex"] = 0;
                            resultList.Add(data);
                        }
                    }
                }
            }
            else//如果没有勾选全部商品，取得上表当前行的UpNumber，并且和resultlist中对应的UpNumber相对应
            {
                //将表格中，除当前行的其它行保存显示到Datagrid上
                for (int i = resultList.Count - 1; i >= 0; i--)
                {
                    // Example: tmpGridUpindex is 3, resultList holds two records with upindex 3
                    // and one with 5, and the grid rows are A, blank, B. The two old records are
                    // removed, A and B are added with upindex 3 and rowid 0 and 2, and the upindex
                    // 5 record is left as it was.
                    if (resultList[i].GetValue<int>("upindex") == tmpGridUpindex)
                        resultList.Remove(resultList[i]);
                }
                IList idata1 = CarpaClient.Common.SalesCommon.SaveData(Form.Grid, DoSelectionBeforeChanged);
                // With key 0, the old records are removed and the grid is still saved, but nothing
                // is added back. Gifts entered while no upper row is current are therefore not
                // kept.
                if (tmpGridUpindex == 0)
                    return;
                for (int i = 0; i < idata1.Count; i++)
                {
                    IHashObject data = new HashObject();
                    data = ((IHashObject)idata1[i]).Clone();
                    if (!isNull(data))
                    {
                        if (!string.IsNullOrEmpty(data.GetValue<string>("pusercode")) || !string.IsNullOrEmpty(data.GetValue<string>("pfullname")))
                        {
                            data["dlyorder"] = isUpNull(tmpGridData) ? string.Empty : tmpGridData.GetValue<string>("dlyorder", string.Empty);
                            data["rowid"] = i;
                            data["upindex"] = tmpGridUpindex;
                            resultList.Add(data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the gift grid with clones of every record whose upindex matches, forcing key 0 in
        /// bundle mode. An empty resultList first sets DataSource to null, after which the grid is
        /// given an empty list.
        /// </summary>
        private void ReadFromRecord(int UpRowindex)
        {
            if (Form.RbBind.IsChecked)
                UpRowindex = 0;
            IHashObjectList data = new HashObjectList();
            if (resultList.Count == 0)
            {
                Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
                Form.Grid.DataSource = null;
                Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
            }
            foreach (IHashObject item in resultList)
            {
                if (item.GetValue<int>("upindex", 0) == UpRowindex)
                    data.Add(item.Clone());
            }
            Form.Grid.SelectionBeforeChanged -= DoSelectionBeforeChanged;
            Form.Grid.DataSource = data;
            Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;
        }
        /// <summary>
        /// Routes grid edits by grid name. Grid and GridUp2 save at once; the save is instead
        /// queued through Dispatcher.BeginInvoke when RwoWillDelete reports a row marked for
        /// deletion and isWillDelete is set. GridUp only queues the saveTag update and the
        /// SetCondEnabled call.
        /// </summary>
        internal void DoGridChange(object sender, EventArgs e)
        {
            XWGrid tmpGird = (XWGrid)sender;
            if (tmpGird.Name == "GridUp2" || tmpGird.Name == "Grid")
            {
                //Judge whether there is any will-be-deteleted on this rowdata.
                if (ClientBillUtils.RwoWillDelete(tmpGird, "pfullname", "pusercode") && isWillDelete)
                {
                    //Modify rowdata No.1, without current row
                    tmpGird.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        saveTag = true;
                        tmpGird.SaveData();//Modify rowdata No.2, commit and update will-be-deleted grid.  Take effect in XiW @ XWGrid.cs-_MultiValueItemsSourcePropertyUpdated(object sender, EventArgs e).
                        SetCondEnabled(GridIsEmpty() && (billOpenState == 0 || billOpenState == CarpaServer.Common.Proxy.BillOpenState.AskApprove)); //放到xiW中 tmpGird.SaveData() 后面执行.    
                    }));
                }
                else
                {
                    saveTag = true;
                    tmpGird.SaveData();
                    // SetCondEnabled receives true only when GridIsEmpty holds and billOpenState
                    // is 0 or AskApprove.
                    SetCondEnabled(GridIsEmpty() && (billOpenState == 0 || billOpenState == CarpaServer.Common.Proxy.BillOpenState.AskApprove));
                }
            }
            else if (tmpGird.Name == "GridUp")
            {
                // Nothing is saved for GridUp. The queued call runs on the dispatcher after the
                // current change event returns.
                tmpGird.Dispatcher.BeginInvoke(new Action(() =>
                {
                    saveTag = true;
                    SetCondEnabled(GridIsEmpty() && (billOpenState == 0 || billOpenState == CarpaServer.Common.Proxy.BillOpenState.AskApprove));
                }));
            }
        }

    }
}
