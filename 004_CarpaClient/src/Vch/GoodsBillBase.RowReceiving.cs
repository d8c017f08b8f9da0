/*
 * Takes a list of goods records (each with type, colour, size, price and per-colour/size
 * quantities) and merges them into a voucher grid. Depending on the grid's display mode, it either
 * adds each record to a matching existing row or appends a new row. RowData_ReturnLst scans the
 * grid once to build two lookup tables: row keys to row indexes, and type ids to unique-code
 * flags. It then hands one record at a time to RowData_ReturnLstEx, which finds a matching row
 * and, after any confirmation dialog, calls _RowData_ReturnLstEx to write the row. That method
 * recurses with the next index, so the record list is walked by recursion, and dialog callbacks
 * resume the walk. The two lookup tables and the previous type id are passed by ref through every
 * step so that rows added earlier in the batch can be matched by later records.
 */
namespace CarpaClient.vch
{
  using System;
  using SelneFen.vch;
  using System.Collections.Generic;
  using System.Collections;

  using Carpa.Collections;
  using Galbenia.Windows;
  using Galbenia.Windows.Common;
  using CarpaClient.Common;
  using CarpaClient.Controls;
  using Galbenia.Windows.Controls;
  using CarpaServer.vch.Proxy;

  public partial class GoodsBillBase : IGoodsBill
  {
    #region 数据接收方法
    /// <summary>
    /// Entry point for a batch: indexes the rows already in SenderGrid, then processes ResultData
    /// from item 0 with the unique-code message enabled.
    /// </summary>
    public virtual void RowData_ReturnLst(DressGrid SenderGrid, IList ResultData, int nOperType)
    {
      // Maps a row key to a grid row index. The key is "typeid_colorid_sizeid", with parts left
      // empty according to the display mode.
      IHashObject curPtypeList = new HashObject();
      // Maps a type id to whether rows of that type were entered by unique code.
      IHashObject curPtypeUniqueMark = new HashObject();
      if (SenderGrid.RecordCount > 0)
      {
        // These are declared outside the loop, so in Master mode colour and size stay "" and in
        // Standard mode size stays "". Keys therefore look like "T1__", "T1_3_" or "T1_3_5",
        // matching keyStr in RowData_ReturnLstEx.
        string thisTypeId = "";
        string thisColorId = "";
        string thisSizeId = "";
        bool tempFlag = false;
        for (int i = 0; i < SenderGrid.RecordCount; i++)
        {
          IHashObject tempRowdata = SenderGrid.GetRowData(i);
          if (tempRowdata == null)
            continue;

          thisTypeId = tempRowdata.GetValue<string>("typeid");
          if (SenderGrid.DisplayMode == DressDisplayMode.Standard)
            thisColorId = tempRowdata.GetValue<string>("colorid");
          if (SenderGrid.DisplayMode == DressDisplayMode.Detail)
          {
            thisColorId = tempRowdata.GetValue<string>("colorid");
            thisSizeId = tempRowdata.GetValue<string>("sizeid");
          }

          string if_key = thisTypeId + "_" + thisColorId + "_" + thisSizeId;
          if (!curPtypeList.ContainsKey(if_key))
          {
            // For duplicate keys only the first row index is kept, so later matches always resolve
            // to the earliest row.
            curPtypeList.Add(if_key, i);
          }

          tempFlag = SenderGrid.IsUniqueCodeExist(tempRowdata);
          // When a type appears on several rows, the flag of the last such row is the one kept.
          if (!curPtypeUniqueMark.ContainsKey(thisTypeId))
          {
            curPtypeUniqueMark.Add(thisTypeId, tempFlag);
          }
          else
          {
            curPtypeUniqueMark[thisTypeId] = tempFlag;
          }
        }
      }
      int index = 0;
      string strOldTypeId = "";
      // Recursion starts at item 0 with an empty previous type id, so the first record always
      // counts as a new type.
      this.RowData_ReturnLstEx(ref index, SenderGrid, ResultData, nOperType, ref strOldTypeId, ref curPtypeList, ref curPtypeUniqueMark, true);
    }

