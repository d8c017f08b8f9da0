/*
 * Runs client-side handlers for a goods bill form: it re-prices detail rows from base-information
 * prices, loads the extended ticket list, refreshes cached stock quantities, computes
 * receivable/payable totals and tracks a grid cell whose edit has not finished. Each handler
 * gathers values from _BillForm's grids and header controls and asks _BillService, some calls
 * synchronously and some with callbacks. It writes results back through ModifyRowData, label text
 * or the DataController. The receivable/payable methods form a chain: YSYF_SetBill wires change
 * events, YSYF_GetBtypeYSYFTotal fetches the party balance into the YSYFTotal label, and
 * YSYF_RefreshYSYFTotal combines that label with YSYF_GetBillYSYFTotal. The _GridChangingNoEnd
 * record is shared by the check, prompt, row-calculated and row-deleted methods, and the last two
 * clear it when the pending change ends.
 */
using System.Collections.Generic;
using SelneFen.vch;
using CarpaClient.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaServer.vch.Proxy;
using System;
using Galbenia.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch
{
    /// <summary>
    /// 单据客户端操作基类
    /// </summary>
    public partial class GoodsBillBase : IGoodsBill
    {
        #region 刷价

        /// <summary>
        /// Re-prices detail rows from base-info prices. It refuses while a whole-bill discount
        /// (_OldPreferential) is non-zero, needs a non-empty "InfoHeadField" list in the server
        /// context and at least one row in the first grid, then sends all product ids to the
        /// service in one synchronous call. The result is a map keyed by typeid holding "price" and
        /// "discount"; rows whose typeid is absent from it keep their values.
        /// </summary>
        public virtual void OnRefreshPrice(object sender, EventArgs e)
        {
            DressGrid Grid = _BillForm.Grid;
            DressGrid Grid2 = _BillForm.Grid2;
            // Reused for each row's typeid in all four loops below.
            string strTmp = "";

            if(UIUtils.CheckAlert(_OldPreferential != 0,"有整单折让不能刷价！"))return;

            if (!_BillForm.ServerContext.VariableExists("InfoHeadField")) return;
            IList InfoHeadField = (IList)_BillForm.ServerContext["InfoHeadField"];

            if (InfoHeadField == null || InfoHeadField.Count == 0) return;
            if (Grid.RecordCount == 0) return;

            //获取货品数组
            IList<string> _typeids = new List<string>();
            // Ids from both grids go into one list, and Contains keeps each id once, so a product
            // on several rows or in both grids is requested only once. Null rows and rows with an
            // empty typeid are skipped.
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowdata = Grid.GetRowData(i);
                if (rowdata == null) continue;

                strTmp = rowdata.GetValue<string>("typeid", "");
                if (!string.IsNullOrEmpty(strTmp) && !_typeids.Contains(strTmp)) _typeids.Add(strTmp);
            }
            // The second grid's products are included only while that grid is visible and has
            // rows.
            if (Grid2.IsVisible && Grid2.RecordCount > 0)
            {
                for (int i = 0; i < Grid2.RecordCount; i++)
                {
                    IHashObject rowdata = Grid2.GetRowData(i);
                    if (rowdata == null) continue;

                    strTmp = rowdata.GetValue<string>("typeid", "");
                    if (!string.IsNullOrEmpty(strTmp) && !_typeids.Contains(strTmp)) _typeids.Add(strTmp);
                }
            }

            IHashObject inPut = new HashObject();
            inPut["ptypeList"] = _typeids;
            XWSelectorEdit selectorEdit = null;
            // The party sent depends on the header layout: if InfoHeadField has no entry named
            // "BCtype2", the Btype selector's value goes as "btypeid"; otherwise a branch
            // selector's value goes as "branchid", taken from BCtype2 for vchtype "234" and from
            // BCtype for every other type.
            if (VchUtils_Data.GetListIndex(InfoHeadField, "name", "BCtype2") < 0)
            { 
                selectorEdit= _BillForm.FindControl<XWSelectorEdit>("Btype");
                inPut["btypeid"] = selectorEdit.Value;
            }
            else
            {
                selectorEdit = _BillForm.FindControl<XWSelectorEdit>(_VchType == "234" ? "BCtype2" : "BCtype");
                inPut["branchid"] = selectorEdit.Value;
            }
            inPut["vchtype"] = _VchType;

            // 是否刷新明细价格
            if (!UIUtils.Confirm("商品价格将重新按基本信息取价，是否继续？")) return;
            // The confirmation comes after the request is built but before any call, so cancelling
            // leaves all rows untouched; a busy service also stops here with a message and no
            // retry.
            if (UIUtils.CheckAlert(_BillService.IsBusy, "服务器忙，请重试！")) return;
            IHashObject iReturn = _BillService.RefreshPrice(inPut);
            // A null or empty result means there is nothing to apply, and neither grid is changed.
            if (iReturn == null || iReturn.Count == 0) return;

            // 重新填充主表
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowdata = Grid.GetRowData(i);
                if (rowdata == null) continue;

                strTmp = rowdata.GetValue<string>("typeid");
                if (!iReturn.ContainsKey(strTmp)) continue;

                decimal _tmpprice = ((iReturn[strTmp] as IHashObject).GetValue<decimal>("price", 0));
                // For a double-unit grid row flagged as SingleUnit, the returned price is
                // multiplied by the row's unit rate: price 10 with rate 12 gives 120. Other rows
                // take the returned price as is, 0 when it is missing.
                if (Grid.UseDoubleUnitColumn && rowdata.GetValue<bool>(DressClientSettings.SingleUnit))
                {
                    _tmpprice = (iReturn[strTmp] as IHashObject).GetValue<decimal>("price", 0) * rowdata.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                }
                rowdata["price"] = _tmpprice;
                // A missing discount defaults to "100", and the value is stored as a string.
                rowdata["discount"] = (iReturn[strTmp] as IHashObject).GetValue<string>("discount", "100");
                // Totals are recalculated before the write-back so the amount columns match the
                // new price and discount; ModifyRowData then pushes the row to the grid.
                Calc_AllTotal(rowdata, true);
                Grid.ModifyRowData(i, rowdata);
            }

            // 刷新第二组明细
            if (!Grid2.IsVisible || Grid2.RecordCount == 0) return;

            // Same update for the second grid, reached only when it is visible and has rows; the
            // first grid has already been updated by then, and the same result map is reused
            // without a second call.
            for (int i = 0; i < Grid2.RecordCount; i++)
            {
                IHashObject rowdata = Grid2.GetRowData(i);
                if (rowdata == null) continue;

                strTmp = rowdata.GetValue<string>("typeid");
                if (!iReturn.ContainsKey(strTmp)) continue;

                decimal _tmpprice =  (iReturn[strTmp] as IHashObject).GetValue<decimal>("price", 0);
                if (Grid2.UseDoubleUnitColumn && rowdata.GetValue<bool>(DressClientSettings.SingleUnit))
                {
                    _tmpprice = (iReturn[strTmp] as IHashObject).GetValue<decimal>("price", 0) * rowdata.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                }
                rowdata["price"] = _tmpprice;
                rowdata["discount"] = (iReturn[strTmp] as IHashObject).GetValue<string>("discount", "100");
                Calc_AllTotal(rowdata, true);
                Grid2.ModifyRowData(i, rowdata);
            }
            
        }
        #endregion

        #region 操作明细票表-显示票据号
        /// <summary>
        /// Fills GridEx with the extended ticket detail when a tab other than the first is
        /// selected, and only for a bill whose "vchcode" is present and non-empty. The call is
        /// asynchronous: the callback replaces GridEx.DataSource with the returned list when it
        /// arrives.
        /// </summary>
        public virtual void OnTabPageClick(object sender, EventArgs e)
        {
            if (_BillForm.pgBody.SelectedTabIndex == 0) return;
            if (!_BillData.ContainsKey("vchcode")) return;
            if (string.IsNullOrEmpty(_BillData.GetValue<string>("vchcode"))) return;
            if (UIUtils.CheckAlert(_BillService.IsBusy, "系统繁忙，请重试！")) return;
            _BillService.GetBillInfoEx(_BillData.GetValue<int>("vchcode"),false, (IList objResult) =>
            {
                _BillForm.GridEx.DataSource = objResult;                                                
            });
        }
        #endregion 
        #region 刷新库存

        /// <summary>
        /// 刷新库存
        /// </summary>
        public void OnRefreshStockQty(object sender, EventArgs e)
        {
            //是否满足更改条件（字段变化，或单据状况变化）
            if (e != null && _BillService.IsBusy) return;
            // Refresh only runs for bill types set to check stock, when the edit state is
            // non-negative or exactly -6, and when the bill was not opened in Accept mode. The
            // busy check above applies only when e is non-null, so a direct call with a null e
            // proceeds even while the service is busy.
            if (!VchUtils_VchSet.CheckVch_IsCheckStockQty(_VchType) || (_BillEditState < 0 && Math.Abs(_BillEditState) != 6) || _VchOpenType == VchUtils_OperateBill.VchOpenType.Accept) return;
            //仓库变化
            if (sender is XWSelectorEdit)
                if (!(sender as XWSelectorEdit == _StockQty_Control["Ktype"] as XWSelectorEdit)) return;

            // The grid and the warehouse selector both come from _StockQty_Control; a change
            // raised by any selector other than its "Ktype" entry was ignored just above.
            DressGrid Grid = _StockQty_Control["Grid"] as DressGrid;


            if (Grid.RecordCount == 0) return;

            //先清空
            _StockQty.Clear();

            //获得参数
            IHashObject Params = new HashObject();
            Params["griddatafield"] = (_StockQty_Control["Grid"] as DressGrid).DataField;
            Params["nomessage"] = true;

            // GridSelector_SetParams fills the remaining query fields; when it returns false the
            // refresh stops with _IsRefreshStockQty set false, and _StockQty stays empty because
            // it was cleared above.
            if (!GridSelector_SetParams(Params))
            {
                //检查取消
                _IsRefreshStockQty = false;
                return;
            }

            // SaveData gives the rows as a list that both loops walk, first to build the request
            // and then to store the results.
            IList objGrid = Grid.SaveData();
            IList ListCmdsTxt = new List<string>();
            foreach (IHashObject objRow in objGrid)
            {
                if (objRow == null) continue;

                string _objRowTypeID = objRow.GetValue<string>("typeid");
                if (string.IsNullOrEmpty(_objRowTypeID)) continue;
                if (_StockQty.ContainsKey(_objRowTypeID)) continue;
                // Ids are collected once each; "pageparams" is only set when at least one row
                // passes the checks before it.
                if (!ListCmdsTxt.Contains(_objRowTypeID)) ListCmdsTxt.Add(_objRowTypeID);
                Params["pageparams"] = _BillForm.PageParams;
            }

            //调用WebService服务
            IHashObject iReturn = _BillService.QueryGridBaseInfo_GetStockQty_KP_Batch(Params, ListCmdsTxt);
            if (iReturn != null && iReturn.Count > 0)
            {
                foreach (IHashObject objRow in objGrid)
                {
                    if (objRow == null) continue;

                    string _objRowTypeID = objRow.GetValue<string>("typeid");
                    if (string.IsNullOrEmpty(_objRowTypeID)) continue;
                    // Rows repeating a typeid are skipped once the first of them has stored its
                    // entry, so each product is stored once.
                    if (_StockQty.ContainsKey(_objRowTypeID)) continue;

                    if (iReturn.ContainsKey(_objRowTypeID))
                    {
                        // The entries are copied into a new ArrayList, which is what _StockQty
                        // keeps for the product.
                        IList objTmpList = iReturn[_objRowTypeID] as IList;
                        System.Collections.ArrayList _list = new System.Collections.ArrayList();
                        foreach (object obj in objTmpList)
                        {
                            _list.Add(obj);
                            
                        }
                        _StockQty[_objRowTypeID] = _list;

                    }
                }
            }

            // The flag is set true even when the service returned nothing, in which case _StockQty
            // stays empty.
            _IsRefreshStockQty = true;

            //重新计算
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowdata = Grid.GetRowData(i);
                if (rowdata == null) continue;

                // Each row is written back unchanged; with _StockQty refilled, this makes the grid
                // run its row handling again, which is the recalculation step of this region.
                Grid.ModifyRowData(i, rowdata);
            }
        }

        #endregion

        #region 应收应付
        /// <summary>
        /// Shows the three receivable/payable labels and wires every change that affects the bill
        /// total to YSYF_RefreshYSYFTotal; does nothing when CheckVch_YSYFTotal returns 0 for the
        /// bill type. Handlers are added, not replaced, on each call, and a payment input is only
        /// wired if it is visible at the time of the call.
        /// </summary>
        protected virtual void YSYF_SetBill()
        {
            if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) == 0) return;
            _BillForm.YSYFTotal.IsVisible = true;
            _BillForm.BYSYFTotal.IsVisible = true;
            _BillForm.LJYSYFTotal.IsVisible = true;

            //绑定N个事件
            //1. 本单变化时 -> 刷新显示
            _BillForm.Grid.SummaryChanged += (object sender, EventArgs e) =>
            {
                YSYF_RefreshYSYFTotal();
            };

            //2. 退货单（24）的第二组明细变化时 -> 刷新显示
            if (_VchType == "24") _BillForm.Grid2.SummaryChanged += (object sender, EventArgs e) =>
            {
                // Bill type "24" takes its total from both grids (see YSYF_GetBillYSYFTotal), so
                // summary changes in Grid2 must also refresh the totals.
                YSYF_RefreshYSYFTotal();
            };

            //输入框时 -> 刷新显示
            if (_BillForm.CashTotal.IsVisible) _BillForm.CashTotal.Change += (object sender, EventArgs e) =>
               {
                   YSYF_RefreshYSYFTotal();
               };
            if (_BillForm.BankTotal.IsVisible) _BillForm.BankTotal.Change += (object sender, EventArgs e) =>
            {
                YSYF_RefreshYSYFTotal();
            };
            if (_BillForm.Ticket.IsVisible) _BillForm.Ticket.Change += (object sender, EventArgs e) =>
            {
                YSYF_RefreshYSYFTotal();
            };
            if (_BillForm.YUTotal.IsVisible) _BillForm.YUTotal.Change += (object sender, EventArgs e) =>
            {
                YSYF_RefreshYSYFTotal();
            };
        }

        /// <summary>
        /// 业务往来客商应收应付
        /// </summary>
        protected virtual void YSYF_GetBtypeYSYFTotal()
        {
            // Collects the party selectors and bill code from the header; a null or empty value
            // becomes "" (vchcode becomes 0), so the overload below can test each key with
            // IsNullOrEmpty.
            if (VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) == 0) return;

            IHashObject Params = new HashObject();
            Params["vchtype"] = _VchType;
            Params["bctypeid"] = (_BillForm.BCtype.Value == null || string.IsNullOrEmpty(_BillForm.BCtype.Value.ToString())) ? "" : _BillForm.BCtype.Value;
            Params["bctypeid2"] = (_BillForm.BCtype2.Value == null || string.IsNullOrEmpty(_BillForm.BCtype2.Value.ToString())) ? "" : _BillForm.BCtype2.Value;
            Params["bctypeid3"] = (_BillForm.BCtype3.Value == null || string.IsNullOrEmpty(_BillForm.BCtype3.Value.ToString())) ? "" : _BillForm.BCtype3.Value;
            Params["btypeid"] = (_BillForm.Btype.Value == null || string.IsNullOrEmpty(_BillForm.Btype.Value.ToString())) ? "" : _BillForm.Btype.Value;
            Params["vchcode"] = (_BillForm.VchCode.Value == null || string.IsNullOrEmpty(_BillForm.VchCode.Value.ToString())) ? 0 : _BillForm.VchCode.Value;

            YSYF_GetBtypeYSYFTotal(Params);
        }

        /// <summary>
        /// Loads the party's running balance. The label and its data value are reset first, so an
        /// old balance is not shown while the query runs or when no query is made.
        /// </summary>
        protected virtual void YSYF_GetBtypeYSYFTotal(IHashObject Params)
        {

            Label lblhj = _BillForm.YSYFTotal;
            lblhj.Text = "";
            // The query runs when btypeid is filled together with bctypeid3 (vchtype "34" or "6")
            // or with bctypeid (other types), or when bctypeid and bctypeid2 are both filled.
            // Otherwise the totals are refreshed at once, and the empty label counts as a zero
            // balance.
            _BillForm.DataController.SetValue(lblhj.DataField, 0);

            //前置条件
            if ((!string.IsNullOrEmpty(Params.GetValue<string>(_VchType == "34" || _VchType == "6" ? "bctypeid3" : "bctypeid", "")) && !string.IsNullOrEmpty(Params.GetValue<string>("btypeid", ""))) || !string.IsNullOrEmpty(Params.GetValue<string>("bctypeid", "")) && !string.IsNullOrEmpty(Params.GetValue<string>("bctypeid2", "")))
            {
                //加载业务往来客商滚存总额
                _BillService.QueryBtypeYSYFTotal(Params, (IHashObject objReturn) =>
                {
                    Label lblhj1 = _BillForm.YSYFTotal;
                    // The label text is what YSYF_RefreshYSYFTotal reads back as the party
                    // balance, so it is set before the refresh call in this callback.
                    lblhj1.Text = objReturn.GetValue<decimal>("ysyftotal", 0).toString();
                    _BillForm.DataController.SetValue(lblhj1.DataField, objReturn.GetValue<decimal>("ysyftotal", 0));
                    YSYF_RefreshYSYFTotal();
                });
            }
            else
            {
                YSYF_RefreshYSYFTotal();
            }
        }

        /// <summary>
        /// 本单合计
        /// </summary>
        /// <returns></returns>
        protected virtual decimal YSYF_GetBillYSYFTotal()
        {
            // Net amount of this bill: the summary of the _BillIndexTotalFieldName column (null
            // counts as 0) minus every visible payment input. For vchtype "24" it is Grid2's total
            // minus Grid's, so 800 and 500 give 300; for other types Grid 1000 with cash 300 and
            // bank 200 gives 500.
            decimal _YSYF = 0;

            decimal A = _BillForm.Grid.Columns[_BillIndexTotalFieldName].SummaryValue ?? 0;
            decimal B = 0;

            if (_VchType == "24")
            {
                B = _BillForm.Grid2.Columns[_BillIndexTotalFieldName].SummaryValue ?? 0;
                _YSYF = B - A;
            }
            else
                _YSYF = A;

            //应收应付调整
            if (_BillForm.CashTotal.IsVisible) _YSYF -= (_BillForm.CashTotal.Value != null && !string.IsNullOrEmpty(_BillForm.CashTotal.Value.ToString()) ? NumberUtils.Round(Convert.ToDecimal(_BillForm.CashTotal.Value.ToString()), AppUtils.Pub_Total) : 0);
            // Like the cash line above, each visible payment value is rounded to
            // AppUtils.Pub_Total before it is subtracted, a null or empty value subtracts 0, and a
            // hidden input is ignored whatever it holds.
            if (_BillForm.BankTotal.IsVisible) _YSYF -= (_BillForm.BankTotal.Value != null && !string.IsNullOrEmpty(_BillForm.BankTotal.Value.ToString()) ? NumberUtils.Round(Convert.ToDecimal(_BillForm.BankTotal.Value.ToString()), AppUtils.Pub_Total) : 0);
            if (_BillForm.Ticket.IsVisible) _YSYF -= (_BillForm.Ticket.Value != null && !string.IsNullOrEmpty(_BillForm.Ticket.Value.ToString()) ? NumberUtils.Round(Convert.ToDecimal(_BillForm.Ticket.Value.ToString()), AppUtils.Pub_Total) : 0);
            if (_BillForm.YUTotal.IsVisible) _YSYF -= (_BillForm.YUTotal.Value != null && !string.IsNullOrEmpty(_BillForm.YUTotal.Value.ToString()) ? NumberUtils.Round(Convert.ToDecimal(_BillForm.YUTotal.Value.ToString()), AppUtils.Pub_Total) : 0);
                
            //会员卡
            if (_BillForm.StoreMoneyCard_Value.IsVisible) _YSYF -= (_BillForm.StoreMoneyCard_Value.Value != null && !string.IsNullOrEmpty(_BillForm.StoreMoneyCard_Value.Value.ToString()) ? NumberUtils.Round(Convert.ToDecimal(_BillForm.StoreMoneyCard_Value.Value.ToString()), AppUtils.Pub_Total) : 0);

            // The difference is rounded again to the same precision before it is returned.
            return NumberUtils.Round(_YSYF, AppUtils.Pub_Total);
        }

        /// <summary>
        /// 【本单】应收应付合计
        /// </summary>
        protected virtual void YSYF_RefreshYSYFTotal()
        {
            // The party balance is read back from the YSYFTotal label text that
            // YSYF_GetBtypeYSYFTotal filled; empty text counts as 0.
            decimal byYSYF = YSYF_GetBillYSYFTotal();

            //加载业务往来客商滚存总额
            decimal btypeYSYFTotal = string.IsNullOrEmpty(_BillForm.YSYFTotal.Text) ? 0 : NumberUtils.Round(Convert.ToDecimal(_BillForm.YSYFTotal.Text), AppUtils.Pub_Total);
            decimal ljYSYF = 0;
            // A positive CheckVch_YSYFTotal adds the bill total to the balance, otherwise it is
            // subtracted: balance 2000 and bill 500 give 2500 or 1500.
            ljYSYF = VchUtils_VchSet.CheckVch_YSYFTotal(_VchType) > 0 ? btypeYSYFTotal + byYSYF : btypeYSYFTotal - byYSYF;
            ljYSYF = NumberUtils.Round(ljYSYF, AppUtils.Pub_Total);
            // The balance label is rewritten from the rounded value, so its text is normalised on
            // each refresh.
            _BillForm.YSYFTotal.Text = btypeYSYFTotal.toString();
            _BillForm.BYSYFTotal.Text = byYSYF.toString();
            _BillForm.LJYSYFTotal.Text = ljYSYF.toString();

            //维护绑定 - 数据
            _BillForm.DataController.SetValue(_BillForm.BYSYFTotal.DataField, byYSYF);
            // Only the bill and cumulative totals are stored here; the balance's data value is set
            // by YSYF_GetBtypeYSYFTotal.
            _BillForm.DataController.SetValue(_BillForm.LJYSYFTotal.DataField, ljYSYF);
        }
        #endregion
        
        #region Grid的事件

        /// <summary>
        /// 单元格鼠标悬停时
        /// </summary>
        public virtual void OnCellMouseEnterHint(object sender, DataGridCellHintControlEventArgs e)
        {
            // Shows a product image as a hint while the pointer rests on the product name cell.
            // Any other column, a row without typeid, or a column without ColumnName cancels the
            // hint, and any exception also cancels it instead of propagating.
            try
            {
                //货品名称
                if (e.Column.DataField != DressClientSettings.PfullnameField)
                {
                    e.Cancel = true;
                    return;
                }

                //获取商品ID
                IHashObject rowdata = e.Column.OwningGrid.GetRowData(e.RowIndex);
                if (rowdata == null || string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")))
                {
                    e.Cancel = true;
                    return;
                }

                //非弹出列
                if (e.Column == null || e.Column.ColumnName == null)
                {
                    e.Cancel = true;
                    return;
                }

                //指定背景
                e.Background = ColorUtils.CreateSolidColorBrush("white");
                e.BorderBrush = ColorUtils.CreateSolidColorBrush("#9c9c9c");

                //加入货品图片
                Image img = new Image();
                img.UrlKind=UrlKind.BaseRelative;
                // The current tick count is added as a query value so each hover requests a
                // different URL; the row's typeid picks the product.
                img.Url = "Base/GoodsImage.gspx?ptypeid=" + rowdata.GetValue<string>("typeid") + "&style=ptype&temp=" + System.DateTime.Now.Ticks;
                img.Height = 315;
                img.DisplayMode = ImageDisplayMode.Normal;
                e.ControlList.Add(img);
                e.WaitingTime = 1;
            }
            catch
            {
                e.Cancel = true;
            }
        }
        #endregion

        public void OnChangeDisplayMode(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 检查单据表单的值没有提交完整
        /// </summary>
        /// <returns>True 没有提交完整，False 完整</returns>
        protected virtual bool GridChangingNoEnd_OnCheck()
        {
            // With CheckSameCell false the overload returns true whenever a change is pending, so
            // this form only asks whether any cell change is unfinished.
            return GridChangingNoEnd_OnCheck(null, -1, null, false);
        }
       

        /// <summary>
        /// 检查单据表单的值没有提交完整
        /// </summary>
        /// <param name="CurGrid">当前操作的表格</param>
        /// <param name="CurRowIdx">当前操作的行索引</param>
        /// <param name="CurDataField">当前操作的列字段</param>
        /// <param name="CheckSameCell">当前检查是否为是同一个单元格的检查</param>
        /// <returns></returns>
        protected virtual bool GridChangingNoEnd_OnCheck(DressGrid CurGrid, int CurRowIdx, string CurDataField, bool CheckSameCell)
        {
            // _GridChangingNoEnd describes the unfinished change through "changing",
            // "griddatafield", "rowindex", "datafield" and "oldvalue"; without the "changing" flag
            // nothing blocks.
            if (_GridChangingNoEnd == null || !_GridChangingNoEnd.GetValue<bool>("changing")) return false ;
            int ChangingRowIdx = _GridChangingNoEnd.GetValue<int>("rowindex");
            // Returns false only for a same-cell check that names the pending grid (by DataField),
            // row and field; a call without full cell details, or for any other cell, returns
            // true.
            string ChangingDataField = _GridChangingNoEnd.GetValue<string>("datafield");

            //自行调用，直接通过
            if (!CheckSameCell || CurGrid == null || CurRowIdx < 0 || CurDataField == null || string.IsNullOrEmpty(CurDataField))
                return true;

            //同一单元格时不拦截
            if (CheckSameCell && CurGrid.DataField == _GridChangingNoEnd.GetValue<string>("griddatafield") && CurRowIdx == ChangingRowIdx && CurDataField == ChangingDataField) return false;
            else return true;
        }

        /// <summary>
        /// 后续做处理
        /// </summary>
        protected virtual void GridChangingNoEnd_OnPress()
        {
            //值没有改变完全的单元格相关属性
            int ChangingRowIdx = _GridChangingNoEnd.GetValue<int>("rowindex");
            // Needs _GridChangingNoEnd to hold a pending change. The grid is picked by
            // "griddatafield": "details" selects Grid and any other value selects Grid2.
            string ChangingDataField = _GridChangingNoEnd.GetValue<string>("datafield");
            DressGrid ChangingGrid = _GridChangingNoEnd.GetValue<string>("griddatafield") == "details" ? _BillForm.Grid as DressGrid : _BillForm.Grid2 as DressGrid;

            //提示
            MessageBox.Confirm("当前有单元格正处于值改变中，确定将继续操作该单元格，取消将放弃单元格改变并继续当前操作！", (bool ce) =>
            {
                //确定，放弃此次完成操作的信息
                if (ce)
                {
                    // OK discards the pending record but keeps the cell's current value, then
                    // sends focus back to the grid and reopens editing on the selected cell.
                    _GridChangingNoEnd.Clear();
                    ChangingGrid.Focus();
                    ChangingGrid.EditSelectedCell();
                }
                else
                {
                    //取消，将单元格恢复原值，放弃此次操作的信息
                    if (ChangingGrid.RecordCount > 0)
                    {
                        // Cancel puts the stored old value back on the recorded row before the
                        // record is discarded; with an empty grid only the record is discarded.
                        IHashObject objGridRow = ChangingGrid.GetRowData(ChangingRowIdx);
                        // The old value is stored as a string, so it is converted back to the
                        // runtime type of the current cell value. Unlisted types are stored as the
                        // raw string. A null current value is treated as a string, and an empty
                        // old value restores a non-string cell to null.
                        Type type1 = objGridRow[ChangingDataField] == null ? typeof(string) : objGridRow[ChangingDataField].GetType();
                        string strValue = _GridChangingNoEnd.GetValue<string>("oldvalue");
                        if (string.IsNullOrEmpty(strValue) && !type1.Equals(typeof(string))) objGridRow[ChangingDataField] = null;
                        else if (type1.Equals(typeof(bool)))        objGridRow[ChangingDataField] = Convert.ToBoolean(strValue);   
                        else if (type1.Equals(typeof(Int16)))       objGridRow[ChangingDataField] = Convert.ToInt16(strValue);     
                        else if (type1.Equals(typeof(Int32)))       objGridRow[ChangingDataField] = Convert.ToInt32(strValue);     
                        else if (type1.Equals(typeof(Int64)))       objGridRow[ChangingDataField] = Convert.ToInt64(strValue);     
                        else if (type1.Equals(typeof(decimal)))     objGridRow[ChangingDataField] = Convert.ToDecimal(strValue);   
                        else if (type1.Equals(typeof(float)))       objGridRow[ChangingDataField] = Convert.ToSingle(strValue);    
                        else if (type1.Equals(typeof(double)))      objGridRow[ChangingDataField] = Convert.ToDouble(strValue);    
                        else if (type1.Equals(typeof(DateTime)))    objGridRow[ChangingDataField] = Convert.ToDateTime(strValue);  
                        else objGridRow[ChangingDataField] = strValue;

                        // The row is written back so the grid shows the restored value: a decimal
                        // cell holding 12.5 with old value "10" becomes 10.
                        ChangingGrid.ModifyRowData(ChangingRowIdx, objGridRow);
                    }

                    //放弃 
                    _GridChangingNoEnd.Clear();
                    // In both branches focus returns to the grid and editing reopens on its
                    // selected cell after the record is cleared.
                    ChangingGrid.Focus();
                    ChangingGrid.EditSelectedCell();
                }
            });
        }

        /// <summary>
        /// When the recalculated cell (the sender is its Column) is the pending cell itself, that
        /// change counts as finished and its record is cleared; a recalculation of any other cell
        /// leaves the record in place.
        /// </summary>
        public virtual void OnRowCalculated(object sender, RowCalculatedEventArgs e)
        {
            if (GridChangingNoEnd_OnCheck())
            {
                Column Column1 = sender as Column;
                if(!GridChangingNoEnd_OnCheck(Column1.OwningGrid as DressGrid, e.RowIndex, Column1.DataField, true)) _GridChangingNoEnd.Clear();
            }
        }

        /// <summary>
        /// 删除行明细
        /// </summary>
        public virtual void OnRowDeleted(object sender, EventArgs e)
        {
            // Clears the pending change when a row is deleted from the same grid at the pending
            // row index, compared through the grid's SelectedRowIndex at the time of the event.
            if (GridChangingNoEnd_OnCheck())
            {
                if ((sender as DressGrid).DataField == _GridChangingNoEnd.GetValue<string>("griddatafield"))
                {
                    int curRowIdx = (sender as DressGrid).SelectedRowIndex;
                    int ChangingRowIdx = _GridChangingNoEnd.GetValue<int>("rowindex");
                    if (curRowIdx == ChangingRowIdx) _GridChangingNoEnd.Clear();  
                }
            }
        }
    }
}
