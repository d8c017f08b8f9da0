/*
 * Handles the commands of a stock-check page that works on the rows of `MainForm.Grid`. It edits a
 * row's counted quantity through a modal unit dialog and ends a partial count by merging and
 * closing the page. It also refreshes book stock from the server and adds goods rows picked in a
 * selector. Every path reads the check settings from `PageParams`, writes into the grid's row
 * objects and clears `notSave` when row data changes. Before any save, ending a partial count and
 * refreshing both check that the check mode is still active and call `SaveData`. Adding goods
 * takes one of two paths: a single pick is handled by `GetPtypeList`, and several picks are sent
 * to the server in one request by `LoopPtypeListMulti`.
 */
using CarpaClient.Vch;
using CarpaClient;
using CarpaClient.Other;
using System;
using GraspControls;
using System.Windows;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using System.Json;
using System.Windows.Threading;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;
using System.Collections.Generic;
using SelneFen;
using Galbenia.Windows;
using GraspControls.Tc;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using SelneFen.Other;
using CarpaClient.Tc;
using Newtonsoft.Json;
using CarpaClientScheme.Report;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Report
{
    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        /// <summary>
        /// Opens the unit-quantity dialog for the selected row and writes the result back into the
        /// same row object. The dialog starts from the row's current `checkednumber`.
        /// </summary>
        private void DocheckedUnitQtyClick(bool isF9 = false)
        {

            // 如果没有选择行，则直接返回。
            if (MainForm.Grid.SelectedRowData == null) return;
            // Rows with a non-zero `snmancode` or `pgmancode` are never edited here. When the call
            // comes from F9, those rows go to `DoubleAfterShowMxmOrSn` instead.
            if (MainForm.Grid.SelectedRowData.GetValue<int>("snmancode") != 0 || MainForm.Grid.SelectedRowData.GetValue<int>("pgmancode") != 0)
            {
                if (isF9)
                    DoubleAfterShowMxmOrSn();
                return;
            }
            IHashObject Params = new HashObject();
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            // `selectObj` is the row object that the Ok handler later changes and passes back
            // through `ModifySelectedRowData`.
            IHashObject selectObj = MainForm.Grid.FindRowData(MainForm.Grid.SelectedRowIndex);
            if (selectObj == null)
                return;
            if (selectObj.GetValue<string>("ptypeid") == null)
                return;
            Params["ptypeid"] = selectObj.GetValue<string>("ptypeid");
            Params["qty"] = FormatData.GetHashObject<decimal>(selectObj, "checkednumber", 0);

            // `pageMode` tells the dialog that it serves a stock check. All of `Params` is copied
            // into the dialog's `PageParams` before it runs.
            Params["pageMode"] = "StockCheck"; //标记单价处理界面类型
            //复制选择对象,特殊模块参数,如:盘点
            Params.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Worked example: a count of 12 against `stockqty` 10 gives `plqty` 2. Outside
                // `IsPYmode`, `pltotal` is then 2 × price 5.00 = 10.00.
                decimal returnqty = FormatData.FormatQty(action.ReturnQty);
                //当前控制数
                var _beforeqty = FormatData.GetHashObject<decimal>(selectObj, "checkednumber", 0);
                // `notSave` is cleared only when the confirmed quantity differs from the one shown
                // before.
                if (returnqty != _beforeqty)
                    notSave = false;
                selectObj["checkednumber"] = returnqty;
                // The mixed-unit quantity is rebuilt by `GetBillMixQty` from the goods id and the
                // new count.
                selectObj["checkedunitqty"] = ClientBillUtils.GetBillMixQty(selectObj.GetValue<string>("ptypeid"),-1,returnqty); 
                selectObj["plqty"] = FormatData.GetHashObject<decimal>(selectObj, "checkednumber", 0) - selectObj.GetValue<decimal>("stockqty");
                if (!IsPYmode)
                {
                    selectObj["pltotal"] = selectObj.GetValue<decimal>("plqty") * FormatData.FormatPrice(selectObj.GetValue<decimal>("price", 0));
                }
                MainForm.Grid.ModifySelectedRowData(selectObj);
            };
            action.Form.Closed += (sender2, e2) =>
            {
                // When the dialog closes, focus moves down one row. It lands on the next row's
                // `checkedunitqty` cell if that row holds goods, and otherwise on the next row's
                // first column.
                int _index = MainForm.Grid.SelectedRowIndex + 1;
                IHashObject _nextobj = MainForm.Grid.FindRowData(_index);
                if (_nextobj != null && !string.IsNullOrEmpty(_nextobj.GetValue<string>("ptypeid")))
                {
                    MainForm.Grid.FocusNextRowColumn("checkedunitqty");
                }
                else
                    MainForm.Grid.FocusNextRowFirstColumn();
            };

        }
        // 全部盘点结束按钮
        internal void DoAllPartCheckClick(object sender, EventArgs e)
        {
            // Ends partial counting for the store. The order is: active check, check-mode check,
            // save, user confirm, merge, history update, close. Each step runs only after the one
            // before it succeeds or calls back.
            AppUtilsClient.CheckActiveThrowMessage();
            if (!Service.IsCheckMode(PageParams))
            {
                GraspMessageBox.Show("仓库：【'" + PageParams.GetValue<string>("kfullname", string.Empty) + "'】分量盘点已经结束，无法保存当前盘点！");
                return;
            }
            // `SaveData(false)` must succeed first, so this user's counts are stored before they
            // are merged.
            if (!SaveData(false))
            {
                return;
            }
            GraspMessageBox.Confirm("注意：分量盘点结束后，所有分量盘点人员将不能再\r\n进行分量模式下数据操作，系统自动转入总量模式。\r\n请确认其它分量盘点人员已经完成分量盘点并保存数\r\n据，然后再“确定”分量盘点结束。", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    Service.PartCheckMerge(PageParams, delegate()
                    {
                        // `allover` is set before `UpdateCheckHistory`, so that call carries the
                        // flag. The page is closed only in that call's callback.
                        PageParams["allover"] = 1;//标识全部盘点结束
                        Service.UpdateCheckHistory(PageParams, delegate()
                        {
                            notSave = true;
                            Form.Close(true);
                        });
                    });
                }
            });

        }
        /// <summary>
        /// Asks whether stock quantities should be refreshed as of the end date. The Refurbish
        /// button is disabled around the `RefurbishGoods` call.
        /// </summary>
        internal void DoRefurbishClick(object sender, EventArgs e)
        {
            GraspMessageBox.Confirm("是否按截止日期更新库存数量？", (onOk) =>
            {
                if (onOk)
                {
                    this.MainForm.FindControl<Button>("Refurbish").IsEnabled = false;
                    RefurbishGoods();
                    this.MainForm.FindControl<Button>("Refurbish").IsEnabled = true;
                }
            });
        }
        /// <summary>
        /// Reloads book quantities from the server and merges them into the current grid rows. It
        /// first makes sure the check mode is still active and saves with `SaveData(true)`.
        /// </summary>
        private void RefurbishGoods()
        {
            int saveFlag = 0;
            if (!Service.IsCheckMode(PageParams))
            {
                GraspMessageBox.Show("仓库：【'" + PageParams.GetValue<string>("kfullname", string.Empty) + "'】分量盘点已经结束，无法保存当前盘点！");
                return;
            }
            if (!SaveData(true))
            {
                return;
            }
            // `datas` holds the current row objects. The server callback changes them in place and
            // does not build a new list.
            var datas = Service.GetDataSource(PageParams);
            // Check mode 0 sends an empty `etypeid`. Any other mode sends the current user's id.
            PageParams["etypeid"] = PageParams.GetValue<int>("checkmode") == 0 ? string.Empty : UserInfo.UserID;
            Service.RefurbishGoods(PageParams, delegate(IList GoodsTable)
            {
                foreach (var item in GoodsTable)
                {
                    var _item = (item as IHashObject);
                    IHashObject source = new HashObject();
                    // Linear search by `id`. If no row matches, `source` stays an empty object,
                    // and the `ptypeid` test below skips that server item.
                    foreach (IHashObject data in datas)
                    {
                        if (_item.GetValue<int>("id") == data.GetValue<int>("id"))
                        {
                            source = data;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(source.GetValue<string>("ptypeid")))
                    {
                        bool hasChanged = false;
                        // In `IsPYmode` only the quantity counts as a change. Otherwise price and
                        // total count too, and on version 2 so does `pgholinqty` against the row's
                        // `stockpgholinqty`.
                        if (IsPYmode)
                        {
                            hasChanged = source.GetValue<decimal>("stockqty") != _item.GetValue<decimal>("qty");
                        }
                        else
                        {
                            hasChanged = source.GetValue<decimal>("stockqty") != _item.GetValue<decimal>("qty") || source.GetValue<decimal>("price") != _item.GetValue<decimal>("price") || source.GetValue<decimal>("total") != _item.GetValue<decimal>("total") ||
                                         //TC开关关闭与开启，记录的字段名称也发生了变化,
                                         (SysData.TraDevVersion == 2 && source.GetValue<decimal>("stockpgholinqty",0) != _item.GetValue<decimal>("pgholinqty",0));
                        }
                        if (hasChanged)
                        {
                            source["stockqty"] = _item.GetValue<string>("qty");
                            if (!IsPYmode)
                            {
                                source["price"] = _item.GetValue<string>("price");
                                source["total"] = _item.GetValue<string>("total");
                                // `pretotal` is recomputed from the new stock quantity, for
                                // example `preprice4` 3.5 × `stockqty` 10 = 35.
                                source["pretotal"] = FormatData.FormatTotal(source.GetValue<decimal>("preprice4") * source.GetValue<decimal>("stockqty"));
                            }
                            source["jobnumber"] = _item.GetValue<string>("jobnumber");
                            source["outfactorydate"] = _item.GetValue<string>("outfactorydate");
                            source["usefulenddate"] = _item.GetValue<string>("usefulenddate");
                            source["goodsbatchid"] = _item.GetValue<string>("goodsbatchid");
                            source["stockpgholinqty"] = _item.GetValue<decimal>("pgholinqty");
                            // `isnew` is set to 0 on every row that is overwritten here.
                            source["isnew"] = 0;
                        }
                        // Any matched row sets the flag, even when nothing changed, so `notSave`
                        // is cleared as soon as one server item matches a row.
                        saveFlag = -1;
                    }
                    if (saveFlag == -1)
                        notSave = false;
                }
                CalUnitQty(datas, true);
                // The loop stops before the last entry of `datas`. For each row it first sets
                // `FGoodsOrderID` and then rebuilds detail data with mode 0.
                for (int i = 0; i < datas.Count - 1; i++)
                {
                    FGoodsOrderID = (datas[i] as IHashObject).GetValue<string>("goodsid", string.Empty);
                    SetPgDetailData(0, datas[i] as IHashObject, i, true);

                }
            });
        }
        // 增加行按钮
        internal void DoAddPtypeClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Selects the last row, or row 0 when the grid is empty, so new goods are placed after
            // the existing rows.
            MainForm.Grid.SelectedRowIndex = MainForm.Grid.RowCount - 1 >= 0 ? MainForm.Grid.RowCount - 1 : 0;
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit xwButtons1 = new GraspXWSelectorEdit();
            IHashObject Params = MainForm.Grid.SelectedRowData ;
            xwButtons1.TypeName = "ptype";
            // With no selected row data the selector allows multiple picks. Otherwise it uses the
            // mode marked in the code as making no server call.
            if (Params == null || Params.Count == 0)
                xwButtons1.ModeName = "multselectandallnoservice";
            else
                xwButtons1.ModeName = "ponenoserver";  //此模式无服务器调用
            SelectorMode mode;
            mode = GraspSelectorManager.FindSelector("ptype", xwButtons1.ModeName).Clone();
            // `ServiceBeforeUnit` is added to the cloned mode. On version 4 it is removed again,
            // together with `DetailUnit`.
            mode.Units.Add(SelectorUnit.ServiceBeforeUnit);
            if (SysData.TraDevVersion == 4)
            {
                mode.Units.Remove(SelectorUnit.ServiceBeforeUnit);
                mode.Units.Remove(SelectorUnit.DetailUnit);
            }
            xwButtons1.Mode = mode.Clone();
            action.Form.Tag = xwButtons1;
            action.PageParams["basetype"] = "p";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            // Selector parameters: `havqty` asks for a stock quantity column and `displaystop`
            // lists stopped items.
            action.PageParams["havqty"] = true; //标识有库存数量列
            action.PageParams["displaystop"] = 1; //显示停用项目
            action.PageParams["modename"] = "multselectandall";
            action.PageParams["ptypetype"] = 1;
            action.PageParams["ptypeid"] = string.Empty;
            action.PageParams["selectormode"] = "ptype";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The confirmed rows go to `GetPtypeListLoop`, which chooses between the single
                // and multi paths.
                GetPtypeListLoop(((TcBasePageAction)action.Form.Action).ReturnRowDataList);
            };
        }
        /// <summary>
        /// Adds the selected goods one at a time. Goods with a cost mode and no `sonnum` go to the
        /// batch dialog. All others are fetched from the server, which returns their rows as of
        /// `PageParams` `ktypeid` and `enddate`.
        /// </summary>
        private void GetPtypeList(IHashObjectList selectPtype)
        {
            int beginRowIndex = MainForm.Grid.SelectedRowIndex;
            int newRowIndex = 0;
            int rowIndex = beginRowIndex;
            // 循环选择的商品
            foreach (var ptypeData in selectPtype)
            {
                ptypeData["goodsbatchid"] = string.Empty;
                ptypeData["showbatch"] = false;
                SetListValue();
                if (ptypeData.GetValue<int>("costmode") != 0 && ptypeData.GetValue<int>("sonnum") == 0)
                {
                    ptypeData["showbatch"] = true;
                    // On version 4, goods with `kwmancode` 1 open `ShowKwTc` instead. The `return`
                    // then stops the loop, so any remaining selected goods are not processed.
                    if (SysData.TraDevVersion == 4 && ptypeData.GetValue<int>("kwmancode", 0) == 1)//商场版支持库位
                    {
                        ShowKwTc(beginRowIndex,
                            newRowIndex,
                            rowIndex,
                            ptypeData);
                        return;
                    }
                    else
                        ShowBatchPtype(beginRowIndex,
                            newRowIndex,
                            rowIndex,
                            ptypeData);
                }
                else
                {
                    ptypeData["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                    ptypeData["enddate"] = PageParams.GetValue<string>("enddate");
                    Service.GetPtypeList(ptypeData,
                        PageParams.GetValue<string>("pdmode", string.Empty),
                        delegate(IList datas)
                        {

                            var ptypeid = ptypeData.GetValue<string>("ptypeid");
                            var sonnum = ptypeData.GetValue<int>("sonnum");
                            // When `sonnum` > 0 or the goods id is empty, the server rows are
                            // collected and appended in one batch. Otherwise each new row is
                            // loaded on its own through `LoadOnePtype`.
                            bool isContinue = (sonnum > 0 || CustomString.Empty(ptypeid)) ? true : false;
                            var loopCount = 0;
                            int selectRowIndex = beginRowIndex;
                            IList noSameBatch = new HashObjectList();
                            foreach (IHashObject selectItem in datas)
                            {
                                // `loopCount` grows only for new rows, so `selectRowIndex` moves
                                // one step past `beginRowIndex` for each row added.
                                selectRowIndex = beginRowIndex + loopCount;
                                if (SysData.TraDevVersion == 2)
                                {
                                    // On version 2, `pgholinqty` is also stored as
                                    // `stockpgholinqty`, the field that `RefurbishGoods` compares.
                                    selectItem["stockpgholinqty"] = selectItem.GetValue<decimal>("pgholinqty");//TC开关关闭与开启，记录的字段名称也发生了变化,
                                    selectItem["pgholinqty"] = selectItem.GetValue<decimal>("pgholinqty");
                                }
                                if (SysCon.UseStockLocation && IsUseSL)
                                {
                                    ClientBillUtils.SetSLtypeValue(selectItem, selectItem.GetValue<string>("sltypeid", ""));
                                }
                                selectItem["goodsbatchid"] = string.Empty;
                                if (!isContinue && SysData.TraDevVersion == 4 &&
                                   selectItem.GetValue<int>("kwmancode", 0) == 1)
                                {
                                    ShowKwTc(selectRowIndex,
                                        newRowIndex, rowIndex, selectItem);
                                    return;
                                }
                                // A negative result from `CheckTypeID` means the item needs a new
                                // row. Any other value is the index of an existing row, which
                                // becomes the selection in the one-at-a-time case.
                                newRowIndex = CheckTypeID(selectItem);
                                //如果是-1则增行
                                if (newRowIndex < 0)
                                {
                                    PageParams["status"] = "N";
                                    if (isContinue)
                                    {
                                        noSameBatch.Add(selectItem);
                                    }
                                    else
                                    {
                                        rowIndex = LoadOnePtype(selectItem, rowIndex);
                                    }
                                    loopCount++;
                                }
                                else
                                {
                                    if (!isContinue)
                                    {
                                        selectRowIndex = newRowIndex;
                                    }

                                }
                                // Detail data is built only for rows added one at a time. Batch
                                // rows get theirs after the grid is rebound below.
                                if (newRowIndex < 0 && !isContinue)
                                {
                                    FGoodsOrderID = selectItem.GetValue<string>("goodsorderid", string.Empty);//将进销存单据ID存储备用
                                    SetPgDetailData(1, selectItem, selectRowIndex, false);
                                    if (SysData.TraDevVersion == 3)
                                        SetSnDetailData(selectRowIndex, false);
                                }
                            }
                            if (noSameBatch.Count != 0)
                            {
                                notSave = false;
                                // Rebuilds the grid as the existing rows, then the new rows, then
                                // a trailing null row. Example: 5 existing rows plus 2 new ones
                                // plus the null give 8 entries, so the selection goes to index 6,
                                // the last real row.
                                IList sourcelist = MainForm.Grid.SaveData();
                                foreach (HashObject obj in noSameBatch)
                                {
                                    sourcelist.Add(obj);
                                }
                                sourcelist.Add(null);
                                selectRowIndex = sourcelist.Count - 2;
                                MainForm.Grid.DataSource = sourcelist;
                                IList AddDetaillist = MainForm.Grid.SaveData();
                                // Detail data is rebuilt for every row after the rebind, not just
                                // for the new rows.
                                for (int i = 0; i < AddDetaillist.Count; i++)
                                {
                                    var item = AddDetaillist[i] as HashObject;
                                    FGoodsOrderID = item.GetValue<string>("goodsorderid", string.Empty);//将进销存单据ID存储备用
                                    SetPgDetailData(1, item, i, false);
                                    if (SysData.TraDevVersion == 3)
                                        SetSnDetailData(i, false);
                                }

                            }
                            // Runs in each server callback, including when every item already
                            // existed.
                            MainForm.Grid.SelectedRowIndex = selectRowIndex;
                            SetGridRowFocus();
                            DoubleAfterShowMxmOrSn();
                        });
                }
            }
        }
        /// <summary>
        /// 获取选择商品列表
        /// </summary>
        /// <param name="selectPtype">商品列表.</param>
        private void GetPtypeListLoop(IHashObjectList selectPtype)
        {
            // `IsContraCostMode` fills `lastCostmode` and reports whether any picked item has a
            // cost mode. A single pick goes to `GetPtypeList`, and more than one goes to
            // `LoopPtypeListMulti`.
            IHashObject lastCostmode = new HashObject();
            bool isContinue = IsContraCostMode(selectPtype, ref lastCostmode);
            if (selectPtype.Count == 1)
            {
                GetPtypeList(selectPtype);
                return;
            }
            LoopPtypeListMulti(selectPtype, lastCostmode, isContinue);

        }
        /// <summary>
        /// Sends all picked goods to the server in one request. `target` is a template with empty
        /// fields plus the store and end date. Every returned row not already in the grid is
        /// appended.
        /// </summary>
        private void LoopPtypeListMulti(IHashObjectList selectPtype,  IHashObject lastObj, bool isCostMode)
        {
            int beginRowIndex = MainForm.Grid.SelectedRowIndex;
            int newRowIndex = 0;
            SetListValue();
            IHashObject target = new HashObject();
            target["cmode"] = string.Empty;
            target["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            target["kwtypeid"] = string.Empty;
            target["ptypeid"] = string.Empty;
            target["price"] = 0;
            target["jobnumber"] = string.Empty;
            target["outfactorydate"] = string.Empty;
            target["usefulenddate"] = string.Empty;
            target["goodsbatchid"] = string.Empty;
            target["goodsorder"] = 0;
            target["qty"] = string.Empty;
            target["enddate"] = PageParams.GetValue<string>("enddate");

            // `status` is set to "N" before the request is sent.
            PageParams["status"] = "N";
            Service.GetPtypeListMulti(selectPtype, target, PageParams.GetValue<string>("pdmode", string.Empty),
                delegate(IList datas)
                {
                    IList noSameBatch = new HashObjectList();
                    foreach (IHashObject selectItem in datas)
                    {

                        if (SysData.TraDevVersion == 2)
                        {
                            selectItem["stockpgholinqty"] = selectItem.GetValue<decimal>("pgholinqty");//TC开关关闭与开启，记录的字段名称也发生了变化,
                            selectItem["pgholinqty"] = selectItem.GetValue<decimal>("pgholinqty");
                        }
                        if (SysCon.UseStockLocation && IsUseSL)
                        {
                            ClientBillUtils.SetSLtypeValue(selectItem, selectItem.GetValue<string>("sltypeid", ""));
                        }
                        // Rows for which `CheckTypeID` returns a non-negative index are skipped
                        // here and leave the grid unchanged.
                        newRowIndex = CheckTypeID(selectItem);
                        //如果出现-1则增行
                        if (newRowIndex < 0)
                        {
                            noSameBatch.Add(selectItem);
                        }
                    }
                    if (noSameBatch.Count != 0)
                    {
                        notSave = false;
                        IList sourcelist = MainForm.Grid.SaveData();
                        foreach (HashObject obj in noSameBatch)
                        {
                            sourcelist.Add(obj);
                        }
                        sourcelist.Add(null);
                        // `beginRowIndex` becomes the last real row, one before the trailing null
                        // row.
                        beginRowIndex = sourcelist.Count - 2;
                        MainForm.Grid.DataSource = sourcelist;
                        IList AddDetaillist = MainForm.Grid.SaveData();
                        for (int i = 0; i < AddDetaillist.Count; i++)
                        {
                            var item = AddDetaillist[i] as HashObject;
                            FGoodsOrderID = item.GetValue<string>("goodsorderid", string.Empty);//将进销存单据ID存储备用
                            SetPgDetailData(1, item, i, false);
                            if (SysData.TraDevVersion == 3)
                                SetSnDetailData(i, false);
                        }
                        // Selecting the row and showing details is queued on the grid's
                        // dispatcher, behind the rebind that the new `DataSource` starts. This
                        // only happens when rows were added.
                        MainForm.Grid.Dispatcher.BeginInvoke(() =>
                        {
                            MainForm.Grid.SelectedRowIndex = beginRowIndex;
                            SetGridRowFocus();
                            DoubleAfterShowMxmOrSn();

                        });

                    }
                }
            );
        }
        /// <summary>
        /// Returns true as soon as any row has a non-zero `costmode`. Up to that point, each row
        /// with `snmancode` 1 replaces the contents of `lastCostmode`. Example: two `snmancode` 1
        /// rows followed by a cost-mode row leave the second row in `lastCostmode` and return true.
        /// </summary>
        private bool IsContraCostMode(IHashObjectList list, ref IHashObject lastCostmode)
        {
            bool isContinue = false;
            foreach (IHashObject rowData in list)
            {
                if (rowData.GetValue<int>("costmode") != 0)
                {
                    isContinue = true;
                    break;
                }
                if (rowData.GetValue<int>("snmancode", 0) == 1)
                {
                    lastCostmode.Clear();
                    rowData.CopyTo(lastCostmode);
                }
            }
            return isContinue;
        }
    }
}