    /// <summary>
    /// Handles ResultData[index]. It builds the row key, applies the unique-code rules, and looks
    /// for an existing row to merge into. It then either skips, asks the user, or passes to
    /// _RowData_ReturnLstEx, which recurses with the next index.
    /// </summary>
    public void RowData_ReturnLstEx(
      ref int index, DressGrid SenderGrid, IList ResultData, int nOperType,
      ref string strOldTypeId, ref IHashObject curPtypeList, ref IHashObject curPtypeUniqueMark, bool uniqueMsgShow)
    {
      IHashObject OperParams;
      IHashObject RowData;
      IHashObject ResultRowData;
      IHashObject ExistRowData;
      int nExistRowIdx;
      int nFirstInsertRow;
      DressGrid CurGrid;
      string keyStr;

      if ((ResultData == null) || (ResultData.Count == 0)) return;
      // Ends the recursion once index passes the last record. An empty or null list stops
      // immediately.
      if (ResultData.Count <= index) return;
      OperParams = new HashObject();
      OperParams.Add("OperType", nOperType);
      RowData = new HashObject();
      ExistRowData = new HashObject();
      nExistRowIdx = -1;
      nFirstInsertRow = -1;
      CurGrid = SenderGrid;
      ResultRowData = ResultData[index] as IHashObject;
      // A local copy of index is needed because lambdas cannot capture ref parameters. The same
      // applies to the temp copies of the other ref arguments below.
      int indexTemp = index;
      nExistRowIdx = -1;

      // 标记当前Item中设置了的行定位属性
      keyStr = "";
      // The key is built in the same format as in RowData_ReturnLst. For example, type "T1" and
      // colour "3" in Standard mode give "T1_3_".
      if (CurGrid.DisplayMode == DressDisplayMode.Master)
      {
        keyStr = ResultRowData.GetValue<string>("typeid") + "__";
      }
      if (CurGrid.DisplayMode == DressDisplayMode.Standard)
      {
        keyStr = ResultRowData.GetValue<string>("typeid") + "_" + ResultRowData.GetValue<string>("colorid") + "_";  ;
      }
      if (CurGrid.DisplayMode == DressDisplayMode.Detail)
      {
        keyStr = ResultRowData.GetValue<string>("typeid") + "_" 
          + ResultRowData.GetValue<string>("colorid") + "_" 
          + ResultRowData.GetValue<string>("sizeid");
      }

      // Unique-code rules apply only to types already present in the grid.
      if ((CurGrid.UseUniqueCode) && (curPtypeUniqueMark.ContainsKey(ResultRowData.GetValue<string>("typeid"))))  
      {
        if ((nOperType == 3) 
          && (_tempUniqueCodeParams != null)
          && (_tempUniqueCodeParams.Count > 0)
          )
        {
          // A unique-code scan (operation 3 with pending unique-code parameters) of a type that
          // was entered another way shows a message, clears the pending parameters and ends the
          // whole batch.
          if (!curPtypeUniqueMark.GetValue<bool>(ResultRowData.GetValue<string>("typeid")))
          {
            MessageBox.Show(String.Format("商品『{0}』已经以其他方式录入，不能再用唯一码录入！", ResultRowData.GetValue<string>("fullname")));
            _tempUniqueCodeParams.Clear();
            return;
          }
        }
        else
        {
          // Otherwise, a type already entered by unique code cannot be added by other means. The
          // item is refused, and processing continues from the dialog callback or directly.
          if (curPtypeUniqueMark.GetValue<bool>(ResultRowData.GetValue<string>("typeid")))
          {
            //没有唯一码参数（_TempUniqueTypeIdList），也不是处理唯一码的CallBack是提示不能录入
            if (uniqueMsgShow)
            {
              string strMsg = String.Format("商品『{0}』已经以唯一码方式录入，不能再用其他方式录入！", ResultRowData.GetValue<string>("fullname"));
              // Copies of the ref arguments for the dialog callback, which cannot capture ref
              // parameters.
              string strTempOldTypeId = strOldTypeId;
              IHashObject tempCurPtypeList = curPtypeList;
              IHashObject tempcurPtypeUniqueMark = curPtypeUniqueMark;
              MessageBox.Ask(
                strMsg, new String[] { "确  定" },
                ev =>
                {
                  RowData_ReturnLstEx(ref indexTemp, CurGrid, ResultData, OperParams.GetValue<int>("OperType"),
                    ref strTempOldTypeId, ref tempCurPtypeList, ref tempcurPtypeUniqueMark, uniqueMsgShow);
                  
                });
            }
            else
            {
              // When messages are suppressed, the refused item is skipped silently and the next
              // index is processed.
              indexTemp++;
              RowData_ReturnLstEx(ref indexTemp, CurGrid, ResultData, OperParams.GetValue<int>("OperType"), ref strOldTypeId,
                ref curPtypeList, ref curPtypeUniqueMark, uniqueMsgShow);
            }
            return;
          }
        }
      }

      //根据价格明晰
      if ((nOperType == 3) &&
          (_tempUniqueCodeParams != null) &&
          (_tempUniqueCodeParams.Count > 0) &&
          (_BillForm.ServerContext.VariableExists("UseUniqueTracePrice")) &&
          (Convert.ToBoolean(_BillForm.ServerContext["UseUniqueTracePrice"]))
          )
      {
        // With unique-code trace pricing on, a row matches only if its type, colour and size match
        // for the display mode and its price is equal after rounding. The first such row is taken.
        for (int i = 0; i < CurGrid.RecordCount; i++)
        {
          try
          {
            ExistRowData = CurGrid.GetRowData(i);
            if (((CurGrid.DisplayMode == DressDisplayMode.Master) && (ExistRowData.GetValue<string>("typeid") == ResultRowData.GetValue<string>("typeid")))
              || ((CurGrid.DisplayMode == DressDisplayMode.Standard) && (ExistRowData.GetValue<string>("typeid") == ResultRowData.GetValue<string>("typeid")) && (ExistRowData.GetValue<int>("colorid") == ResultRowData.GetValue<int>("colorid")))
              || ((CurGrid.DisplayMode == DressDisplayMode.Detail) && (ExistRowData.GetValue<string>("typeid") == ResultRowData.GetValue<string>("typeid")) && (ExistRowData.GetValue<int>("colorid") == ResultRowData.GetValue<int>("colorid")) && (ExistRowData.GetValue<int>("sizeid") == ResultRowData.GetValue<int>("sizeid")))
              )
            {
              // Both prices are rounded to AppUtils.Pub_Price before comparing, so for example
              // 10.004 and 10.001 match at two decimals.
              if (DressMath.roundTo(ExistRowData.GetValue<decimal>("price"), AppUtils.Pub_Price) == DressMath.roundTo(ResultRowData.GetValue<decimal>("price"), AppUtils.Pub_Price))
              {
                RowData = ExistRowData;
                nExistRowIdx = i;
                break;
              }
            }
          }
          catch
          {
            // A row that throws while being read resets the match, and the loop goes on to the
            // next row.
            RowData = null;
            nExistRowIdx = -1;
          }
        }
      }
      else
      {
        // Operation 2 never merges. Other operations look the key up in the index built from the
        // grid and from rows added earlier in this batch.
        if ((nOperType != 2) && (curPtypeList.ContainsKey(keyStr)))
        {
          int row_index = curPtypeList.GetValue<int>(keyStr);
          ExistRowData = CurGrid.GetRowData(row_index);
          // For operations 3 and 4, an existing single-unit row is left alone, so the record gets
          // a new row.
          if ((nOperType == 3 || nOperType == 4) && ExistRowData.ContainsKey(DressClientSettings.SingleUnit) && ExistRowData.GetValue<bool>(DressClientSettings.SingleUnit))
          {

          }
          else
          {
            // Otherwise a row is merged only when its single-unit flag equals the record's.
            if (ResultRowData.GetValue<bool>(DressClientSettings.SingleUnit) == ExistRowData.GetValue<bool>(DressClientSettings.SingleUnit))
            {
              RowData = ExistRowData;
              nExistRowIdx = row_index;
            }
          }
        }
      }

      // For voucher types "57" and "150`, a duplicate in operation 0 only selects the existing row
      // and moves to the next record, with no data change.
      if((_VchType == "57" || _VchType == "150") && nOperType == 0 && nExistRowIdx >= 0)
      {
        CurGrid.SelectedRowIndex = nExistRowIdx;
        CurGrid.Columns["usercode"].Focus();
        indexTemp++;
        this.RowData_ReturnLstEx(ref indexTemp, CurGrid, ResultData, OperParams.GetValue<int>("OperType"), ref strOldTypeId, ref curPtypeList, ref curPtypeUniqueMark, uniqueMsgShow);
      }
      else
      {
        MessageBoxConfirmClosedHandler mbcch = null;
        string tempStrOldTypeId = strOldTypeId;
        IHashObject tempCurPtypeList = curPtypeList;
        IHashObject tempcurPtypeUniqueMark = curPtypeUniqueMark;
        // In operation 0, a duplicate asks the user whether to go to the existing row. Yes selects
        // it and skips the record. No merges the record into that row.
        if (nOperType == 0 && nExistRowIdx >= 0)
        {
          // The colour part of the message is left out in Master mode, where rows have no single
          // colour.
          string confrimStr = String.Format("注意：单据中第{0}行已经增加了：商品为{1}" + (CurGrid.DisplayMode == DressDisplayMode.Master ? "" : "、颜色为") + "{2}的记录，是否跳转到已录入的商品行进行处理？", (nExistRowIdx + 1), RowData.GetValue<string>("fullname"), RowData.GetValue<string>("colorname"));
          if (mbcch == null) mbcch = (ok) => 
          {
            if (ok)
            {
              CurGrid.SelectedRowIndex = nExistRowIdx;
              try
              {
                CurGrid.Columns["qty"].Focus();
              }
              catch { }

              indexTemp++;
              this.RowData_ReturnLstEx(ref indexTemp, CurGrid, ResultData, OperParams.GetValue<int>("OperType"), ref tempStrOldTypeId, ref tempCurPtypeList, ref tempcurPtypeUniqueMark, uniqueMsgShow);
            }
            else
            {
              this._RowData_ReturnLstEx(ref indexTemp, ResultData, nExistRowIdx, RowData, CurGrid,
                ResultRowData, OperParams, ref tempStrOldTypeId, nFirstInsertRow, ref tempCurPtypeList
                , ref tempcurPtypeUniqueMark, uniqueMsgShow);
            }
          };

          MessageBox.Confirm(confrimStr, mbcch);
        }
        else
        {
          // This path covers no match, or a match outside operation 0. The row is appended or
          // merged without asking.
          this._RowData_ReturnLstEx(ref indexTemp, ResultData, nExistRowIdx, RowData, CurGrid,
            ResultRowData, OperParams, ref tempStrOldTypeId, nFirstInsertRow, ref curPtypeList, ref tempcurPtypeUniqueMark, uniqueMsgShow);
        }
      }

    }

