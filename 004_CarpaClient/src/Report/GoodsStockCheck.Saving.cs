/*
 * Validates and saves a stock-count grid, handles closing the page, and runs the location and
 * batch pickers that fill grid rows. SaveData runs SnCheckData, then CheckGridData, then a server
 * check that the count still exists, and only then sends rows to Service.SaveCheckData. The
 * notSave flag is shared by SaveData, DoClosing and DoCheckToOverClick to mark that no unsaved
 * change is pending. PageParams "ptypecheck" picks between the whole grid (0) and only rows marked
 * "√" (1). Picker dialogs report back through Ok/Closed handlers, guarded by a local isClosed
 * flag, and DealBatchData writes the chosen batch into the grid and calls LoopTcList for the next
 * selected item.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CarpaClient.Tc;
using CarpaClient.Vch;
using CarpaClient.Other;

namespace CarpaClient.Report
{
    public partial class GoodsStockCheck : CarpaClientScheme.Report.BaseReportPage<GoodsStockCheckServiceProxy>
    {
        #region 存盘方法
        /// <summary>
        /// 存盘方法
        /// </summary>
        /// <param name="directSave">是否忽略已保存标志直接存盘</param>
        /// <returns>true失败,false非失败</returns>
        private bool SaveData(bool directSave=false)
        {
            // Unless directSave is set, an already-saved page returns true at once. Callers read
            // true as "go on" (DoClosing closes the form, DoCheckToOverClick moves to the table).
            // False means a check stopped the save.
            if (!directSave && notSave==true)
                return true;
            // Serial-number and row checks return true when a row fails. Each one has already
            // shown its own message, so the save just stops here.
            if (SnCheckData()) return false;
            if (CheckGridData(MainForm.Grid.SaveData())) return false;
            // QueryCheckCount returning true is handled as "this count no longer exists on the
            // server". Leftover data is removed and the user is asked to leave. notSave is set
            // before Form.Close so DoClosing does not offer to save again.
            if (Service.QueryCheckCount(PageParams.GetValue<string>("updatetag"), PageParams.GetValue<string>("ktypeid"), PageParams.GetValue<string>("pdmode", String.Empty)) == true)
            {
                Service.DeleteCheckData(PageParams);
                GraspMessageBox.Show("该盘点已经被删除，请退出窗口！", delegate()
                {
                    notSave = true;
                    Form.Close();
                });
                return false;
            }
            // In whole-grid mode (ptypecheck 0) the stored count data is deleted first, so the
            // full grid that follows replaces it.
            if (PageParams.GetValue<int>("ptypecheck") == 0) 
                Service.DeleteCheckData(PageParams);
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // The warehouse and operator records are looked up from the base-info cache by id, so
            // the server gets both ids and record numbers.
            PageParams["krec"] = AppUtilsClient.GetBaseInfoCacheRecord("ktype", ktypeid, "krec").GetValue<int>(ktypeid);
            PageParams["erec"] = AppUtilsClient.GetBaseInfoCacheRecord("etype", UserInfo.UserID, "erec").GetValue<int>(UserInfo.UserID);
            PageParams["etypeid"] = UserInfo.UserID;            
            // Tells the server whether the data holds unsaved edits. This is read before notSave
            // is updated below.
            PageParams["pdDataChanged"] = !notSave;
            IList list = new HashObjectList();
            // Mode 0 sends every grid row. Any other mode sends only rows whose "issel" cell
            // equals "√". A row with no "issel" value would make Equals fail on null here.
            if (PageParams.GetValue<int>("ptypecheck") == 0)
                list = MainForm.Grid.SaveData();
            else
            {
                string strChecked = "√";
                foreach (IHashObject gridRow in MainForm.Grid.SaveData())
                {
                    if (gridRow.GetValue<string>("issel").Equals(strChecked))
                    {
                        list.Add(gridRow);
                    }
                }
            }
 
            // Each negative result code from -101 to -108 is matched to its own message through
            // UIUtils.CheckError. For -107 and -108 the text uses the configured location type
            // name.
            int result = Service.SaveCheckData(list, PageParams);
            UIUtils.CheckError(result == -102, "有数据已经被分类，不能存盘！");
            UIUtils.CheckError(result == -101, "有数据已经被删除，不能存盘！");
            UIUtils.CheckError(result == -103, "有数据已经是服务品，不能存盘！");
            UIUtils.CheckError(result == -104, "有商品的明细码属性或成本算法发生变化了，不能存盘！");
            UIUtils.CheckError(result == -105, "有商品的序列号属性或成本算法发生变化了，不能存盘！");
            UIUtils.CheckError(result == -106, "有商品已经被盘点，不能存盘！");
            UIUtils.CheckError(result == -107, "有商品的" + SysData.KwTypeName+ "属性发生变化了，不能存盘！");
            UIUtils.CheckError(result == -108, "有商品的" + SysData.KwTypeName + "不存在，不能存盘！");
            // Only result 0 marks the page as saved. Any other code not listed above still reaches
            // the final return true without setting notSave.
            if (result == 0)
            {
                notSave = true;
            }

            return true;
        }
        #endregion

        #region 存盘前检查GirdRow值
        /// <summary>
        /// 存盘前检查GirdRow值
        /// </summary>
        /// <param name="gridData"></param>
        private bool CheckGridData(IList gridData)
        {
            // Flag becomes true at the first failing row, and the loop stops there. The caller
            // treats true as "do not save".
            bool Flag = false;
            string sPtypeID = string.Empty;
            string sPtypeType = string.Empty;
            string sPgMancode = string.Empty;
            string sSnMancode = string.Empty;
            foreach (IHashObject jTemp in gridData)
            {
                // Rows without a product id are skipped. When ptypecheck is 1, only rows marked
                // "√" are checked.
                if (!string.IsNullOrEmpty(jTemp.GetValue<string>("ptypeid")) && ((PageParams.GetValue<int>("ptypecheck") != 1)
                    || (jTemp.GetValue<string>("issel") == "√")))//分类模式只为选中商品计算
                {
                    // Any one of the six quantity or amount fields above 999999999 blocks the
                    // save. For example, checkednumber 1000000000 fails while 999999999 passes.
                    if (jTemp.GetValue<decimal>("checkednumber") > 999999999 || jTemp.GetValue<decimal>("total") > 999999999
                        || jTemp.GetValue<decimal>("plqty") > 999999999 || jTemp.GetValue<decimal>("pltotal") > 999999999
                        || jTemp.GetValue<decimal>("pgholqty") > 999999999 || jTemp.GetValue<decimal>("checksideqty") > 999999999)
                    {
                        GraspMessageBox.Show("存在超大数据，不能存盘！");
                        Flag = true;
                        break;
                    }
                    sPtypeID += (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", jTemp.GetValue<string>("ptypeid"), "prec")).ToString() + ",";
                    sPtypeType += jTemp.GetValue<string>("ptypetype") + ",";
                    if (SysData.TraDevVersion == 2)
                        sPgMancode += jTemp.GetValue<string>("pgmancode") + ",";
                    if (SysData.TraDevVersion == 3)
                        sSnMancode += jTemp.GetValue<string>("snmancode") + ",";
                    // Outside selected-rows mode, rows whose pgmancode is 1 must pass
                    // ClientBillUtils.CheckBillDetaiEqual on checkednumber. That call fills s with
                    // the message shown to the user.
                    if (PageParams.GetValue<int>("ptypecheck") != 1)
                    {
                        var s = "";
                        if (jTemp.GetValue<int>("pgmancode")==1 && !ClientBillUtils.CheckBillDetaiEqual(MainForm.Grid, "checkednumber",
                            0, jTemp.GetValue<int>("__rowIndex"), ref s, 4,1))
                        {
                            Flag = true;
                            GraspMessageBox.Show(s);
                            break;
                        }
                    }
                    // With TraDevVersion 4, a product that IsKwManCode flags must have a location
                    // type. The row number shown is __rowIndex + 1, so __rowIndex 0 appears as row
                    // 1.
                    if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(jTemp.GetValue<string>("ptypeid", string.Empty)) &&
                        string.IsNullOrEmpty(jTemp.GetValue<string>("kwtypeid", string.Empty)))
                    {
                        Flag = true;
                        GraspMessageBox.Show(string.Format("第{0}行{1}不能为空！",jTemp.GetValue<int>("__rowIndex")+1,SysData.KwTypeName));
                        break;
                    }
                    // When stock locations are enabled for this page, a row with a nonzero checked
                    // quantity needs a stock location. Rows counted as 0 may leave it empty.
                    if (SysCon.UseStockLocation && IsUseSL && string.IsNullOrEmpty(jTemp.GetValue<string>("sltypeid", string.Empty)) &&
                        FormatData.GetHashObject<decimal>(jTemp, "checkednumber", 0) != 0)
                    {
                        Flag = true;
                        GraspMessageBox.Show(string.Format("第{0}行{1}不能为空！", jTemp.GetValue<int>("__rowIndex") + 1, "货位"));
                        break;
                    }
                }
            }
            return Flag;
        }
        #endregion

        #region 检查序列号
        /// <summary>
        /// 检查序列号
        /// </summary>
        private bool SnCheckData()
        {
            bool mflag = false;
            // Serial checks run only when TraDevVersion is 3 and checkmode is nonzero. Otherwise
            // the method reports no failure.
            if (SysData.TraDevVersion != 3 || PageParams.GetValue<int>("checkmode") == 0)
            {
                return mflag = false;
            }
            IList gridData = MainForm.Grid.SaveData();
            foreach (IHashObject jTemp in gridData)
            {
                // Rows with a product id are checked. When ptypecheck is 1, only rows whose
                // "issel" is not "√" are included, and the loop stops at the first product CheckSn
                // rejects.
                if (!string.IsNullOrEmpty(jTemp.GetValue<string>("ptypeid")) && ((PageParams.GetValue<int>("ptypecheck") != 1)
                    || (jTemp.GetValue<string>("issel") != "√")))
                {
                    if (!CheckSn(jTemp.GetValue<string>("ptypeid"), jTemp.GetValue<IList>("sndetails")))
                    {
                        mflag = true;
                        break;
                    }
                }
            }
            //有不能存盘的额商品内码
            if (mflag)
            {
                // On failure a modal error page opens with tmpId and errorNum set to -100, and
                // true is returned so SaveData stops.
                ShowErrorAction showError = new ShowErrorAction();
                showError.PageParams["tmpId"] = -100;
                showError.PageParams["errorNum"] = -100;
                showError.ExecuteModal();
                mflag = true;
            }
            return mflag;
        }
        #endregion

        #region 检查序列号
        /// <summary>
        /// 检查序列号
        /// </summary>
        /// <param name="snlist"></param>
        private bool CheckSn(string ptypeid, IList snlist)
        {
            bool result = true;
            string sSn = string.Empty;
            // A row without a serial list passes. A list with zero entries leaves sSn empty and
            // fails on the next check.
            if (snlist == null) return true;
            for (int i = 0; i < snlist.Count; i++)
            {
                // Builds a quoted, comma-separated list. For serials A and B this gives
                // "'A','B',".
                sSn = sSn + "'" + ((IHashObject)snlist[i]).GetValue<string>("snno") + "',";
            }
            if (sSn == string.Empty) return false;
            // Drops the first character and the last two. "'A','B'," (length 9) becomes
            // Substring(1, 7) = "A','B", with the outer quotes left for the server query to add.
            if (sSn.Substring(sSn.Length - 1) == ",")
            {
                sSn = sSn.Substring(1, sSn.Length - 2);
            }
            IHashObject pTmp = new HashObject();
            pTmp["ptypeid"] = ptypeid;
            pTmp["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            pTmp["updatetag"] = PageParams.GetValue<string>("updatetag", string.Empty);
            pTmp["enddate"] = PageParams.GetValue<string>("enddate", string.Empty);
            pTmp["cksnnostr"] = sSn;
            pTmp["etypeid"] = UserInfo.UserID;
            pTmp["pdmode"] = PageParams.GetValue<string>("pdmode", string.Empty);
            // The server decides whether the serials are acceptable for this product, warehouse,
            // count tag, end date, operator and count mode. Only a false reply fails the row.
            if (Service.CheckSnExist(pTmp) == false)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region 转到部分商品盘点

        /// <summary>
        /// 转到部分商品盘点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCheckToOverClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            var gridData = MainForm.Grid.SaveData();
            // At least one row must be marked "√" before switching. Otherwise CheckError raises
            // the hint message.
            UIUtils.CheckError(!ClientBillUtils.TransformList(gridData).Any(a => a.GetValue<string>("issel", string.Empty) =="√"), "请在将要转换的商品的选中列双击,作选中标志！");
            GraspMessageBox.Confirm("是否保存当前仓库的盘点数据？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    // Switches to selected-rows mode and clears notSave so SaveData does not skip
                    // as already saved. The table view opens only when SaveData returns true.
                    PageParams["ptypecheck"] = 1;
                    notSave = false;
                    if (!SaveData(false)) return;
                    DoCheckedTableClick(sender, e);
                }
            });
        }
        #endregion

        #region 判断是否有数据改变
        private bool IsChanged()
        {
            // An empty grid and whole-grid mode both count as unchanged.
            if (MainForm.Grid.RowCount < 1)
                return false;
            if (PageParams.GetValue<int>("ptypecheck") == 0)
                return false;
            bool changed = false;
            // Returns true only when no row is marked "√". The first marked row sets false and
            // ends the loop. For example, rows "", "√" give false, while rows "", "" give true.
            foreach (IHashObject jTemp in MainForm.Grid.SaveData())
            {
                if (jTemp.GetValue<string>("issel") != "√")
                {
                    changed = true;
                }
                else
                {
                    changed = false;
                    break;
                }
            }
            return changed;
        }
        #endregion

        #region 处理窗体关闭事件
        /// <summary>
        /// 处理窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClosing(object sender, CancelEventArgs e)
        {
            // The default close is always cancelled, and every path that should close calls
            // MainForm.Close(true). Choosing Cancel in the prompt therefore leaves the page open.
            e.Cancel = true;
            if (!IsChanged())
            {
                if (notSave == false)//如果点了保存就执行
                {
                    string msg = "是否保存当前仓库的盘点数据？";
                    string[] buttonArray = { "是(Y)", "否(N)", "取消(C)" };
                    bool repeatRecord = true;
                    // Button index 0 is Yes, 1 is No, and 2 is Cancel, which falls through both
                    // branches and does nothing.
                    MessageBoxAskClosedHandler notify = new MessageBoxAskClosedHandler(delegate(int result)
                        {
                            if (result == 0)
                            {
                                // Before saving on Yes, the server must confirm the warehouse is
                                // still in count mode. If not, the form stays open with a message.
                                if (!Service.IsCheckMode(PageParams))
                                {
                                    GraspMessageBox.Show("仓库：【'" + PageParams.GetValue<string>("kfullname", string.Empty) + "'】分量盘点已经结束，无法保存当前盘点！"); return;
                                }
                                // The form closes only if SaveData returns true. A failed check
                                // keeps it open for correction.
                                if (SaveData(false))
                                    MainForm.Close(true);
                            }
                            if (result == 1)
                            {
                                MainForm.Close(true);
                            }
                        });
                    GraspMessageBox.Ask(msg, buttonArray, repeatRecord, notify);

                }
                else
                {
                    MainForm.Close(true);
                }
            }
            else
            {
                MainForm.Close(true);
            }
        }
        #endregion

        #region 给static静态列表FPtypeList赋值

        /// <summary>
        /// 给static静态列表FPtypeList赋值
        /// </summary>
        private void SetListValue()
        {
            // Stores the current grid rows in FPtypeList. DealBatchData calls this before
            // CheckTypeID, which can then compare against the latest grid contents.
            FPtypeList = MainForm.Grid.SaveData();
        }
        #endregion

        /// <summary>
        /// 设置明细表，以商品编号和商品名称替换原有的明细字段。
        /// </summary>
        /// <param name="form">当前窗体</param>
        /// <param name="e">明细表设置参数</param>
        public override void DoInitDetailList(Form form, ReportInitDetailListEventArgs e)
        {
            // The default code and name fields are removed, then re-added bound to pusercode and
            // pfullname, before the base setup runs.
            e.RemoveDetailField("商品编号");
            e.RemoveDetailField("商品名称");
            e.AddDetailField("商品编号", "pusercode", true);
            e.AddDetailField("商品名称", "pfullname", true);
            
            base.DoInitDetailList(form, e);
        }

        private void LoadSnDetailData(string cmode, string ktypeid)
        {
          

            // Serial details are loaded only for TraDevVersion 3.
            int goodsOrderID = 0;
            int rowIndex = -1;
            if (SysData.TraDevVersion != 3)
                return;
            IHashObject pData = new HashObject();
            pData["cmode"] = cmode;
            pData["ktypeid"] = ktypeid;
            // An empty ptypeid asks for the serials of every product in this warehouse and mode in
            // one call. They are then shared out to rows by goodsorderid.
            pData["ptypeid"] = string.Empty;
            IList snList = Service.LoadSnDetailData(pData);
            IList snDetails = null;
            IList gridData = MainForm.Grid.SaveData();
            // For each grid row, every serial whose goodsorderid matches is collected, giving rows
            // × serials comparisons. A row with no match is skipped because snDetails stays empty.
            for (int i = 0; i < gridData.Count; i++)
            {
                snDetails = new ArrayList();
                goodsOrderID = ((IHashObject)gridData[i]).GetValue<int>("goodsorderid");
                for (int j = 0; j < snList.Count; j++)
                {
                    if (((IHashObject)snList[j]).GetValue<int>("goodsorderid") == goodsOrderID)
                    {
                        rowIndex = i;
                        snDetails.Add((IHashObject)snList[j]);
                    }
                }
                if (rowIndex != -1 && snDetails.Count != 0)
                {
                    ReportCommon.setsn(MainForm.Grid, rowIndex, snDetails);
                }
            }
        }
        private void ShowKwTc(int beginRowIndex, int newRowIndex, int rowIndex, IHashObject rowData)
        {
            // If the row already carries a location type, no picker is shown, and a one-entry list
            // is built from the row's own fields.
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("kwtypeid", string.Empty)))
            {
                var kwList = new HashObjectList();
                var kw = new HashObject();
                kw["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                kw["kwusercode"] = rowData.GetValue<string>("kwusercode", string.Empty);
                kw["kwfullname"] = rowData.GetValue<string>("kwfullname", string.Empty);
                // ucode picks the barcode key. 1 gives kwbarcode1, 2 gives kwbarcode2, and any
                // other value, including a missing one read as 0, gives kwbarcode.
                switch (rowData.GetValue<int>("ucode", 0))
                {
                    case 1:
                        kw["kwbarcode1"] = rowData.GetValue<string>("ubarcode");
                        break;
                    case 2:
                        kw["kwbarcode2"] = rowData.GetValue<string>("ubarcode");
                        break;
                    default:
                        kw["kwbarcode"] = rowData.GetValue<string>("ubarcode");
                        break;
                }
                kwList.Add(kw);
                DealKwPtypeInfo(beginRowIndex, newRowIndex, rowIndex, rowData, kwList);
            }
            else 
            {
                bool okFlag = false;
                bool isClosed = false;
                // Otherwise a modal picker opens. Ok only records acceptance, and the Closed
                // handler does the work once, guarded by isClosed.
                TcBasePageAction action = GetTargetTcAction(rowData);
                action.ExecuteModal();
                action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object send, CancelEventArgs arg)
                {
                    okFlag = true;
                });

                action.Form.Closed += new EventHandler(delegate(object sender1, EventArgs e1)
                {
                    if (isClosed)
                        return;
                    // On Ok, the picker's returned rows, possibly several products, go to
                    // DealKwPtypeInfo.
                    if (okFlag)
                    {
                        var tcAction = (TcBasePageAction)action.Form.Action;
                        DealKwPtypeInfo(beginRowIndex, newRowIndex, rowIndex, rowData, tcAction.ReturnRowDataList);
                        isClosed = true;//ptyplist为多条商品的记录
                        return;
                    }

                    // Without Ok, the row's stock, amount and batch fields are reset to zero and
                    // empty before the product is placed again.
                    rowData["stockqty"] = 0;
                    rowData["qty"] = 0;
                    rowData["total"] = 0;
                    rowData["pretotal"] = 0;
                    rowData["goodsorderid"] = 0;
                    rowData["goodsorder"] = 0;
                    rowData["goodsid"] = 0;
                    rowData["goodsbatchid"] = string.Empty;

                    UpdateData(rowData, rowData, rowIndex);
                    // CheckTypeID gives a negative value when the product is not already in the
                    // grid, and then the product is loaded into this row. Otherwise selection
                    // moves to the existing row.
                    newRowIndex = CheckTypeID(rowData);
                    if (newRowIndex < 0)
                    {
                        LoadOnePtype(rowData, rowIndex);
                    }
                    else
                    {
                        beginRowIndex = newRowIndex;
                    }
                    MainForm.Grid.SelectedRowIndex = beginRowIndex;
                    //选中checkednumber
                    SetGridRowFocus();
                    isClosed = true;
                });
            }
        }

        public void SetGridRowFocus()
        {
            //选中数量列
            MainForm.Grid.Dispatcher.BeginInvoke(() =>
            {
                // When stock locations are on and the warehouse record has usesl "1", a selected
                // row with no stock location and a visible slusercode column gets focus there
                // first. Otherwise checkednumber is focused.
                if (SysCon.UseStockLocation)
                {
                    string ktypeid = PageParams.GetValue<string>("ktypeid");
                    bool isUseSl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "usesl").ToString() == "1";
                    if (isUseSl)
                    {
                        IHashObject rowData = MainForm.Grid.SelectedRowData;
                        if (rowData == null|| rowData.Count==0 ) return;
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("sltypeid", "")) && ClientBillUtils.GirdColumnIsVisible(MainForm.Grid, "slusercode"))
                        {
                            MainForm.Grid.FocusSelectedRowColumn("slusercode");
                            return;
                        }
                    }
                }
                MainForm.Grid.FindColumn("checkednumber").Focus();
            });
        }

        private void ShowBatchPtype(IHashObjectList selectList, int index, int targetIndex, int beginRowIndex,
            IHashObject rowData, string basetype="kw")
        {
            IHashObject initData = new HashObject();
            initData["clib"] = "P";
            initData["ptypeid"] = rowData.GetValue<string>("ptypeid");
            initData["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            initData["sltypeid"] = rowData.GetValue<string>("sltypeid", string.Empty);
            initData["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
            initData["kwmancode"] = FormatData.GetHashObject<int>(rowData, "kwmancode", 0);
            initData["lmode"] = rowData.GetValue<int>("costmode", 0);
            initData["enddate"] = PageParams.GetValue<string>("enddate");
            initData["pdmode"] = PageParams.GetValue<string>("pdmode", string.Empty);
            // IsSLtypeVisible is passed as 1 or 0 for the batch page. fromtc marks that the
            // request comes from the location-picker flow, unlike the other overload.
            initData["IsSLtypeVisible"] = IsUseSL ? 1 : 0;
            initData["fromtc"] = true;
            bool okFlag = false;
            bool isClosed = false;

            IHashObject ptypeBatch = null;
            CheckGoodsBatchAction action = new CheckGoodsBatchAction();
            initData.CopyTo(action.PageParams);
            // With TraDevVersion 4, GetShowBatchFlag can skip the dialog. A value of 0 or more
            // means no dialog is shown, positive takes action.GoodsTemp, and 0 passes null. A
            // negative value falls through to the modal dialog.
            if (SysData.TraDevVersion == 4)
            {
                var showFlag = action.GetShowBatchFlag();
                if (showFlag >= 0)
                {
                    okFlag = showFlag > 0;
                    ptypeBatch = okFlag ? action.GoodsTemp : null;
                    DealBatchData(selectList, index, targetIndex, beginRowIndex, rowData, ref isClosed, ptypeBatch, basetype);
                    return;
                }
            }
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(Object send, CancelEventArgs arg)
            {
                okFlag = true;
            });
            // The Closed handler passes isClosed by ref to DealBatchData, which sets it once the
            // row is handled, so a repeated Closed does nothing.
            action.Form.Closed += new EventHandler(delegate(Object send2, EventArgs arg2)
            {
                if (isClosed)
                    return;
                ptypeBatch = okFlag ? action.GoodsTemp : null;

                DealBatchData(selectList, index, targetIndex, beginRowIndex, rowData, ref isClosed, ptypeBatch, basetype);
            });
        }

        private void DealBatchData(IHashObjectList selectList, int index, int targetIndex, int beginRowIndex, IHashObject rowData, ref bool isClosed, IHashObject ptypeBatch,
            string basetype = "kw")
        {
            // No batch chosen: DoNullPtypeBatch fills an empty batch from the row. A negative
            // goodsorder then ends the chain without moving to the next item.
            if (ptypeBatch == null)
            {
                ptypeBatch = new HashObject();
                DoNullPtypeBatch(rowData, ptypeBatch);
            }
            if (ptypeBatch.GetValue<int>("goodsorder")<0)
                return;
            ptypeBatch["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            ptypeBatch["enddate"] = PageParams.GetValue<string>("enddate");
            SetListValue();
            // isBlock is set when the batch quantity is 0 or its szmode is "NEW".
            isBlock = ((ptypeBatch.GetValue<decimal>("qty") == 0) || (ptypeBatch.GetValue<string>("szmode") == "NEW"));
            var rowIndex = 0;
            int newRowIndex = CheckTypeID(ptypeBatch);
            if (newRowIndex < 0)
            {
                UpdateData(rowData, ptypeBatch, beginRowIndex);
                // The target row is beginRowIndex plus the count of items already placed. For
                // example, begin 3 with 2 placed gives row 5. Past DefaultRowCount, when that is
                // above 1, the chain stops.
                rowIndex = beginRowIndex + targetIndex;
                if (rowIndex > MainForm.Grid.DefaultRowCount && MainForm.Grid.DefaultRowCount > 1)
                {
                    return;
                }
                var modifyData = MainForm.Grid.FindRowData(rowIndex);
                // The first item, or a row whose location type matches, overwrites the target row.
                // Later items with a different location type are inserted instead.
                if (index == 0 || (modifyData != null && modifyData.GetValue<string>("kwtypeid", string.Empty) == rowData.GetValue<string>("kwtypeid", string.Empty)))
                {
                    MainForm.Grid.ModifyRowData(rowIndex, rowData, true);
                }
                else
                {
                    MainForm.Grid.InsertRowData(rowIndex, rowData);
                }
                targetIndex++;
            }
            else
            {
                // If the product is already in the grid and it is the only selection, focus jumps
                // to that row's checkednumber and the chain ends. With several selections it is
                // skipped, and the offset grows only when it is the begin row.
                if (selectList.Count == 1)
                {
                    MainForm.Grid.SelectedRowIndex = newRowIndex;
                    MainForm.Grid.FocusSelectedRowColumn("checkednumber");
                    return;
                }
                else
                {
                    if (beginRowIndex == newRowIndex)
                        targetIndex++;
                }
            }

            isClosed = true;
            // For serial-tracked products, a "NEW" batch carries its own serial list. Otherwise
            // SetSnDetailData fills serials for rowIndex, which stays 0 when the product was
            // already present.
            if (SysData.TraDevVersion == 3)
            {
                if (ptypeBatch.GetValue<string>("szmode", string.Empty) == "NEW")
                {
                    var snDetails = ptypeBatch.GetValue<IList>("sndetails", null);
                    ReportCommon.setsn(MainForm.Grid, rowIndex, snDetails);
                }
                else
                    SetSnDetailData(rowIndex, false);
            }
            // Continues with the next selected item. The chain ends when a picker is cancelled
            // with a negative goodsorder or a stop condition above returns early.
            LoopTcList(selectList, index + 1, targetIndex, beginRowIndex, basetype);
        }

        /// <summary>
        /// Same batch lookup as the overload above, without the fromtc flag. It hands off to
        /// DealKwBatchData and keeps the row indexes chosen by the location flow.
        /// </summary>
        private void ShowBatchPtype(int beginRowIndex, int newRowIndex, int rowIndex, IHashObject ptypeData)
        {
            IHashObject initData = new HashObject();
            initData["clib"] = "P";
            initData["ptypeid"] = ptypeData.GetValue<string>("ptypeid");
            initData["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            initData["sltypeid"] = ptypeData.GetValue<string>("sltypeid", string.Empty);
            initData["kwtypeid"] = ptypeData.GetValue<string>("kwtypeid", string.Empty);
            initData["kwmancode"] = FormatData.GetHashObject<int>(ptypeData, "kwmancode", 0);
            initData["lmode"] = ptypeData.GetValue<int>("costmode", 0);
            initData["enddate"] = PageParams.GetValue<string>("enddate");
            initData["pdmode"] = PageParams.GetValue<string>("pdmode", string.Empty);
            initData["IsSLtypeVisible"] = IsUseSL ? 1 : 0;
            bool okFlag = false;
            bool isClosed = false;

            IHashObject ptypeBatch = null;
            CheckGoodsBatchAction action = new CheckGoodsBatchAction();
            initData.CopyTo(action.PageParams);
            // The same TraDevVersion 4 shortcut applies: a flag of 0 or more settles the batch
            // without showing the dialog.
            if (SysData.TraDevVersion == 4)
            {
                var showFlag = action.GetShowBatchFlag();
                if (showFlag >= 0)
                {
                    okFlag = showFlag > 0;
                    ptypeBatch = okFlag ? action.GoodsTemp : null;
                    DealKwBatchData(beginRowIndex, newRowIndex, rowIndex, ptypeData, ref isClosed, ptypeBatch);
                    return;
                }
            }
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(Object send, CancelEventArgs arg)
            {
                okFlag = true;
            });
            // As above, isClosed keeps DealKwBatchData from running again if Closed fires after
            // the batch is handled.
            action.Form.Closed += new EventHandler(delegate(Object send2, EventArgs arg2)
            {
                if (isClosed)
                    return;
                ptypeBatch = okFlag ? action.GoodsTemp : null;

                DealKwBatchData(beginRowIndex, newRowIndex, rowIndex, ptypeData, ref isClosed, ptypeBatch);
            });
        }
    }
}
