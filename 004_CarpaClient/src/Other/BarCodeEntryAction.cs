/*
 * Turns a scanned or typed barcode into a goods row on the grid of the page held in baseAction.
 * DoOk reads the barcode and quantity and asks the service for matching goods. One match is used
 * at once; otherwise a goods selector dialog opens. The row then goes through an optional
 * storage-location picker (SelectPtypeKwtype) and an optional batch picker
 * (SelectPtypeGoodsBatch). SelectPtypeGoodsBatchAft ends every path by either appending the row to
 * the chosen grid or merging it by barcode. The qty field, ReturnValue and baseAction carry state
 * across these asynchronous steps, and baseAction must be assigned before Initialize runs.
 */
using CarpaClient.Bill;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Tc;
using CarpaClient;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Other
{
    public class BarCodeEntryAction : PageAction<BarCodeEntryForm, BarCodeEntryServiceProxy>
    {
        /// <summary>
        /// Quantity from the last DoOk, capped at one billion. SelectPtypeGoodsBatchAft reads it
        /// only after any dialogs close, so a newer DoOk overwrites the value used by a row still
        /// in progress.
        /// </summary>
        private decimal qty;

        /// <summary>
        /// Replaced by a new HashObject on each DoOk that passes the empty-text check. It then
        /// collects iscombine, upnumber, the matched goods fields and ubarcode.
        /// </summary>
        public IHashObject ReturnValue { get; set; }
        /// <summary>
        /// Host goods page. Initialize and every later step read its forms, grids and bill state
        /// without a null check.
        /// </summary>
        public GoodsBasePageAction baseAction { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // Precision is scale plus ten. With DitQty = 2 this gives precision 12 and scale 2,
            // which allows ten integer digits, enough for the 1,000,000,000 cap applied in DoOk.
            this.Form.Quantity.DecimalPrecision = DitDefInfo.DitQty + 10;
            this.Form.Quantity.DecimalScale = DitDefInfo.DitQty;
            // The grid chooser shows only when the host page shows its second grid and the voucher
            // type is not VCH_QXMLPH. That type always uses Grid2.
            if (baseAction.Form.Grid2.IsVisible
                && this.PageParams.GetValue<CarpaServer.Common.Proxy.VchType>("vchtype") != VchType.VCH_QXMLPH)
            {
                this.Form.RadPanel.IsVisible = true;
                // Restores the grid last used for combined entry. "Grid2" maps to radio index 1;
                // anything else maps to 0.
                this.Form.gridRad.SelectedIndex = baseAction.GoodsBillState.SelectGridName == "Grid2" ? 1 : 0;
            }
            // Restores the merge-by-barcode choice that SelectPtypeGoodsBatchAft saves back to
            // GoodsBillState.
            this.Form.IsCombine.IsChecked = baseAction.GoodsBillState.BarCodePtypeCombine;
        }

        /// <summary>
        /// Adds warehouse, self-goods and store filters to a goods selector mode. It tests the
        /// voucher type from the host form's VchType control, not from PageParams.
        /// </summary>
        private void SetSelectParam(SelectorMode mode)
        {
            string ktypeid = string.Empty;
            // For VCH_BUYCHECK the warehouse id stays empty, so the selector is not limited to one
            // warehouse.
            if ((VchType)baseAction.Form.VchType.Value != VchType.VCH_BUYCHECK)
                ktypeid = this.PageParams.GetValue<string>("ktypeid", string.Empty);
            mode.KtypeId = ktypeid;
            // Only adds P_NoSelfGoods and never removes it. A removal made earlier in DoOk can
            // therefore be undone here.
            if (!VchTypeHelper.PtypeTypeVchtypes((VchType)baseAction.Form.VchType.Value))
                mode.Units.Add(SelectorUnit.P_NoSelfGoods);
            // The menid parameter is set only for the two VCH_TRANGER_FFAX_IN/OUT voucher types.
            if (VchTypeHelper.CheckExists((VchType)baseAction.Form.VchType.Value, VchType.VCH_TRANGER_FFAX_IN, VchType.VCH_TRANGER_FFAX_OUT))
                mode.Param["menid"] = baseAction.Form.Mdtype.Value;
        }

        /// <summary>
        /// Confirm handler. All work after the service call runs in its callback, and dialogs
        /// opened from there continue through their Ok/Closed handlers.
        /// </summary>
        internal void DoOk(object sender, EventArgs e)
        {
            // Text that is only whitespace counts as empty. Focus returns to the barcode box and
            // ReturnValue is left as it was.
            if (this.Form.BarCode.Text.Trim() == "")
            {
                this.Form.BarCode.Focus();
                return;
            }
            ReturnValue = new HashObject();
            IHashObject data = this.Form.SaveData();
            qty = data.GetValue<decimal>("qty", 0);
            // Caps the quantity at 1,000,000,000; for example 2,500,000,000 becomes 1,000,000,000.
            qty = qty > 1000000000 ? 1000000000 : qty;
            ReturnValue["iscombine"] = data["iscombine"];
            // A second guard on the saved barcode value. When it returns, ReturnValue holds only
            // iscombine.
            if (CustomString.Empty(data.GetValue<string>("barcode", string.Empty)))
            {
                return;
            }
            // Derived from the target bill's voucher type. It later decides whether the selector
            // adds or removes P_NoSelfGoods.
            int ptypeType = VchTypeHelper.PtypeTypeVchtypes(baseAction.TargetPageAction.GoodsBill.BillModel.VchType) ? 0 : 1; //自营(0) 非自营(1)
            int ptypeitem = 0;//是否杂费商品
            int mentypeFlag = 0; //全部(0) 自营(1) 非自营(2)
            // mentypeFlag stays 0 unless SysData.MenType is 1. The buy-in-stock check is tested
            // first, so a type in both groups gets 1.
            if (SysData.MenType == 1)
            {
                if (VchTypeHelper.BuyInStockVchtypes(baseAction.TargetPageAction.GoodsBill.BillModel.VchType))
                {
                    mentypeFlag = 1;
                }
                else if (VchTypeHelper.FranchiserVchtypes(baseAction.TargetPageAction.GoodsBill.BillModel.VchType))
                {
                    mentypeFlag = 2;
                }
            }
            VchType vchType = baseAction.TargetPageAction.GoodsBill.BillModel.VchType;
            // Item bills search only fee goods (ptypeitem = 1), and the selector then adds P_ITEM.
            if (VchTypeHelper.IsItemBill(vchType))
            {
                ptypeitem = 1;
            }
            // The callback receives the list of matches. Every value it uses (barcode, ptypeType,
            // ptypeitem, mentypeFlag, vchType) is captured from this call.
            this.Service.GetGoodsList(
                data.GetValue<string>("barcode", string.Empty),
                this.PageParams.GetValue<string>("ktypeid", string.Empty),
                ptypeType,
                ptypeitem,
                mentypeFlag,
                FormatData.GetHashObject<int>(this.PageParams, "mdtypeid", 0),
                delegate(IList goods)
                {
                    // Index 0 or -1 (nothing selected) gives "Grid"; any other index gives
                    // "Grid2".
                    string gridName =
                        this.Form.gridRad.SelectedIndex == 0 || this.Form.gridRad.SelectedIndex == -1
                            ? "Grid" : "Grid2";
                    string barcode = data.GetValue<string>("barcode", string.Empty);
                    // VCH_QXMLPH always targets Grid2 and copies upnumber from the host Grid2's
                    // selected row. It uses 0 when no row is selected or the row is empty.
                    if (this.PageParams.GetValue<VchType>("vchtype") == VchType.VCH_QXMLPH)
                    {
                        gridName = "Grid2";
                        IHashObject rowdata =
                            baseAction.Form.FindControl<GraspGrid>(gridName).SelectedRowData;
                        int upnumber = rowdata == null || rowdata.Count == 0
                                           ? 0 : rowdata.GetValue<int>("upnumber", 0);
                        ReturnValue["upnumber"] = upnumber;
                    }
                    // A null list, no match or several matches opens the selector dialog. Exactly
                    // one match skips it.
                    if (goods == null || goods.Count > 1 || goods.Count == 0)
                    {
                        TcBasePageAction action = new TcBasePageAction();
                        GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
                        SelectorMode mode = GraspSelectorManager.FindSelector("ptype", "pBarCode");
                        // Limits the selector to fee goods on item bills, matching the ptypeitem
                        // sent to the service.
                        if (ptypeitem == 1)
                        {
                            mode.Units.Add(SelectorUnit.P_ITEM);
                        }
                        // Non-self-run voucher types hide self-run goods, and the other types have
                        // that filter removed. SetSelectParam may add it back afterwards.
                        if (ptypeType == 1)
                        {
                            mode.Units.Add(SelectorUnit.P_NoSelfGoods);
                        }
                        else
                        {
                            mode.Units.Remove(SelectorUnit.P_NoSelfGoods);
                        }
                        SetSelectParam(mode);
                        mode.Param["mentype"] = mentypeFlag;
                        selectorEdit.Mode = mode;
                        selectorEdit.SearchType = 30;
                        selectorEdit.BaseUnit = 2;
                        action.Form.Tag = selectorEdit;
                        // Pre-filters the selector with the trimmed text of the barcode box.
                        action.PageParams["filter"] = this.Form.BarCode.Text.Trim();
                        action.PageParams["basetype"] = "p";
                        action.ExecuteModal();
                        // Uses only the first selected row. An empty selection does nothing, and
                        // ReturnValue keeps the earlier fields.
                        action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                                          {
                                              IHashObjectList tagSelectModel =
                                                  ((TcBasePageAction)action.Form.Action).
                                                      ReturnRowDataList;
                                              if (tagSelectModel.Count == 0)
                                              {
                                                  return;
                                              }
                                              var vchtype = this.PageParams.GetValue<VchType>("vchtype");
                                              // When MenType is 1, buy-in-stock voucher types
                                              // reject goods whose ptypeid starts with "99999".
                                              // VCH_TRANGER_FFAX_BACK and VCH_TRANGER_FFAX_OUT
                                              // accept only such goods. Either rejection shows a
                                              // message and adds no row.
                                              if (SysData.MenType == 1 && VchTypeHelper.BuyInStockVchtypes(vchtype) && tagSelectModel[0].GetValue<string>("ptypeid", string.Empty).Substring(0, 5).Equals("99999"))
                                              {
                                                  GraspMessageBox.Show("不能录入总店商品！");
                                                  return;
                                              }
                                              if (SysData.MenType == 1)
                                              {
                                                  if (VchType.VCH_TRANGER_FFAX_BACK == vchtype || VchType.VCH_TRANGER_FFAX_OUT == vchtype)
                                                  {
                                                      if (!tagSelectModel[0].GetValue<string>("ptypeid", string.Empty).Substring(0, 5).Equals("99999"))
                                                      {
                                                          GraspMessageBox.Show("只能录入总店商品！");
                                                          return;
                                                      }                     
                                                  }
                                              }
                                              // The copy overlays the selected goods fields onto
                                              // ReturnValue, keeping iscombine and upnumber.
                                              // ubarcode records the scanned barcode text.
                                              tagSelectModel[0].CopyTo(ReturnValue);
                                              ReturnValue["ubarcode"] = barcode;
                                              // The storage-location picker is used only when all
                                              // four hold: TraDevVersion is 4, the grid's mode for
                                              // this voucher type is "S", the goods have kwmancode
                                              // equal to Kwmode.Enable, and the voucher type is
                                              // not a no-location type. Otherwise the row goes
                                              // straight to batch handling.
                                              if (SysData.TraDevVersion == 4
                                                  &&
                                                  TradeversionManager.GetPgCMode(
                                                      this.PageParams.GetValue<VchType>("vchtype"), gridName,
                                                      baseAction.cmode) == "S"
                                                  && ReturnValue.GetValue<int>("kwmancode") == (int)Kwmode.Enable
                                                  &&
                                                  !VchTypeHelper.NoKwTypeVchtypes(vchType))
                                              {
                                                  SelectPtypeKwtype(ReturnValue);
                                              }
                                              else
                                              {
                                                  SelectPtypeGoodsBatch(ReturnValue);
                                              }
                                              baseAction.Form.FindControl<GraspGrid>(gridName).Focus();
                                          };
                        action.Form.Closed += delegate
                                              {
                                                  // Runs whether the selector was confirmed or not.
                                                  this.Form.BarCode.Focus(true);//查询精确的货号框关闭的时候，让货号框重新得到焦点，解决光标丢失问题
                                              };
                    }
                    else
                    {
                        (goods[0] as IHashObject).CopyTo(ReturnValue);
                        // Single-match path. The service row is copied into ReturnValue before any
                        // checks, so the rejection below leaves it filled.
                        ReturnValue["ubarcode"] = barcode;
                        // Item bills reject goods whose cost model is Specify, show a message and
                        // add no row.
                        if (VchTypeHelper.IsItemBill(vchType))
                        {
                            CostModel costModel = (CostModel)AppUtilsClient.GetCostModel(ReturnValue.GetValue<string>("ptypeid", string.Empty));
                            if (costModel == CostModel.Specify)
                            {
                                GraspMessageBox.Show("不支持手工指定法商品！");
                                return;
                            }
                        }
                        // Same location-versus-batch decision as in the selector path.
                        if (SysData.TraDevVersion == 4
                            &&
                            TradeversionManager.GetPgCMode(this.PageParams.GetValue<VchType>("vchtype"),
                                                           gridName,
                                                           baseAction.cmode) == "S"
                            && ReturnValue.GetValue<int>("kwmancode") == (int)Kwmode.Enable
                            &&
                            !VchTypeHelper.NoKwTypeVchtypes(vchType))
                        {
                            SelectPtypeKwtype(ReturnValue);
                        }
                        else
                        {
                            SelectPtypeGoodsBatch(ReturnValue);
                        }
                        baseAction.Form.FindControl<GraspGrid>(gridName).Focus();
                    }
                });
        }

        /// <summary>
        /// Fills storage-location fields on the row before batch handling. If the row already has
        /// kwtypeid, the values are refreshed from the base-info cache and no dialog opens.
        /// Otherwise a location selector opens, built from the target grid's kwusercode column.
        /// </summary>
        private void SelectPtypeKwtype(IHashObject rowData)
        {
            //自动带库位
            IHashObject kwtype;

            if (!string.IsNullOrEmpty(rowData.GetValue("kwtypeid", string.Empty)))
            {
                kwtype = AppUtilsClient.GetbaseInfoCach("kwtype", rowData.GetValue("kwtypeid", string.Empty));
                rowData["kwtypeid"] = kwtype.GetValue("kwtypeid", string.Empty);
                rowData["kwusercode"] = kwtype.GetValue("kwusercode", string.Empty);
                rowData["kwfullname"] = kwtype.GetValue("kwfullname", string.Empty);
                SelectPtypeGoodsBatch(rowData);
                return;
            }


            // Grid2 is chosen only when it is visible and either radio index 1 or VCH_QXMLPH
            // applies. This differs from DoOk's index rule.
            string gridName = "Grid";
            if (this.baseAction.Form.Grid2.IsVisible)
            {
                if (this.Form.gridRad.SelectedIndex == 1 ||
                    PageParams.GetValue<VchType>("vchtype") == VchType.VCH_QXMLPH)
                {
                    gridName = "Grid2";
                }
            }
            var grid = this.baseAction.Form.FindControl<GraspGrid>(gridName);
            var gridCol = grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
            // Updates the column's selector mode first so the clone below starts from current
            // settings.
            baseAction.TargetPageAction.UpdateTcMode(gridCol, false);
            // Works on clones of the column's mode and Param. It adds P_KWTYPE and K_KWTYPE, drops
            // P_KWALL and limits the search to this ptypeid.
            var mode = gridCol.Mode.Clone();
            mode.Units.Add(SelectorUnit.P_KWTYPE);
            mode.Units.Add(SelectorUnit.K_KWTYPE);
            mode.Units.Remove(SelectorUnit.P_KWALL);
            mode.Param = gridCol.Mode.Param.Clone();
            mode.Param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
            // Set only when a location was actually chosen in the Ok handler. Read by the Closed
            // handler.
            bool okFlag = false;
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            selectorEdit.TypeName = "kwtype";
            selectorEdit.Mode = mode;
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "kw";
            action.ExecuteModal();
            action.Form.Ok += delegate(object send, CancelEventArgs arg)
                              {
                                  var tagSelectModel =
                                      ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                                  if (tagSelectModel == null || tagSelectModel.Count == 0)
                                  {
                                      return;
                                  }
                                  okFlag = true;
                                  var value = tagSelectModel[0];
                                  rowData["kwtypeid"] = value.GetValue("kwtypeid", string.Empty);
                                  rowData["kwusercode"] = value.GetValue("kwusercode", string.Empty);
                                  rowData["kwfullname"] = value.GetValue("kwfullname", string.Empty);
                              };
            action.Form.Closed += delegate(object sender1, EventArgs e1)
                                  {
                                      // A chosen location continues to batch handling. Closing
                                      // without a choice skips batch selection and adds the row as
                                      // it is.
                                      if (okFlag)
                                      {
                                          SelectPtypeGoodsBatch(rowData);
                                      }
                                      else
                                      {
                                          SelectPtypeGoodsBatchAft(rowData);
                                      }
                                  };
        }

        /// <summary>
        /// Final step of every path. It refreshes location names from the cache, stamps the entry
        /// markers and quantity, and resets the dialog for the next scan (empty barcode, quantity
        /// 1). It then hands the row to the target page.
        /// </summary>
        public void SelectPtypeGoodsBatchAft(IHashObject ReturnValue)
        {
            // Same visibility-dependent grid rule as SelectPtypeKwtype.
            string gridName = "Grid";
            if (this.baseAction.Form.Grid2.IsVisible)
            {
                if (this.Form.gridRad.SelectedIndex == 1 ||
                    PageParams.GetValue<VchType>("vchtype") == VchType.VCH_QXMLPH)
                {
                    gridName = "Grid2";
                }
            }

            //自动带库位
            IHashObject kwtype;
            if (!string.IsNullOrEmpty(ReturnValue.GetValue("kwtypeid", string.Empty)))
            {
                kwtype = AppUtilsClient.GetbaseInfoCach("kwtype", ReturnValue.GetValue("kwtypeid", string.Empty));
                ReturnValue["kwtypeid"] = kwtype.GetValue("kwtypeid", string.Empty);
                ReturnValue["kwusercode"] = kwtype.GetValue("kwusercode", string.Empty);
                ReturnValue["kwfullname"] = kwtype.GetValue("kwfullname", string.Empty);
            }

            int pgman = ReturnValue.GetValue<int>("pgmancode", 0);
            ReturnValue["operatetype"] = "entryBarcode";
            ReturnValue["barcodematch"] = 1;
            // Uses the capped qty field from the latest DoOk, not a value stored in the row.
            ReturnValue["qty"] = FormatData.FormatQty(qty);

            this.Form.BarCode.Text = string.Empty;
            this.Form.Quantity.Value = 1;
            this.Form.BarCode.Focus(true);
            GraspGrid grid = baseAction.Form.FindControl<GraspGrid>(gridName);
            // Saves the merge checkbox so Initialize restores it next time.
            baseAction.GoodsBillState.BarCodePtypeCombine = this.Form.IsCombine.IsChecked;
            // A missing iscombine key counts as true. False appends the row as a one-item list;
            // true merges it through BarCodeCombine and records the grid so Initialize can
            // preselect it.
            if (!ReturnValue.GetValue<bool>("iscombine", true))
            {
                IHashObjectList gData = new HashObjectList();
                gData.Add(ReturnValue);
                baseAction.TargetPageAction.AfterPtypeSelectorToRowData(grid, gData);
            }
            else
            {
                baseAction.GoodsBillState.SelectGridName = gridName;
                baseAction.TargetPageAction.BarCodeCombine(ReturnValue, grid);
                this.Form.BarCode.Focus(true);
            }
        }

        /// <summary>
        /// Works on a copy of the row and clears production date, expiry, block number, cost price
        /// and goods-order fields. The batch picker's GoodsTemp can then fill them. It then decides
        /// whether a batch picker is needed before calling SelectPtypeGoodsBatchAft.
        /// </summary>
        public void SelectPtypeGoodsBatch(IHashObject result)
        {
            IHashObject ReturnValue = new HashObject();
            result.CopyTo(ReturnValue);
            ReturnValue["prodate"] = "";
            ReturnValue["usefulenddate"] = "";
            ReturnValue["blockno"] = "";
            ReturnValue["costprice"] = 0;
            ReturnValue["goodsorder"] = 0;
            ReturnValue["goodsorderid"] = 0;
            ReturnValue["goodsqty"] = 0;
            // -1 marks "no cost model". It is kept when ptypeid is empty, and later checks compare
            // against it.
            CostModel costModel = (CostModel)(-1);

            // 是否推送批次界面选择
            string ptypeid = result["ptypeid"].ToString();

            if (!CustomString.Empty(ptypeid))
            {
                costModel = (CostModel)AppUtilsClient.GetCostModel(ptypeid);
            }
            else
            {
                costModel = (CostModel)(-1);
            }          

            VchType vchtype = this.PageParams.GetValue<VchType>("vchtype");

            // This grid rule ignores whether Grid2 is visible: index 1 or VCH_QXMLPH selects
            // Grid2.
            string gridName = "Grid";
            if (this.Form.gridRad.SelectedIndex == 1 || vchtype == VchType.VCH_QXMLPH)
            {
                gridName = "Grid2";
            }

            // A batch picker is considered only for Specify cost goods or VCH_QRDJ. It also needs
            // a ptypeid, a known cost model and a SelectJobVchtypes voucher type. It is skipped
            // for VCH_YCOUTXS on Grid and for VCH_YCOUTPH or VCH_PHPHOUT on Grid2. Any failed test
            // falls through to adding the row without a batch.
            if (costModel == CostModel.Specify || vchtype == VchType.VCH_QRDJ)
            {
                if (!CustomString.Empty(ptypeid) && (int)costModel != -1 &&
                    VchTypeHelper.SelectJobVchtypes((VchType)vchtype))
                {
                    if (!(vchtype == VchType.VCH_YCOUTXS && gridName == "Grid"))
                    {
                        if (!(vchtype == VchType.VCH_YCOUTPH && gridName == "Grid2")
                            && !(vchtype == VchType.VCH_PHPHOUT && gridName == "Grid2"))
                        {
                            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
                            // Voucher and warehouse context passed to ClientBillUtils to pick the
                            // warehouse for the batch lookup.
                            IHashObject match = new HashObject();
                            match["vchtype"] = this.PageParams.GetValue<int>("vchtype", 0);
                            match["ktypeid"] = this.PageParams.GetValue<string>("ktypeid", string.Empty);
                            match["ktypeid2"] = this.PageParams.GetValue<string>("ktypeid2", string.Empty);
                            match["billtype"] = this.PageParams.GetValue<int>("billtype", 0);

                            goodsBathAction.PageParams["ptypeid"] = result.GetValue<string>("ptypeid", string.Empty);
                            goodsBathAction.PageParams["kwtypeid"] = result.GetValue<string>("kwtypeid", string.Empty);
                            if (vchtype == VchType.VCH_QRDJ)
                            {
                                // VCH_QRDJ takes the warehouse from the host's Ztype control, or
                                // empty text when that control is absent.
                                goodsBathAction.PageParams["ktypeid"] = this.baseAction.Form.FindControl<GraspXWSelectorEdit>("Ztype") == null ? string.Empty : this.baseAction.Form.FindControl<GraspXWSelectorEdit>("Ztype").Value;
                            }
                            else
                            {
                                goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(gridName, match, result, true);
                            }
                            goodsBathAction.PageParams["btypeid"] = this.baseAction.Form.FindControl<GraspXWSelectorEdit>("Btype").Value;
                            if (vchtype != VchType.VCH_QRDJ)
                            {
                                // pubmode is "G" by default, "P" for physical-stock types, "I" for
                                // VCH_CSSC among them, and empty for VCH_QRDJ.
                                goodsBathAction.PageParams["pubmode"] = "G";
                                if (VchTypeHelper.PhysicalStocksVchtypes(vchtype))
                                {
                                    goodsBathAction.PageParams["pubmode"] = "P";
                                    if (vchtype == VchType.VCH_CSSC)
                                    {
                                        goodsBathAction.PageParams["pubmode"] = "I";
                                    }
                                }
                            }
                            else
                            {
                                goodsBathAction.PageParams["pubmode"] = "";
                            }
                            goodsBathAction.PageParams["vchtype"] = (int)vchtype;
                            goodsBathAction.PageParams["kwmancode"] = result.GetValue<int>("kwmancode", 0);
                            // With TraDevVersion 4 and a location-aware voucher type, a
                            // non-negative GetShowBatchFlag result takes the batch data from
                            // GoodsTemp without showing the dialog.
                            if (SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(vchtype))
                            {
                                int movetype = goodsBathAction.GetShowBatchFlag();
                                if (movetype >= 0)
                                {
                                    goodsBathAction.GoodsTemp.CopyTo(ReturnValue);
                                    SelectPtypeGoodsBatchAft(ReturnValue);
                                    return;
                                }
                            }
                            goodsBathAction.ExecuteModal();

                            // Ok and Cancel both copy GoodsTemp and add the row, so cancelling the
                            // batch picker still adds the goods with whatever GoodsTemp holds.
                            goodsBathAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                                                       {
                                                           goodsBathAction.GoodsTemp.CopyTo(ReturnValue);
                                                           SelectPtypeGoodsBatchAft(ReturnValue);
                                                       };
                            goodsBathAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
                                                           {
                                                               goodsBathAction.GoodsTemp.CopyTo(ReturnValue);
                                                               SelectPtypeGoodsBatchAft(ReturnValue);
                                                           };
                            // Returns so SelectPtypeGoodsBatchAft runs only from the dialog
                            // handlers and not a second time here.
                            return;
                        }
                    }
                }
                SelectPtypeGoodsBatchAft(ReturnValue);
                return;
            }
            else
            {
                SelectPtypeGoodsBatchAft(ReturnValue);
            }
        }

        /// <summary>
        /// Closes the dialog through the form's own cancel.
        /// </summary>
        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.DoCancel();
        }

        /// <summary>
        /// Enter key handler. It keeps focus in the barcode box, ignores an empty box and otherwise
        /// clicks Confirm so the same path as the button runs.
        /// </summary>
        internal void doEnterPress(object sender, EnterPressEventArgs e)
        {
            this.Form.BarCode.Focus(true);
            if (CustomString.Empty(this.Form.BarCode.Text))
            {
                return;
            }
            this.Form.Confirm.DoClick();
        }

        public BarCodeEntryAction(BarCodeEntryForm form)
            : base(form) { }

        public BarCodeEntryAction() { }

        /// <summary>
        /// Loads the dialog layout from the Other/BarCodeEntry.gaml definition.
        /// </summary>
        protected override BarCodeEntryForm CreateForm()
        {
            return GamlReader.LoadForm<BarCodeEntryForm>("Other/BarCodeEntry.gaml");
        }

    }
}