    /// <summary>
    /// Writes one record into the grid. It builds and fills a new row or merges quantities into the
    /// matched one, updates the caches and the row-key index, sets focus, and then recurses with
    /// index + 1. An early return stops the rest of the batch.
    /// </summary>
    public void _RowData_ReturnLstEx(
      ref int index,
      IList ResultData,
      int nExistRowIdx,
      IHashObject RowData,
      DressGrid CurGrid,
      IHashObject ResultRowData,
      IHashObject OperParams,
      ref string strOldTypeId,
      int nFirstInsertRow, ref IHashObject curPtypeList, ref IHashObject curPtypeUniqueMark, bool uniqueMsgShow)
    {
      // 当传入的数据在单据中不存在时
      if (nExistRowIdx < 0)
      {
        // A new row is initialised and then filled from the record and the operation parameters.
        RowData = new HashObject();
        RowData_Init(CurGrid, RowData);
        RowData_FillRow(CurGrid, RowData, ResultRowData, OperParams);
        // The colour/size cache and stock lookup are refreshed only when the type changes from the
        // previous record, so consecutive records of one type share one refresh.
        if (strOldTypeId != RowData["typeid"].ToString())
        {
          if (RowData["_colorList"] != null)
          {
            CurGrid.ModifyColorSizeCache(RowData["typeid"].ToString(), RowData["_colorList"] as IList, RowData["_sizeList"] as IList);
            // Stock quantities are fetched once per type, only for the stock-checked grid of
            // vouchers that check stock.
            if ((VchUtils_VchSet.CheckVch_IsCheckStockQty(_VchType)) && (CurGrid == _StockQty_Control["Grid"] as DressGrid) && (!_StockQty.ContainsKey(RowData["typeid"].ToString())))
            {
              IHashObject callParams = new HashObject();
              callParams["griddatafield"] = CurGrid.DataField;
              callParams["nomessage"] = true;
              if(GridSelector_SetParams(callParams))
              {
                callParams["ptypeid"] = RowData["typeid"].ToString();
                callParams["pageparams"] = _BillForm.PageParams;
                IList lstStockQty = _BillService.QueryGridBaseInfo_GetStockQty_KP(callParams);
                if ((lstStockQty != null) && (lstStockQty.Count > 0))
                  _StockQty[RowData["typeid"].ToString()] = lstStockQty;
                
                // The refresh flag is set whenever the parameters were accepted, even when the
                // query returned no rows.
                _IsRefreshStockQty = true;
              }

              
            }
          }
        }
      }

      // 处理颜色尺码数据
      IList ResultSizeQty = ResultRowData.GetValue<IList>("_colorSizeQty");
      // Records without a colour/size quantity list leave the row's quantities untouched.
      if ((ResultSizeQty != null) && (ResultSizeQty.Count > 0))
      {
        if (CurGrid.DisplayMode == DressDisplayMode.Master)
        {
          if (nExistRowIdx >= 0)
          {
            // Master mode on an existing row: copies the old colour/size entries so the record's
            // entries can be merged into them.
            IList SizeQty = new List<IHashObject>();
            if ((!RowData.ContainsKey("_colorSizeQty")) || (RowData["_colorSizeQty"] == null))
              RowData["_colorSizeQty"] = new List<IHashObject>();
            IList OldSizeQty = RowData.GetValue<IList>("_colorSizeQty");
            if ((OldSizeQty != null) && (OldSizeQty.Count > 0))
            {
              foreach (IHashObject hoItem in OldSizeQty)
                SizeQty.Add(hoItem);
            }
            foreach (IHashObject hoReItem in ResultSizeQty)
            {
              bool hasExists = false;
              foreach (IHashObject hoOldItem in SizeQty)
              {
                if ((hoReItem["colorid"].ToString() == hoOldItem["colorid"].ToString())
                  && (hoReItem["sizeid"].ToString() == hoOldItem["sizeid"].ToString()))
                {
                  // Same colour and size adds to the entry and to the row total. For example, old
                  // 2 plus new 3 gives 5, and the total rises by 3.
                  hoOldItem["qty"] = hoOldItem.GetValue<decimal>("qty") + hoReItem.GetValue<decimal>("qty");

                  decimal tempQty = RowData.GetValue<decimal>("qty") + hoReItem.GetValue<decimal>("qty");
                  if (tempQty == 0)
                    RowData["qty"] = null;
                  else
                    RowData["qty"] = tempQty;
                  
                  hasExists = true;
                }
              }
              if (!hasExists)
              {
                IList lstColors = CurGrid.GetColorList(RowData["typeid"].ToString());
                IList lstSizes = CurGrid.GetSizeList(RowData["typeid"].ToString());
                // New colour/size pairs are added only if the grid's colour and size lists for
                // this type contain them. Others are dropped silently.
                if (VchUtils_Data.GetListIndex(lstColors, "colorid", hoReItem.GetValue<int>("colorid")) >= 0 &&
                  VchUtils_Data.GetListIndex(lstSizes, "sizeid", hoReItem.GetValue<int>("sizeid")) >= 0)
                {
                  SizeQty.Add(hoReItem);

                  decimal tempQty = RowData.GetValue<decimal>("qty") + hoReItem.GetValue<decimal>("qty");
                  if (tempQty == 0)
                    RowData["qty"] = null;
                  else
                    RowData["qty"] = tempQty;
                }
              }
            }

            // Regroups the merged entries by colour before storing them.
            SizeQty = SortLstOldColorSizeQty(SizeQty);

            RowData["_colorSizeQty"] = SizeQty;
          }
          else
          {
            // A new row takes the record's colour/size list as is.
            RowData["_colorSizeQty"] = ResultSizeQty;
          }
          this.Calc_AllTotal(RowData);
        }
        if (CurGrid.DisplayMode == DressDisplayMode.Standard)
        {
          // Standard mode: each size quantity goes into its "size_N" column, where N is the size's
          // index for the type. For example, sizeindex 2 adds to "size_2".
          IHashObject objSizeItem = new HashObject();
          string strSizeIdxField = "";
          foreach (IHashObject hoSq in ResultSizeQty)
          {
            try
            {
              objSizeItem = CurGrid.GetSizeObject(RowData.GetValue<string>("typeid"), hoSq.GetValue<int>("sizeid"));
            }
            catch 
            {
              UIUtils.CheckAlert(true, "增加商品行错误，错误原因：单据中未找到对应的尺码，请确认商品尺码是否有变动。");
            }
            strSizeIdxField = "size_" + objSizeItem.GetValue<int>("sizeindex").ToString();
            
            decimal tempQty = RowData.GetValue<decimal>(strSizeIdxField) + hoSq.GetValue<decimal>("qty");
            if (tempQty == 0)
              RowData[strSizeIdxField] = null;
            else
              RowData[strSizeIdxField] = tempQty;
            
            // The row total is increased here only for an existing row.
            if (nExistRowIdx >= 0)
            {
              tempQty = RowData.GetValue<decimal>("qty") + hoSq.GetValue<decimal>("qty");
              if (tempQty == 0)
                RowData["qty"] = null;
              else
                RowData["qty"] = tempQty;
            }
          }
          this.Calc_AllTotal(RowData);
        }
        if (CurGrid.DisplayMode == DressDisplayMode.Detail)
        {
          // Detail mode rows hold one size, so only the first entry of the list is used.
          RowData["sizeid"] = (ResultSizeQty[0] as IHashObject).GetValue<int>("sizeid");

          if (nExistRowIdx >= 0)
          {
            if((CurGrid.UseAllotCode) && (OperParams.GetValue<int>("OperType") == 3))
            {
              String serialCode = "";
              serialCode = ResultRowData.GetValue<string>("colorid");
              // When merging a scanned allot code, a failed pack-quantity check ends the batch
              // without changing the row. The colour id is passed as the serial code.
              if (RowData_ReturnLstEx_CheckPackQty(CurGrid, RowData, serialCode) == false)
                return;
            }
            decimal tempQty = RowData.GetValue<decimal>("qty") + (ResultSizeQty[0] as IHashObject).GetValue<decimal>("qty");
            if (tempQty == 0)
              RowData["qty"] = null;
            else
              RowData["qty"] = tempQty;
          }
          this.Calc_AllTotal(RowData);
        }
      }

      // Remembers this record's type, so the next record can tell whether the type changed.
      strOldTypeId = ResultRowData["typeid"].ToString();
      if (nExistRowIdx < 0)
      {
        try
        {
          //检查可以增行时才去增行，防止未错误提示就增行，造成错误数据行
          CurGrid.CheckCanAppend();
          // The row is appended only after CheckCanAppend passes, so an error does not leave a
          // partly built row.
          CurGrid.AppendRowData(RowData);
          
          if(CurGrid.DisplayMode == DressDisplayMode.Standard || CurGrid.DisplayMode == DressDisplayMode.Detail)
            Supply_SetState(RowData.GetValue<string>("typeid"), RowData.GetValue<int>("colorid"), RowData.GetValue<int>("supplystate"));
          
          // Type-2 supply state marks the row for supply on vouchers that need supply. The write
          // to the grid happens in the ModifyRowData call below.
          if (RowData.GetValue<int>("supplystate") == 2 && VchUtils_VchSet.CheckVch_IsNeedSupply(Convert.ToInt32(_VchType)))
            RowData["ifsupply"] = 1;
          //添加唯一码操作
          AppendUniqueCode(CurGrid, RowData, curPtypeUniqueMark);

          // 给配包码载入部分赋值
          if ((CurGrid.UseAllotCode) 
            && (OperParams.GetValue<int>("OperType") == 2) 
            && ResultRowData.ContainsKey("packList"))
          {
            IList PackList = ResultRowData.GetValue<IList>("packList");
            if ((PackList != null) && (PackList.Count > 0))
            {
              try
              {
                CurGrid.SetAllotCode(RowData, PackList);
              }
              catch (Exception ex)
              {
                // 如果为配包码加载数据出错，清空其数据
                CurGrid.DeleteSelectedRow();
                // A failure to load the pack list removes the selected row, alerts the user and
                // ends the batch.
                UIUtils.CheckAlert(true, ex.Message + "。");
                return;
              }
            }
          }

          // Refreshes the client's cached type, colour and size base info for the new row.
          XWClientBaseInfoCacheUpDate(RowData, CurGrid.DisplayMode);

          // 记录当前Item中设置了的行定位属性
          if(CurGrid.DisplayMode == DressDisplayMode.Master 
            && (!curPtypeList.ContainsKey(RowData.GetValue<string>("typeid", "") + "__")))
          {
              // Registers the new row under its key so that later records in this batch merge into
              // it. An existing key keeps its earlier row.
              curPtypeList[RowData.GetValue<string>("typeid") + "__"] = CurGrid.RecordCount - 1;
          }
          if (CurGrid.DisplayMode == DressDisplayMode.Standard 
            && (!curPtypeList.ContainsKey(RowData.GetValue<string>("typeid", "") + "_" + RowData.GetValue<string>("colorid") + "_")))
          {
            curPtypeList[RowData.GetValue<string>("typeid") + "_" + RowData.GetValue<string>("colorid") + "_"] = CurGrid.RecordCount - 1;
          }

          if ((CurGrid.DisplayMode == DressDisplayMode.Detail) 
            && ((!curPtypeList.ContainsKey(RowData.GetValue<string>("typeid", "") + "_" 
            + RowData.GetValue<string>("colorid") + "_"
            + RowData.GetValue<string>("sizeid")))))
          {
            curPtypeList[RowData.GetValue<string>("typeid") + "_"
              + RowData.GetValue<string>("colorid") + "_"
              + RowData.GetValue<string>("sizeid")] = CurGrid.RecordCount - 1;
          }

          // Writes the row back after the later changes made to RowData.
          CurGrid.ModifyRowData(CurGrid.RecordCount - 1, RowData);
          // nFirstInsertRow always arrives as -1, so it becomes the row just appended and is used
          // for focusing below.
          if (nFirstInsertRow < 0) nFirstInsertRow = CurGrid.RecordCount - 1;

        }
        catch (Exception AddRowError)
        {
          // The maximum-row error gets its own message. Any append error ends the batch.
          if (AddRowError.Message.Contains("已达到最大数据行数"))
          {
            UIUtils.CheckAlert(true, "导入行数超出系统配置行数，需导入更多，请调整配置行数。");
          }
          else
          {
            UIUtils.CheckAlert(true, "增加商品行错误，错误原因：" + AddRowError.Message + "。");
          }
          return;
        }
      }
      else
      {
        // 给配包码载入部分赋值
        if ((CurGrid.UseAllotCode) 
          && (OperParams.GetValue<int>("OperType") == 2) 
          && ResultRowData.ContainsKey("packList"))
        {
          IList PackList = ResultRowData.GetValue<IList>("packList");
          if ((PackList != null) && (PackList.Count > 0))
          {
            try
            {
              CurGrid.SetAllotCode(RowData, PackList);
            }
            catch (Exception ex)
            {
              // 如果为配包码加载数据出错，清空其数据
              CurGrid.DeleteSelectedRow();
              UIUtils.CheckAlert(true, "增加商品行错误，错误原因：" + ex.Message + "。");
              return;
            }
          }
        }
        //添加唯一码操作
        AppendUniqueCode(CurGrid, RowData, curPtypeUniqueMark);
        
        // An existing row is updated in place at its index.
        CurGrid.ModifyRowData(nExistRowIdx, RowData);
      }

      // 表示单据录入已经被改变过了
      _BillModified = true;
      // When the last row is selected and there is room, a blank row is appended for further
      // input. Failures are ignored.
      if (CurGrid.SelectedRowIndex == CurGrid.RecordCount - 1 && CurGrid.RecordCount < CurGrid.MaxRowCount)
      {
        try
        {
          CurGrid.AppendRowData(null);
        }
        catch { }
      }
      
      // Focus moves to the first editable quantity column for the mode, only after a new row was
      // appended.
      if (nFirstInsertRow >= 0)
      {
        CurGrid.SelectedRowIndex = nFirstInsertRow;

        if (CurGrid.DisplayMode == DressDisplayMode.Standard)
        {
          if ((CurGrid.UseAllotCode) && (CurGrid.Columns["packusercode"].IsVisible))
            CurGrid.Columns["packusercode"].Focus();
          else if (CurGrid.FindColumn("size_0") != null)
            CurGrid.Columns["size_0"].Focus();
        }
        if (CurGrid.DisplayMode == DressDisplayMode.Detail)
        {
          if (CurGrid.FindColumn("qty") != null)
            CurGrid.Columns["qty"].Focus();
        }

        if (CurGrid.DisplayMode == DressDisplayMode.Master)
        {
          if (CurGrid.FindColumn("qtySelect") != null)
            CurGrid.FindColumn("qtySelect").Focus();
        }
      }

      //递归调用
      int i1 = index + 1;
      // Continues with the next record, using the index this call was given.
      RowData_ReturnLstEx(ref i1, CurGrid, ResultData, OperParams.GetValue<int>("OperType"), ref strOldTypeId, 
        ref curPtypeList, ref curPtypeUniqueMark, uniqueMsgShow);

    }

