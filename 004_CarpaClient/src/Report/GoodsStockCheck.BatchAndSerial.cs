/*
 * Handles the grid events of the point-in-time goods stock page. Double-clicks, F9, date edits and
 * the after-bind step lead into dialogs that edit the batch, serial-number or pg-detail quantities
 * of the selected row, and the results are written back into the grid. The batch flow opens
 * CheckGoodsBatchAction. On close it either updates the current row in place or loads one row per
 * entry that Service.GetPtypeList returns. The serial flow opens GetSnEditAction and copies its
 * returned quantity and details into the row. The handlers share the page fields isBlock, notSave
 * and FGoodsOrderID and PageParams["status"], and SysData.TraDevVersion chooses the branch at many
 * steps.
 */
using System;
using System.Windows.Input;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaServer.Common;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;
using System.Collections;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品时点库存
    /// </summary>
    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        #region Event

        /// <summary>
        /// 帐生成按钮的Click事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoJobNumClick(object sender, EventArgs e)
        {
            // While the CheckedTable button is enabled, batch editing does nothing. The same
            // button check also gates the checkednumber double-click when TraDevVersion is 2.
            if ((Form.FindControl("CheckedTable") as Button).IsEnabled)
            {
                return;
            }

            int currentIndex = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.FindRowData(currentIndex);

            // Rows with no ptypeid, with costmode 0 or with isnew set to 1 are left alone before
            // any dialog opens.
            if (data == null
                || data.GetValue("ptypeid", string.Empty) == string.Empty
                || data.GetValue<int>("costmode", 0) == 0
                || data.GetValue<int>("isnew", 0) == 1)
            {
                return;
            }

            string ptypeID = data.GetValue<string>("ptypeid");

            // When TraDevVersion is 4 and the product is kw-managed, the row must already carry a
            // kwtypeid. Otherwise CheckError is called with a true condition and a message that
            // names SysData.KwTypeName.
            if (SysData.TraDevVersion == 4)
            {
                if (ClientBillUtils.IsKwManCode(ptypeID))
                {
                    if (CustomString.Empty(data.GetValue("kwtypeid", string.Empty)))
                    {
                        UIUtils.CheckError(true, string.Format("请先选择商品{0}！", SysData.KwTypeName));
                    }
                }
            }

            #region 判断货位管理状态
            // This is the same requirement for sltypeid, applied when the page's ktypeid is an SL
            // ktype.
            if (ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
            {
                if (CustomString.Empty(data.GetValue("sltypeid", string.Empty)))
                {
                    UIUtils.CheckError(true, "请先选择货位！");
                }
            }
            #endregion

            int sonnum = data.GetValue<int>("sonnum");
            // IsSL is false only when sonnum is zero or less and ptypeID is non-empty. For
            // example, sonnum 0 with a ptypeid gives false and the batch dialog opens, while
            // sonnum 2 gives true and the method ends without further work.
            bool IsSL = (sonnum <= 0 && !CustomString.Empty(ptypeID)) ? false : true;//使用原商品库存，且已经新增子商品时为true

            #region 判断是否是新的，出的过拆的不需要再验证时点库存，因为出拆单时已经验证过，并占用时点
            if (!IsSL)
            {
                // The dialog parameters mix row values (sltypeid, kwtypeid, kwmancode, and
                // costmode passed as lmode) with page values (ktypeid, enddate, pdmode). Missing
                // row values default to empty strings or 0.
                IHashObject dataParams = new HashObject();
                dataParams["clib"] = "P";
                dataParams["ptypeid"] = ptypeID;
                dataParams["ktypeid"] =PageParams.GetValue<string>("ktypeid");
                dataParams["sltypeid"]=data.GetValue<string>("sltypeid", string.Empty);
                dataParams["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
                dataParams["kwmancode"] = FormatData.GetHashObject<int>(data, "kwmancode", 0);
                dataParams["enddate"] = PageParams.GetValue<string>("enddate");
                dataParams["lmode"] = data.GetValue<int>("costmode", 0);
                dataParams["pdmode"] = PageParams.GetValue<string>("pdmode", string.Empty);

                dataParams["doubleclick"] = true;
                
                dataParams["IsSLtypeVisible"] = IsUseSL ? 1 : 0;

                // okFlag records whether Ok fired, so the Closed handler can tell a confirmed
                // selection (action.GoodsTemp) from a close without one. isClosed turns the Closed
                // handler into a no-op once either branch below has finished its grid updates.
                bool okFlag = false;
                bool isClosed = false;

                var action = new CheckGoodsBatchAction();
                dataParams.CopyTo(action.PageParams);
                action.ExecuteModal();

                action.Form.Ok += (send, arg) =>
                {
                    okFlag = true;
                };
                action.Form.Closed += (send2, arg2) =>
                {
                    if(isClosed)
                    {
                        return;
                    }
                    // SetListValue runs first on every close that gets past the isClosed guard,
                    // before either branch reads the grid.
                    SetListValue();

                    int rowIndex = 0;
                    IHashObject ptypeInfo = okFlag ? action.GoodsTemp : null;
                    // With no confirmed selection, DoNullPtypeBatch fills a fresh ptypeInfo from
                    // the current row, and only that one row is updated in place.
                    if(ptypeInfo==null)
                    {
                        ptypeInfo = new HashObject();
                        DoNullPtypeBatch(data, ptypeInfo);

                        // isBlock ends up false only when qty is nonzero and szmode is not "NEW".
                        // For example, qty 5 with szmode "OLD" gives false, while qty 0 gives
                        // true. When true, the next ModepgDetailStockData or ModeSNStockData call
                        // only clears the flag and returns.
                        isBlock = !(ptypeInfo.GetValue<decimal>("qty") != decimal.Zero && ptypeInfo.GetValue<string>("szmode") != "NEW");
                        // A non-negative result is the index of a row that already holds the same
                        // data. In that case the selection moves there and the handler ends
                        // without saving anything or setting isClosed.
                        rowIndex = CheckTypeID(ptypeInfo);/*是否已经存在相同数据*/     
                        if(rowIndex<0)
                        {
                            //数据重绑后 ，先保存数据  Begin					
                            data = MainForm.Grid.FindRowData(currentIndex);
                            // UpdateData receives the row just re-read at currentIndex, not the
                            // row captured before the dialog opened.
                            UpdateData(data, ptypeInfo, currentIndex);
                        }
                        else
                        {
                            MainForm.Grid.SelectedRowIndex = rowIndex;
                            return;
                        }
                        //数据重绑后 ，先保存数据  End



                        #region 序列号保存
                        if (SysData.TraDevVersion == 3)
                        {
                            // Rows in szmode NEW take their serial list directly from ptypeInfo's
                            // sndetails through ReportCommon.setsn. Other rows go through
                            // SetSnDetailData for the same index.
                            if (ptypeInfo.GetValue<string>("szmode", string.Empty) == "NEW")
                            {
                                IList sndetail = ptypeInfo.GetValue<IList>("sndetails", null);
                                ReportCommon.setsn(MainForm.Grid, currentIndex, sndetail);
                            }
                            else
                            {
                                SetSnDetailData(currentIndex, true);
                            }
                        }
                        #endregion

                        #region 配䞍䞪关数据联动 - Begin
                        if (SysData.TraDevVersion == 2)
                        {
                            // FGoodsOrderID is a page field. It is set from this row's
                            // goodsorderid right before SetPgDetailData runs.
                            FGoodsOrderID = data.GetValue<string>("goodsorderid", string.Empty);
                            SetPgDetailData(1, data, currentIndex, false);
                        }
                        #endregion

                        // After the row is written back and focused, isClosed is set so a repeated
                        // Closed event does nothing. DoubleAfterShowMxmOrSn then opens the serial
                        // or pg-detail editor when one applies.
                        MainForm.Grid.ModifyRowData(currentIndex, data, true);
                        SetGridRowFocus();
                        isClosed = true;
                        DoubleAfterShowMxmOrSn();
                        return;
                    }

                    // A negative goodsorder in the confirmed selection ends the handler with no
                    // grid change and leaves isClosed false.
                    if (ptypeInfo.GetValue<int>("goodsorder") < 0)
                    {
                        return;
                    }

                    ptypeInfo["ktypeid"] =PageParams.GetValue<string>("ktypeid");
                    ptypeInfo["enddate"] = PageParams.GetValue<string>("enddate");
                    // The confirmed selection is completed with the page's ktypeid and enddate and
                    // sent to the server with pdmode. The callback then processes each returned
                    // entry as a grid row.
                    Service.GetPtypeList(ptypeInfo, PageParams.GetValue<string>("pdmode", string.Empty), delegate(IList datas)
                    {
                        // An empty server result falls back to the dialog's own selection, so the
                        // loop always processes at least one entry.
                        if(datas.Count==0)
                        {
                            datas.Add(ptypeInfo);
                        }
                        // j counts processed entries, so entries target currentIndex,
                        // currentIndex+1 and so on. For example, three results starting at row 4
                        // target rows 4, 5 and 6. An entry that matches an existing row uses that
                        // row instead, but j still advances.
                        int j = 0;
                        int currentindex = currentIndex;
                        IList snDetail;
                        foreach (IHashObject ptinfo in datas)
                        {

                            // In NEW mode every field of the dialog's selection is copied over
                            // each returned entry, so the selection's values take precedence.
                            if (ptypeInfo.GetValue<string>("szmode") == "NEW")
                            {
                                ptypeInfo.CopyTo(ptinfo);
                            }

                            isBlock = !(ptypeInfo.GetValue<decimal>("qty") != decimal.Zero && ptypeInfo.GetValue<string>("szmode") != "NEW");
                            rowIndex = CheckTypeID(ptinfo);/*是否已经存在相同数据*/
                            currentindex = currentIndex + j;
                            // In NEW mode a match on the current row itself is not treated as a
                            // duplicate. The row is loaded again rather than only selected.
                            if (ptypeInfo.GetValue<string>("szmode") == "NEW" && rowIndex == currentIndex)
                            {
                                rowIndex = -1;
                            }
                            if (rowIndex < 0)
                            {
                                // Each new row starts from a clone of the original row, so values
                                // loaded for one entry do not carry into the next.
                                rowIndex = LoadOnePtype(data.Clone(), ptinfo, currentindex);
                            }
                            else
                            {
                                currentindex = rowIndex;
                            }

                            j++;
                            #region 序列号保存 - Begin
                            // The serial and pg-detail steps repeat the single-row branch for each
                            // entry, using that entry's own index and data.
                            if (SysData.TraDevVersion == 3)
                            {
                                if (ptinfo.GetValue<string>("szmode", string.Empty) == "NEW")
                                {
                                    snDetail = ptinfo.GetValue<IList>("sndetails", null);
                                    ReportCommon.setsn(MainForm.Grid, currentindex, snDetail);
                                }
                                else
                                {
                                    SetSnDetailData(currentindex, true);
                                }
                            }
                            #endregion

                            #region 配䞍䞪关数据联动 - Begin
                            if (SysData.TraDevVersion == 2)
                            {
                                FGoodsOrderID = ptinfo.GetValue<string>("goodsorderid", string.Empty);
                                SetPgDetailData(1, ptinfo, currentindex, false);
                            }
                            #endregion
                        }
                        SetGridRowFocus();
                        isClosed = true;
                        DoubleAfterShowMxmOrSn();
                    });

                };
            }
            #endregion
        }
       

       

      

        /// <summary>
        ///  出厂日期 改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDateChange(object sender, ColumnChangeEventArgs e)
        {
            // A changed factory date is only processed for a selected, non-empty row that has a
            // ptypeid.
            DataGrid dataGrid = (sender as Column).OwningGrid;
            IHashObject data = dataGrid.SelectedRowData;
            if (data == null || data.Count == 0)
            {
                return;
            }

            if (CustomString.Empty(data.GetValue<string>("ptypeid", string.Empty)))
            {
                return;
            }


            // CalcProAndUsefulendDate takes prodate and the empty userdate by ref for the row's
            // ptypeid. Both outputs overwrite outfactorydate and usefulenddate, and notSave is
            // cleared.
            string prodate = FormatData.ObjToString(data.GetValue<string>("outfactorydate", ""));
            string userdate = string.Empty;
            ClientBillUtils.CalcProAndUsefulendDate(data.GetValue<string>("ptypeid"), ref prodate, ref userdate);
            data["outfactorydate"] = prodate;
            data["usefulenddate"] = userdate;
            dataGrid.ModifySelectedRowData(data);
            notSave = false;
        }


        internal void DoGridKeyDown(object sender, KeyEventArgs e)
        {
            // Only F9 is handled. It calls the same routine as the button click, passing true
            // where the click passes false.
            switch (e.Key)
            {
                case Key.F9://按F9，弹出【设备台账清单序列号查询】界面
                    DocheckedUnitQtyClick(true);

                    break;
            }
        }
        /// <summary>
        /// 列表加载（无数据过滤）完成后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // PY mode inserts "PY_" at different places in the two field names. For example, with
            // ptypecheck 0 the field is "PY_Sn_checkSerial" and the data mode is "3". With any
            // other ptypecheck value the field is "Sn_PY_GoodsSerial" and the data mode is "0".
            string WhereRfid = IsPYmode ? "PY_" : string.Empty;
            var dataMode = PageParams.GetValue<int>("ptypecheck") == 0 ? "3" : "0";
            string pgDetailField = PageParams.GetValue<int>("ptypecheck") == 0 ? WhereRfid + "Sn_checkSerial" : "Sn_" + WhereRfid + "GoodsSerial";
            ReportCommon.LoadpgDetailData(dataMode, MainForm.Grid, PageParams.GetValue<string>("ktypeid"),
                "checkednumber", PageParams);
            // ptypecheck 0 loads serial details into the rows. A value of 1 instead resets the
            // linked quantities, and any other value does nothing after the pg-detail load.
            if (PageParams.GetValue<int>("ptypecheck") == 0)//严格序列号管理商品加载序列号数据
            {
                LoadSnDetailData(pgDetailField, PageParams.GetValue<string>("ktypeid"));
            }
            // 初始化联动数据
            else if (PageParams.GetValue<int>("ptypecheck") == 1)//检查联动标识，严格序列号管理商品的数量清0
            {
                #region 配套商品和序列号商品 联动数量置0
                // The reset only applies when TraDevVersion is 2 or 3.
                if (SysData.TraDevVersion != 3 && SysData.TraDevVersion != 2)
                {
                    return;
                }
                // Index i in the SaveData list is used as the grid row index. Rows with snmancode
                // 1 get checkednumber zeroed and, if the key is present, sndetails set to null.
                IList goodsOrderList = MainForm.Grid.SaveData();
                for (int i = 0; i < goodsOrderList.Count; i++)
                {
                    IHashObject goodsorderdetail = goodsOrderList[i] as IHashObject;
                    if (goodsorderdetail.GetValue<int>("snmancode", 0) == 1)
                    {
                        goodsorderdetail["checkednumber"] = 0;
                        if (goodsorderdetail.ContainsKey("sndetails"))
                        {
                            goodsorderdetail["sndetails"] = null;
                        }
                        MainForm.Grid.ModifyRowData(i, goodsorderdetail, true);
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 双击列表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IList<string> dbclicktable = new List<string> { "ptypeid", "jobnumber", "outfactorydate" };
            if (dbclicktable.Contains(MainForm.Grid.SelectedColumn.DataField))
            {
                //双击商品、厂家号、出厂日期时不处理
                return;
            }
            else
            {
                // When TraDevVersion is 2, only the checkednumber column continues, and only while
                // CheckedTable is disabled. When it is 3, checkednumber or checkedunitqty
                // continue. For other versions, any column not excluded above continues.
                if (SysData.TraDevVersion == 2)
                {
                    if (MainForm.Grid.SelectedColumn.DataField != "checkednumber" || (Form.FindControl("CheckedTable") as Button).IsEnabled)
                    {
                        return;
                    }
                }
                if (SysData.TraDevVersion == 3)
                {
                    if (MainForm.Grid.SelectedColumn.DataField != "checkednumber"
                        && MainForm.Grid.SelectedColumn.DataField != "checkedunitqty")
                    {
                        return;
                    }
                }
            }
            DoubleAfterShowMxmOrSn();
        }


        internal void DoubleAfterShowMxmOrSn()
        {
            // The editor chosen depends on ptypecheck. When it is nonzero, only a checkednumber
            // cell opens the serial editor. When it is 0, TraDevVersion 2 opens the pg-detail
            // editor, and TraDevVersion 3 opens the serial editor for products whose cached
            // casnmancode is "1".
            var data = MainForm.Grid.SelectedRowData;

            if (data == null || data.Count == 0)
            {
                return;
            }


            if (PageParams.GetValue<int>("ptypecheck") != 0)
            {
                if (MainForm.Grid.SelectedColumn.DataField == "checkednumber")
                {
                    ModeSNStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
                }
            }
            else
            {
                #region 配䞍䞪关数据联动 - Begin
                if (SysData.TraDevVersion == 2)
                {
                    // For rows with pgmancode 1, focus moves to checkednumber before the editor
                    // opens.
                    if (data.GetValue<int>("pgmancode") == 1)
                    {
                        MainForm.Grid.FocusSelectedRowColumn("checkednumber");
                    }
                    ModepgDetailStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
                }
                #endregion
                if (SysData.TraDevVersion == 3 && AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "casnmancode").ToString() == "1")
                {
                    if (data.GetValue<int>("snmancode") == 1)
                    {
                        MainForm.Grid.FocusSelectedRowColumn("checkednumber");
                    }
                    ModeSNStockData(MainForm.Grid, MainForm.Grid.SelectedRowIndex);
                }
            }
            if (SysData.TraDevVersion == 2 && ClientBillUtils.IspgManCode(MainForm.Grid.SelectedRowData.GetValue<int>("pgmancode"), MainForm.Grid.SelectedRowIndex))
            {
                return;
            }
            if (SysData.TraDevVersion == 3)
            {
                MainForm.Grid.SelectedRowData.GetValue<int>("snmancode");
            }
        }


        internal void ModepgDetailStockData(XWGrid grid, int rowindex)
        {
            // A set isBlock is consumed here. It is cleared and no editor opens, so each blocking
            // assignment suppresses exactly one open.
            if (SysData.TraDevVersion != 2 || isBlock == true)
            {
                isBlock = false;
                return;
            }
            if (grid.SelectedRowData == null || grid.SelectedRowData.GetValue<int>("pgmancode") != 1)
            {
                return;
            }
            // When the row has no pgdetailstr yet and its pgholqty is zero, LoadpgDetailRowData
            // first fills them from the server with mode "2".
            if (String.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("pgdetailstr")) && grid.SelectedRowData.GetValue<decimal>("pgholqty") == new decimal(0.0) && grid.SelectedRowData.GetValue<int>("pgmancode") == 1)
            {
                LoadpgDetailRowData("2", grid, grid.SelectedRowData.GetValue<string>("ptypeid"), PageParams.GetValue<string>("ktypeid"), "checkednumber", grid.SelectedRowIndex);

            }
            IHashObject dataParams = new HashObject();
            dataParams["mode"] = "D";
            dataParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            dataParams["enddate"] = PageParams.GetValue<string>("enddate");
            dataParams["col"] = "checkednumber";
            // goodsorderid is taken from the row's goodsid field, not its goodsorderid.
            dataParams["goodsorderid"] = grid.SelectedRowData.GetValue<string>("goodsid", string.Empty);
            dataParams["jobnumber"] = grid.SelectedRowData.GetValue<string>("jobnumber", string.Empty);
            dataParams["outfactorydate"] = grid.SelectedRowData.GetValue<string>("outfactorydate", string.Empty);
            dataParams["price"] = grid.SelectedRowData.GetValue<decimal>("price", new Decimal(0));
            dataParams["formname"] = "TfrmMxmSele";
            ReportCommon.DealpgDetailStockData(dataParams, MainForm.Grid, MainForm.Grid.SelectedRowIndex, 4, 1, this);
        }

        internal void LoadpgDetailRowData(string cmode, XWGrid grid, string szptypeid, string szktypeid, string colname, int nRow)
        {
            if (SysData.TraDevVersion != 2)
            {
                return;
            }
            // With checkmode 0, etypeid is sent as "%". Otherwise it is the current user's id.
            string etypeid = PageParams.GetValue<int>("checkmode") == 0 ? "%" : UserInfo.UserID;
            IHashObject dataParams = new HashObject();
            dataParams["cmode"] = cmode;
            dataParams["ptypeid"] = szptypeid;
            dataParams["ktypeid"] = szktypeid;
            dataParams["etypeid"] = etypeid;
            dataParams["enddate"] = PageParams.GetValue<string>("enddate");
            dataParams["updatetag"] = PageParams.GetValue<string>("updatetag");
            dataParams["operatorid"] = UserInfo.UserID;
            IList aList = Service.GetpgCheckedCount(dataParams);
            // An empty server result leaves the row unchanged.
            if (aList.Count <= 0)
            {
                return;
            }
            string szpgDetail = string.Empty;
            decimal nTotalQty = new Decimal(0);
            decimal checkqty = new Decimal(0);
            decimal dtpgqty = new Decimal(0);
            // Each returned record is appended to szpgDetail by ref. GetPGPtypeTOQty then derives
            // the held quantity, the checked quantity and the total, which go into pgholqty,
            // pgholinqty and the column named by colname.
            foreach(IHashObject ao in aList)
            {
                ClientBillUtils.detailStockDisplay(ref szpgDetail, ao.GetValue<decimal>("pgdetail"), ao.GetValue<decimal>("pgqty"), ao.GetValue<decimal>("checkpgqty"), ao.GetValue<string>("iscut"));
            }
            ClientBillUtils.GetPGPtypeTOQty(grid.FindRowData(nRow).GetValue<string>("ptypeid"), ref szpgDetail, 4, 3, ref dtpgqty, ref checkqty, ref nTotalQty);
            grid.FindRowData(nRow)["pgdetailstr"] = szpgDetail;
            grid.FindRowData(nRow)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(szpgDetail, 3, "");
            grid.FindRowData(nRow)["pgholqty"] = dtpgqty;
            grid.FindRowData(nRow)["pgholinqty"] = checkqty;
            grid.FindRowData(nRow)[colname] = nTotalQty;
            grid.ModifyRowData(nRow, grid.FindRowData(nRow), true);
        }


        internal void ModeSNStockData(XWGrid grid, int rowindex, bool isshowprompt = false)
        {
            // The guards run in order: null row, then version or isBlock, then negative index,
            // then snmancode. isBlock is cleared whenever the second guard triggers, even when the
            // only reason is that the version is not 3.
            if (grid.SelectedRowData == null)
            {
                return;
            }
            if (SysData.TraDevVersion != 3 || isBlock == true)
            {
                isBlock = false;
                return;
            }
            if (rowindex < 0)
            {
                return;
            }
            if (grid.SelectedRowData.GetValue<int>("snmancode") != 1)
            {
                // The prompt is raised only when isshowprompt is true. Otherwise a
                // non-strict-serial row returns silently.
                if (isshowprompt == true)
                {
                    UIUtils.CheckError(isshowprompt, "非严格序列号管理的商品，不能进行序列号操作！");
                }
                return;
            }
            IHashObject dataParams = new HashObject();
            dataParams["view"] = "W";
            dataParams["mode"] = IsPYmode ? "D2" : "D";//判断当前页面是否是盘点
            string szstatus = PageParams.GetValue<string>("status", "");
            // While CheckedTable is enabled, the status sent is forced to "R" regardless of
            // PageParams.
            if ((Form.FindControl("CheckedTable") as Button).IsEnabled)
            {
                szstatus = "R";
            }
            dataParams["status"] = szstatus;//R只过滤掉作废的序列
            dataParams["ptypeid"] = grid.SelectedRowData.GetValue<string>("ptypeid");
            dataParams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            dataParams["sltypeid"] = grid.SelectedRowData.GetValue<string>("sltypeid");
            dataParams["etypeid"] = UserInfo.UserID;
            dataParams["type"] = "0";
            dataParams["updatetag"] = PageParams.GetValue<string>("updatetag");
            dataParams["amode"] = PageParams.GetValue<int>("checkmode");
            dataParams["enddate"] = PageParams.GetValue<string>("enddate");
            dataParams["sndetails"] = grid.SelectedRowData.GetValue<IList>("sndetails", null);
            // PY mode sends a price of zero.
            dataParams["price"] = IsPYmode ? decimal.Zero : grid.SelectedRowData.GetValue<decimal>("price");
            dataParams["jobnumber"] = grid.SelectedRowData.GetValue<string>("jobnumber", string.Empty);
            dataParams["outfactorydate"] = grid.SelectedRowData.GetValue<string>("outfactorydate", string.Empty);
            dataParams["usefulenddate"] = grid.SelectedRowData.GetValue<string>("usefulenddate", string.Empty);
            dataParams["IsSLtypeVisible"] = IsUseSL ? 1 : 0;

            var action = new GetSnEditAction();
            dataParams.CopyTo(action.PageParams);
            // The Ok handler reads whichever row is selected when it fires. For example, with
            // ReturnQty 12, stockqty 10 and price 3.5, plqty is 2 and pltotal is 7 after FormatQty
            // and FormatPrice. notSave is cleared on every Ok, even for rows that are not
            // strict-serial.
            action.Form.Ok += (sender1, e1) =>
            {
                var rowData = grid.SelectedRowData;
                if (rowData.GetValue<int>("snmancode") == 1)
                {
                    rowData["checkednumber"] = action.ReturnQty;
                    rowData["checkedunitqty"] = ClientBillUtils.GetBillMixQty(rowData.GetValue<string>("ptypeid"), -1, action.ReturnQty, 1, 0);
                    rowData["plqty"] = action.ReturnQty - rowData.GetValue<decimal>("stockqty", 0);
                    if (!IsPYmode)
                    {
                        rowData["pltotal"] = FormatData.FormatQty(rowData.GetValue<decimal>("plqty", 0)) *
                                         FormatData.FormatPrice(rowData.GetValue<decimal>("price", 0));
                    }
                    rowData["sndetails"] = action.ReturnData;
                    grid.ModifySelectedRowData(rowData);
                }
                notSave = false;
            };

            action.ExecuteModal();


            

            // After ExecuteModal, the page status is set to "R", so later calls send "R" even when
            // CheckedTable is disabled.
            PageParams["status"] = "R";//R只过滤掉作废的序列
        }
        /// <summary>
        /// 禁止对调字段位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGridAfterResetConfig(object sender, EventArgs e)
        {
            // Focus is re-applied to the currently focused column on the selected row.
            MainForm.Grid.FocusSelectedRowColumn(MainForm.Grid.FocusedColumn.DataField);
        }


        

        /// <summary>
        /// 统计计量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DocheckedUnitQtyClick(object sender, EventArgs e)
        {
            // The button path passes false, while the F9 path in DoGridKeyDown passes true.
            DocheckedUnitQtyClick(false);
        }
        #endregion
    }
}