    /// <summary>
    /// Refreshes the client base-info cache for the row's type, and for its colours (all listed
    /// colours in Master mode) and size (Detail mode).
    /// </summary>
    private void XWClientBaseInfoCacheUpDate(IHashObject RowData, DressDisplayMode displayMode)
    {
      XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", RowData.GetValue<string>("typeid"));
      if (displayMode == DressDisplayMode.Master)
      {
        IList lstColorItem = RowData["_colorList"] as IList;
        if ((lstColorItem == null) || (lstColorItem.Count == 0))
          return;
        foreach (IHashObject tempColor in lstColorItem)
        {
          // Colour and size ids are left-padded with zeros to five characters, so "12" becomes
          // "00012".
          XWClientBaseInfoCache.UpdateCache("pctype", "pctypeid", tempColor.GetValue<string>("colorid").PadLeft(5, '0'));
        }
      }
      else
      {
        XWClientBaseInfoCache.UpdateCache("pctype", "pctypeid", RowData.GetValue<string>("colorid").PadLeft(5, '0'));
        if (displayMode == DressDisplayMode.Detail)
        {
          XWClientBaseInfoCache.UpdateCache("pstype", "pstypeid", RowData.GetValue<string>("sizeid").PadLeft(5, '0'));
        }
      }
    }

    #region 排序
    /// <summary>
    /// Groups colour/size entries by colour in order of first appearance while keeping their
    /// relative order. For example, colours A, B, A become A, A, B.
    /// </summary>
    private IList SortLstOldColorSizeQty(IList lstOldColorSizeQty)
    {
      IList<String> lstTemp = new List<String>();
      IHashObject hoTempByColorSizeQty;
      foreach (object o in lstOldColorSizeQty)
      {
        hoTempByColorSizeQty = (IHashObject)o;
        if (lstTemp.Contains(hoTempByColorSizeQty.GetValue<string>("colorid")))
        {
          
        }
        else
          lstTemp.Add(hoTempByColorSizeQty.GetValue<string>("colorid"));
      }

      // Each colour in turn collects its entries in one pass over the list.
      IList lstResult = new HashObjectList();
      foreach (string i in lstTemp)
      {
        foreach (object o in lstOldColorSizeQty)
        {
          hoTempByColorSizeQty = (IHashObject)o;
          if (i != hoTempByColorSizeQty.GetValue<string>("colorid"))
          {
            
          }
          else
            lstResult.Add(hoTempByColorSizeQty);
        }
      }
      return lstResult;
    }
    #endregion
    #endregion 数据接收方法
  }
}
