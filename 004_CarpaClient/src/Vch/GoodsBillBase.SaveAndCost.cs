/*
 * Prepares a goods bill for saving and handles what the server sends back about it. Before
 * submission, rows entered in a secondary unit are converted to the base unit. SavedResult is the
 * hub for every reply, and it branches on the reply's "type". An "ok" reply updates the form,
 * prints and reports to the user. Other types go to confirmation handlers, which call _BillService
 * again with SavedResult as the callback, so each round trip can raise another prompt. Missing
 * cost prices are collected through a chain of prompts that shares ListPtypeid, ListUserCode,
 * ListFullName, currentIndex, saveData and saveInfo; when every answer is accepted, the bill is
 * resubmitted.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using CarpaServer.vch.Proxy;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections;
using CarpaClient.Common;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.vch
{
	public partial class GoodsBillBase : IGoodsBill
	{
		#region  XX.

        /// <summary>
        /// Converts the rows flagged SingleUnit to the base unit, in place. Quantities are
        /// multiplied by the row's rate, and prices are divided by it. Example: qty 2, rate 12 and
        /// price 60 become qty 24 and price 5, so the amount stays at 120. Returns the same list it
        /// was given, and QtySum receives the converted quantity total.
        /// </summary>
        protected virtual IList SaveCheckBill_ConvertUnit_DoubleToSingleEx(IHashObject billdata, IList lstDetail, DressGrid CurGrid, out decimal QtySum)
        {
            // Preset to the bill's stored qty, so every early return below reports an unchanged
            // total.
            QtySum = (decimal)BillData["qty"];
            // Grids that use allot codes are returned without conversion.
            if (CurGrid.UseAllotCode)
            {
                return lstDetail;
            }
            ///调整单状态是4(未验收)时，不转换
            if (BillData.GetValue<string>("draft", "0") == "4" && (_VchType == "212" || _VchType == "218"))
            {
                return lstDetail;
            }
            // A null or empty list is handed back unchanged, and QtySum keeps the bill total.
            if (lstDetail == null || lstDetail.Count == 0) return lstDetail;
            // A hidden grid, or one without the double-unit column, has nothing to convert.
            if (!CurGrid.IsVisible || !CurGrid.UseDoubleUnitColumn) return lstDetail;

            // Collects base-unit quantities over all rows, and it replaces QtySum only after the
            // loop finishes.
            decimal sumQty = new decimal(0);
            foreach (IHashObject hoDetail in lstDetail)
            {
                // Rows without the flag are already in the base unit, so their qty is added to the
                // total as it is.
                if (!hoDetail.ContainsKey(DressClientSettings.SingleUnit) || !hoDetail.GetValue<bool>(DressClientSettings.SingleUnit))
                {
                    sumQty += hoDetail.GetValue<decimal>(DressClientSettings.QtyField);
                    continue;
                }
                // A missing rate defaults to 1, which leaves the qty and prices numerically
                // unchanged.
                hoDetail[DressClientSettings.QtyField] = hoDetail.GetValue<decimal>(DressClientSettings.QtyField) * hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                hoDetail[DressClientSettings.PriceField] = hoDetail.GetValue<decimal>(DressClientSettings.PriceField) / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                // Retail and cost prices are converted only when the key exists and holds a value.
                if (hoDetail.ContainsKey(DressClientSettings.RetailPriceField) && hoDetail[DressClientSettings.RetailPriceField] != null)
                    hoDetail[DressClientSettings.RetailPriceField] = hoDetail.GetValue<decimal>(DressClientSettings.RetailPriceField) / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                if (hoDetail.ContainsKey("costprice") && hoDetail["costprice"] != null)
                    hoDetail["costprice"] = hoDetail.GetValue<decimal>("costprice") / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));

		                // Runs after the quantity and prices are converted, so the row's totals
		                // are computed from base-unit values.
		                Calc_AllTotal(hoDetail, true);

		                // _detailQty holds the second-level rows, and each of those has its own
		                // _detailQty list of third-level rows.
		                IList detailqty = hoDetail["_detailQty"] as IList;

                foreach (IHashObject hoDetailQty in detailqty)
                {
                    if (!hoDetail.ContainsKey(DressClientSettings.SingleUnit) || !hoDetail.GetValue<bool>(DressClientSettings.SingleUnit))
                    {
                        continue;
                    }
                    // Second-level rows are scaled with the parent row's rate, because no rate is
                    // read from the child rows.
                    hoDetailQty[DressClientSettings.QtyField] = hoDetailQty.GetValue<decimal>(DressClientSettings.QtyField) * hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                    if (hoDetailQty.ContainsKey(DressClientSettings.PriceField) && hoDetailQty[DressClientSettings.PriceField] != null)
                        hoDetailQty[DressClientSettings.PriceField] = hoDetailQty.GetValue<decimal>(DressClientSettings.PriceField) / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                    if (hoDetailQty.ContainsKey(DressClientSettings.RetailPriceField) && hoDetailQty[DressClientSettings.RetailPriceField] != null)
                        hoDetailQty[DressClientSettings.RetailPriceField] = hoDetailQty.GetValue<decimal>(DressClientSettings.RetailPriceField) / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                    if (hoDetailQty.ContainsKey(DressClientSettings.DiscountPriceField) && hoDetailQty[DressClientSettings.DiscountPriceField] != null)
                        hoDetailQty[DressClientSettings.DiscountPriceField] = hoDetailQty.GetValue<decimal>(DressClientSettings.DiscountPriceField) / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                    if (hoDetailQty.ContainsKey("costprice") && hoDetailQty["costprice"] != null)
                        hoDetailQty["costprice"] = hoDetailQty.GetValue<decimal>("costprice") / hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));

                    // At the third level only quantities are scaled; no prices are touched there.
                    IList sizeqty = hoDetailQty["_detailQty"] as IList;
                    foreach (IHashObject hoSize in sizeqty)
                    {
                        if (!hoDetail.ContainsKey(DressClientSettings.SingleUnit) || !hoDetail.GetValue<bool>(DressClientSettings.SingleUnit))
                        {
                            continue;
                        }
                        hoSize[DressClientSettings.QtyField] = hoSize.GetValue<decimal>(DressClientSettings.QtyField) * hoDetail.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, new decimal(1));
                    }
                }

                // Adds the row's quantity after conversion, so the total is in base units.
                sumQty += (decimal)hoDetail[DressClientSettings.QtyField];
            }

            QtySum = sumQty ;
            return lstDetail;
        }

        /// <summary>
        /// Finds the display name for a data field in the ServerContext "InfoGridField" list,
        /// matching on "datafield". Returns "" when no entry matches.
        /// </summary>
        protected virtual string GetGridFieldDisName(string DataField)
        {
            string strFieldName = "";
            IList lstgridfield = (IList)_BillForm.ServerContext["InfoGridField"];
            int index = VchUtils_Data.GetListIndex(lstgridfield, "datafield", DataField);
            if (index >= 0)
            {
                strFieldName = (lstgridfield[index] as IHashObject).GetValue<string>("disname");
            }
            return strFieldName;
        }


        /// <summary>
        /// Dispatches every server reply to a save or post. An "ok" reply updates the form. The
        /// other known types open a follow-up dialog, and that dialog's server call comes back into
        /// this method.
        /// </summary>
        public virtual void SavedResult(IHashObject objResult)
        {
            string strSaveMessage = "";
            string strSaveTag = "";

            if (objResult["type"].ToString() == "ok")
            {
                // savetag "1" is treated as posted and "4" as accepted and posted; any other value
                // is reported as a saved draft.
                strSaveTag = objResult["savetag"].ToString();
                if (strSaveTag == "1")
                {
                    _BillForm.labBillState.Text = "已过账";
                }

                ///批量过账
                if (_PassAll == "1")
                {
                    // In batch posting, only posted bills are counted in AppUtils.PassOkNum, and
                    // drafts are not counted. The form closes without showing a message.
                    if (objResult["type"].ToString() == "ok" && strSaveTag == "1")
                    {
                        AppUtils.PassOkNum++;
                    }
                    // Reset before closing, so the form closes with the bill marked as unmodified.
                    _BillModified = false;
                    _BillForm.Close();
                }
                else
                {
                    // Runs before the message so that the returned vchcode is already stored in
                    // _BillData.
                    PrintAfterSave(objResult);

                    // Later assignments override earlier ones. The AcceptDraft text replaces the
                    // posted text, and savetag "4" replaces both.
                    strSaveMessage = (strSaveTag == "1") ? "单据过账成功！" : "单据保存草稿成功！";
                    // A failed virtual-stock update is reported only for drafts.
                    if (strSaveTag != "1" && objResult.GetValue<int>("UpdateVirtualGoods", 0) == -1)
                    {
                        strSaveMessage += "\n虚拟库存更新失败！";
                    }
                    if (strSaveTag == "1" && objResult.GetValue<int>("AcceptDraft", 0) == 1)
                    {
                        strSaveMessage = "单据过账成功！\n但验收方经手人为空只能存为待验收单据，等待验收！";
                    }
                    if (strSaveTag == "4") strSaveMessage = "验收过账成功";
                    // && binds tighter than ||, so the form closes after the message in two cases:
                    // posted in Edit mode, or accepted in Accept mode. In every other case it
                    // stays open.
                    if (strSaveTag == "1" && _VchOpenType == VchUtils_OperateBill.VchOpenType.Edit || strSaveTag == "4" && _VchOpenType == VchUtils_OperateBill.VchOpenType.Accept)
                        MessageBox.Show(strSaveMessage,
                            delegate()
                            {
                                _BillForm.Close();
                            });
                    else
                        MessageBox.Show(strSaveMessage,
                            delegate()
                            {

                            });
                }
            }

            // This chain is separate from the "ok" block. An "ok" reply matches none of these
            // types, and an unknown type does nothing.
            if (objResult["type"].ToString() == "error" || objResult["type"].ToString() == "hint")
            {
                UIUtils.CheckAlert(true, objResult["message"].ToString());
            }
            else if (objResult["type"].ToString() == "ptypeMininum")
            {
                PropmotPtypeMininum(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "billconfirm")
            {
                BillConfirm(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "recode")
            {
                Recode(objResult);
            }
            else if (objResult["type"].ToString() == "rearap")
            {
                ReArap(objResult);
            }
            else if (objResult["type"].ToString() == "inputcostprice")
            {
                // Starts the chain of prompts for goods that lack a cost price.
                doGridCostPriceInput(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "auditingconfirm" || objResult["type"].ToString() =="haveauditingconfirm")
            {
                // Both auditing types go to one handler, which tells them apart by the type
                // string.
                AuditConfirm(_BillData, objResult);
            }
            else if (objResult["type"].ToString() == "changegoodsconfirmforcount" || objResult["type"].ToString() == "changegoodsconfirmformoney" || objResult["type"].ToString() == "changegoodsconfirmforptype")
            {
                // All three change-goods types share one handler, and the server receives each
                // type's messagetype.
                CheckChangeGoodscConfirm(_BillData, objResult);
            }

        }

        /// <summary>
        /// Stores the returned vchcode as both vchcode and lastVchCode, then prints if the context
        /// allows it. Posted bills ("1") need ConPrintAfterSave, drafts ("0") need
        /// AllowPrintAfterSaveDraft, and both need CanPrint. Any other savetag never prints here.
        /// </summary>
        protected virtual void PrintAfterSave(IHashObject Params)
        {
            _BillData["vchcode"] = Params.GetValue<string>("vchcode");
            _BillData["lastVchCode"] = Params["vchcode"];
            //打印
            if (Params.GetValue<string>("savetag", "0") == "1")
            {
                if (Convert.ToBoolean(_BillForm.ServerContext["ConPrintAfterSave"]) && Convert.ToBoolean(_BillForm.ServerContext["CanPrint"]))
                {
                    //判断是否需要直接打印
                    if ((bool)_BillForm.ServerContext["QuickPrint"])
                    {
                        // QuickPrint sends the bill straight to the printer instead of clicking
                        // the hidden print button.
                        _BillForm.PrintObject.PrintDirectly();
                    }
                    else
                    {
                        if (ClientSettings.PrintOnExecuteForReport)
                        {
                            // The flag is turned off only while the hidden button is clicked, then
                            // set back to true afterwards.
                            ClientSettings.PrintOnExecuteForReport = false;
                            _BillForm.btnPrintHidden.DoClick();
                            ClientSettings.PrintOnExecuteForReport = true;
                        }
                        else
                        {
                            _BillForm.btnPrintHidden.DoClick();
                        }
                    }
                }
            }
            //打印
            if (Params.GetValue<string>("savetag", "0") == "0")
            {
                if (Convert.ToBoolean(_BillForm.ServerContext["AllowPrintAfterSaveDraft"]) && Convert.ToBoolean(_BillForm.ServerContext["CanPrint"]))
                {
                    if ((bool)_BillForm.ServerContext["QuickPrint"])
                    {
                        _BillForm.PrintObject.PrintDirectly();
                    }
                    else
                    {
                        if (ClientSettings.PrintOnExecuteForReport)
                        {
                            ClientSettings.PrintOnExecuteForReport = false;
                            _BillForm.btnPrintHidden.DoClick();
                            ClientSettings.PrintOnExecuteForReport = true;
                        }
                        else
                        {
                            _BillForm.btnPrintHidden.DoClick();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "haveauditingconfirm" only informs the user, and the form closes afterwards if batch
        /// posting is on. Any other type asks a yes/no question, sends the answer to BillAuditing
        /// with the indices from the reply, and hands the result back to SavedResult.
        /// </summary>
        private void AuditConfirm(IHashObject data, IHashObject result)
        {
            if (result.GetValue<string>("type") == "haveauditingconfirm")
            {
                MessageBox.Show(result.GetValue<string>("message"),
                    delegate()
                    {
                        if (_PassAll == "1")
                        {
                            _BillModified = false;
                            _BillForm.Close();
                        }
                    });
            }
            else
            {
                // Confirm returns the answer directly, so a "no" is sent to the server too, not
                // dropped.
                bool confirmResult = UIUtils.Confirm(result.GetValue<string>("message"));

                data["pageparams"] = _BillForm.PageParams;
                _BillService.BillAuditing(data, confirmResult, result.GetValue<int>("billindextype")
                    , Convert.ToInt32(result.GetValue<int>("vchcode")), Convert.ToInt32(result.GetValue<int>("oldvchcode"))
                    , Convert.ToInt32(result.GetValue<int>("savetag"))
                    , delegate(IHashObject saveResult)
                    {
                        SavedResult(saveResult);
                    });
            }
        }


        /// <summary>
        /// Starts the cost-price prompt chain from the server reply. typeid, usercode and fullname
        /// are comma-separated lists kept in step, so entry i of each list describes the same
        /// goods. Example: typeid "101,102" gives two prompts. data and info are kept in saveData
        /// and saveInfo so that a retry can rebuild the chain.
        /// </summary>
        protected virtual void doGridCostPriceInput(IHashObject data, IHashObject info)
        {
            // Clears the lists from any earlier pass, so a retry starts again at the first goods.
            RestVar();
            saveInfo = info;
            saveData = data;

            string strPtypeidList = info["typeid"].ToString();
            string[] PtypeidList = strPtypeidList.Split(',');
            string[] userCodeList = info.GetValue<string>("usercode").Split(',');
            string[] ptypeNameList = info.GetValue<string>("fullname").Split(',');
            string strKtypeName = info.GetValue<string>("kfullname");
            int length = PtypeidList.Length;

            for (int i = 0; i < length; i++)
            {
                string ptypeID = PtypeidList[i];
                string userCode = userCodeList[i];
                string ptypeName = ptypeNameList[i];
                // Stops at the first empty id without calling CheckProductCost, so no prompt
                // appears. An empty typeid string splits into [""] and stops here at once.
                if (ptypeID == "") return;

                ListPtypeid.Add(ptypeID);
                ListUserCode.Add(userCode);
                ListFullName.Add(ptypeName);
            }

            CheckProductCost();
        }

        /// <summary>
        /// Opens the first prompt with currentIndex set to 0. If no goods were collected, nothing
        /// needs asking, so the bill is converted and saved directly.
        /// </summary>
        protected virtual void CheckProductCost()
        {
            if (ListPtypeid.Count != 0)
            {
                currentIndex = 0;
                CurrentPtypeid = ListPtypeid[currentIndex];
                string kName = saveInfo.GetValue<string>("kfullname");
                string userCode = ListUserCode[currentIndex];
                string ptypeName = ListFullName[currentIndex];
                string shMessage = "【{2}】的商品：[{0}]{1} 没有成本单价，或成本单价小于0，";
                shMessage = string.Format(shMessage + "请您输入！", userCode, ptypeName, kName);
                // Removes the empty brackets left when the user code is blank. Example: code ""
                // and name "Shirt" give "：Shirt" instead of "：[]Shirt".
                shMessage = shMessage.Replace("[]", "");
                // Selects the matching grid row so that the user can see which goods the prompt is
                // about.
                SetGridSelection(CurrentPtypeid);
                // The prompt runs asynchronously, and InputProductCost receives the entered text
                // as its answer.
                MessageBox.Prompt(shMessage, "", InputProductCost);
            }
            else
            {
                //过账
                IHashObject HoSaveDate = SaveCheckBill_ConvertUnit_DoubleToSingle();
                _BillService.SaveBill(HoSaveDate, SavedResult);
            }
        }

        /// <summary>
        /// Moves the grid selection to the first row whose typeid matches. Grid2 is used instead
        /// when it is visible and the main grid is enabled. Rows without data are skipped.
        /// </summary>
        protected void SetGridSelection(string ptypeid)
        {
            DressGrid grid = _BillForm.Grid;
            // Returns only when the main grid is both hidden and disabled.
            if (!grid.IsVisible && !grid.IsEnabled) return;

            if (_BillForm.Grid2.IsVisible && grid.IsEnabled)
            {
                grid = _BillForm.Grid2;
            }
            if (grid.RecordCount == 0) return;

            for (int i = 0; i < grid.RecordCount; i++)
            {
                IHashObject ho = grid.FindRowData(i);
                if (ho == null)
                {
                    continue;
                }
                if (ho.GetValue<string>("typeid", "") == ptypeid)
                {
                    try
                    {
                        grid.SelectedRowIndex = i;
                    }
                    catch { }
                    return;
                }
            }
        }


        /// <summary>
        /// Checks one prompted cost and writes it into the bill rows for CurrentPtypeid. Then it
        /// prompts for the next goods or resubmits the bill. A null answer abandons the whole save.
        /// Invalid input resets the chain and, if the user agrees, restarts it from the first goods
        /// through doGridCostPriceInput.
        /// </summary>
        protected virtual void InputProductCost(string intReturnValue)
        {
            lock (this)
            {
                if (intReturnValue == null)
                {
                    RestVar();
                    return;
                }
                if (intReturnValue == "")
                {
                    RestVar();
                    if (UIUtils.Confirm("请输入正确的商品成本！\n"))
                    {
                        doGridCostPriceInput(saveData, saveInfo);
                    }
                    return;
                }
                decimal inputCost = 0;
                if (!decimal.TryParse(intReturnValue, out inputCost))
                {
                    RestVar();
                    if (UIUtils.Confirm("请输入正确的商品成本！\n"))
                    {
                        doGridCostPriceInput(saveData, saveInfo);
                    }
                    return;
                }
                if (inputCost < 0)
                {
                    RestVar();
                    if (UIUtils.Confirm("您输入的成本数据不能小于 0，请确认后重试！\n"))
                    {
                        doGridCostPriceInput(saveData, saveInfo);
                    }
                    return;
                }
                // Zero is allowed only after confirmation. A refusal ends the chain without
                // saving.
                if (inputCost == 0)
                {
                    if (!UIUtils.Confirm("您输入的成本数据是 0，是否继续过账？\n"))
                    {
                        RestVar();
                        return;
                    }
                }
                // Values of 1000000 or more are rejected, and the user may restart the chain.
                if (inputCost >= 1000000)
                {
                    RestVar();
                    if (UIUtils.Confirm("您输入的成本数据必须小于 1000000，请确认后重试！\n"))
                    {
                        doGridCostPriceInput(saveData, saveInfo);
                    }
                    return;
                }
                // The decimal count is the number of characters after the point. Example: "12.345"
                // has length 6 and the point at index 2, which gives 3 places; that is compared
                // with dig_price.
                int pointCount = intReturnValue.IndexOf('.');
                if (pointCount >= 0)
                    if ((intReturnValue.Length - intReturnValue.IndexOf('.') - 1) > (int)_BillForm.ServerContext["dig_price"])
                    {
                        RestVar();
                        if (UIUtils.Confirm(string.Format("小数位数不能超过{0}位！\n", AppUtils.Pub_Price)))
                        {
                            doGridCostPriceInput(saveData, saveInfo);
                        }
                        return;
                    }

                // The server's ktypeid is compared with the bill's ktypeid for details and with
                // ktypeid2 for details2. This matters only when the bill type is "24".
                string vchmess = saveData.GetValue<string>("vchtype");
                string ktypeid = saveData.GetValue<string>("ktypeid");
                string ktypeid2 = saveData.GetValue<string>("ktypeid2");
                string ktypeid_2 = saveInfo.GetValue<string>("ktypeid");

                // Rounded to Pub_Price places before it is applied to any row.
                inputCost = DressMath.roundTo(inputCost, AppUtils.Pub_Price);


                //处理表身
                IList ilDetail = (IList)saveData["details"];
                foreach (HashObject hoRow in ilDetail)
                {
                    if (string.IsNullOrEmpty((string)hoRow["typeid"])) continue;

                    // For rows flagged SingleUnit, the entered cost is multiplied by the row's
                    // rate. Example: cost 5 and rate 12 store 60.
                    decimal singleCostPrice = inputCost;
                    if (hoRow.ContainsKey(DressClientSettings.SingleUnit) && hoRow.GetValue<bool>(DressClientSettings.SingleUnit))
                        singleCostPrice *= hoRow.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);

                    if (((string)hoRow["typeid"]) == CurrentPtypeid
                        && (!(vchmess == "24") || vchmess == "24" && ktypeid_2 == ktypeid))
                    {
                        // Rejects a nonzero qty and cost whose product rounds to zero at Pub_Total
                        // places. Example: qty 0.001 × cost 0.01 = 0.00001, which rounds to 0.00,
                        // so the chain restarts.
                        if (hoRow.GetValue<decimal>("qty") != 0
                            && singleCostPrice != 0
                            && DressMath.roundTo(hoRow.GetValue<decimal>("qty") * singleCostPrice, AppUtils.Pub_Total) == 0)
                        {
                            UIUtils.Confirm("数量、成本单价、成本金额关系异常，请检查是否是因为小数收位导致，并调整录入小数位数！");
                            doGridCostPriceInput(saveData, saveInfo);
                            return;
                        }
                        // A zero cost changes costmode. For type "234", the mode depends on ifjm:
                        // with ifjm set, 4 becomes 6 and anything else becomes 5; without it, 5
                        // becomes 6 and anything else becomes 4. So modes 4 and 5 combine into 6.
                        // Other types always get 4.
                        if (singleCostPrice == 0)
                        {
                            if (saveData.GetValue<string>("vchtype") == "234")
                            {
                                int tmpcostmode = hoRow.GetValue<int>("costmode", 0);
                                bool ifjm;
                                ifjm = saveInfo.GetValue<bool>("ifjm", false);
                                if (ifjm)
                                {
                                    if (tmpcostmode == 4)
                                    {
                                        tmpcostmode = 6;
                                    }
                                    else
                                    {
                                        tmpcostmode = 5;
                                    }
                                }
                                else
                                {
                                    if (tmpcostmode == 5)
                                    {
                                        tmpcostmode = 6;
                                    }
                                    else
                                    {
                                        tmpcostmode = 4;
                                    }
                                }
                                hoRow["costmode"] = tmpcostmode;
                            }
                            else
                            {
                                hoRow["costmode"] = 4; //成本修改方式（只修改明细一次）
                            }
                        }
                        // ifjm decides whether the joint cost price or the ordinary cost price is
                        // written.
                        if (saveInfo.GetValue<bool>("ifjm", false))
                        {
                            hoRow["joincostprice"] = singleCostPrice;
                        }
                        else
                        {
                            hoRow["costprice"] = singleCostPrice;
                        }
                    }

                    // For matching rows, colour and size totals are set to cost × qty. Example:
                    // cost 60 and qty 3 give 180. In details, only totals are written at these
                    // levels, not a unit price.
                    foreach (HashObject hoColor in (IList)hoRow["_detailQty"])
                    {
                        if (((string)hoRow["typeid"]) == CurrentPtypeid
                        && (!(vchmess == "24") || vchmess == "24" && ktypeid_2 == ktypeid))        
                        {
                            if (saveInfo.GetValue<bool>("ifjm", false))
                            {
                                hoColor["joincosttotal"] = singleCostPrice * hoColor.GetValue<decimal>("qty");
                                foreach (HashObject hoSize in (IList)hoColor["_detailQty"])
                                {
                                    hoSize["joincosttotal"] = singleCostPrice * hoSize.GetValue<decimal>("qty");
                                }
                            }
                            else
                            {
                                hoColor["costtotal"] = singleCostPrice * hoColor.GetValue<decimal>("qty");
                                foreach (HashObject hoSize in (IList)hoColor["_detailQty"])
                                {
                                    hoSize["costtotal"] = singleCostPrice * hoSize.GetValue<decimal>("qty");
                                }
                            }
                        } 
                    }
                }

                //出货方
                if (_VchType == "24" && ktypeid_2 == ktypeid2)
                {
                    // Reached only for type "24" when the server warehouse equals ktypeid2. Here
                    // the colour rows also receive costprice, and joint-cost fields are never
                    // used.
                    IList ilDetail2 = (IList)saveData["details2"];
                    foreach (HashObject hoRow in ilDetail2)
                    {
                        if (string.IsNullOrEmpty((string)hoRow["typeid"])) continue;

                        decimal singleCostPrice = inputCost;
                        if (hoRow.ContainsKey(DressClientSettings.SingleUnit) && hoRow.GetValue<bool>(DressClientSettings.SingleUnit))
                            singleCostPrice *= hoRow.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);

                        if (((string)hoRow["typeid"]) == CurrentPtypeid)
                        {
                            if (hoRow.GetValue<decimal>("qty") != 0
                            && singleCostPrice != 0
                            && DressMath.roundTo(hoRow.GetValue<decimal>("qty") * singleCostPrice, AppUtils.Pub_Total) == 0)
                            {
                                UIUtils.Confirm("数量、成本单价、成本金额关系异常，请检查是否是因为小数收位导致，并调整录入小数位数！");
                                doGridCostPriceInput(saveData, saveInfo);
                                return;
                            }
                            if (singleCostPrice == 0)
                            {
                                hoRow["costmode"] = 4; //成本修改方式（只修改明细一次）
                            }
                        }

                        foreach (HashObject hoColor in (IList)hoRow["_detailQty"])
                        {
                            if (((string)hoRow["typeid"]) == CurrentPtypeid)
                            {
                                hoColor["costprice"] = singleCostPrice;
                                hoColor["costtotal"] = singleCostPrice * hoColor.GetValue<decimal>("qty");
                                foreach (HashObject hoSize in (IList)hoColor["_detailQty"])
                                {
                                    hoSize["costtotal"] = singleCostPrice * hoSize.GetValue<decimal>("qty");
                                }
                            }
                        }
                    }
                }

                // Refreshes pageparams on the bill before the next prompt or the final save.
                _BillData["pageparams"] = _BillForm.PageParams;
                // Moves on to the next goods. Once the last one has been answered, the bill is
                // resubmitted with SavedResult as its callback.
                currentIndex++;
                if (currentIndex <= ListPtypeid.Count - 1)
                {
                    string kName = saveInfo.GetValue<string>("kfullname");
                    string userCode = ListUserCode[currentIndex];
                    string ptypeName = ListFullName[currentIndex];
                    CurrentPtypeid = ListPtypeid[currentIndex];
                    string shMessage = "【{2}】的商品：[{0}]{1} 没有成本单价，或成本单价小于0，";
                    shMessage = string.Format(shMessage + "请您输入！", userCode, ptypeName, kName);
                    shMessage = shMessage.Replace("[]", "");
                    SetGridSelection(CurrentPtypeid);
                    MessageBox.Prompt(shMessage, "", InputProductCost);
                }
                else
                {
                    //过账
                    IHashObject HoSaveDate = SaveCheckBill_ConvertUnit_DoubleToSingle();
                    _BillService.SaveBill(HoSaveDate, SavedResult);
                }
            }
        }

        /// <summary>
        /// Returns the prompt chain to its idle state: the index is -1, no current goods is set and
        /// all three lists are empty.
        /// </summary>
        protected virtual void RestVar()
        {
            currentIndex = -1;
            ListPtypeid.Clear();
            CurrentPtypeid = string.Empty;
            ListPtypeid.Clear();
            ListUserCode.Clear();
            ListFullName.Clear();
        }

  
        /// <summary>
        /// On YES, resends the bill with confirmresult set to true and the reply's messagetype, and
        /// the answer returns to SavedResult. NO, or any other answer, leaves the bill for editing.
        /// </summary>
        protected virtual void CheckChangeGoodscConfirm(IHashObject data, IHashObject result)
        {
            MessageBox.Confirm(result.GetValue<string>("message"),
                            delegate(string confirmResult)
                            {
                                if (confirmResult == MessageBox.YES)
                                {
                                    IHashObject hoConfirm = new HashObject(new string[] { "confirmresult" }
                                        , new object[] { true });
                                    _BillData["pageparams"] = _BillForm.PageParams;
                                    _BillService.CheckChangeGoodscConfirm(_BillData, hoConfirm, result.GetValue<int>("messagetype"), new WebServiceSucceedEventHandler<IHashObject>(SavedResult));
                                }
                                else if (confirmResult == MessageBox.NO)
                                {
                                    return;
                                }
                            }
                            );
        }

        /// <summary>
        /// SavedResult passes _BillData as data. promptType 1 adds a continue question to the
        /// message, asking whether to save if savetag is "0" and whether to post otherwise. On YES,
        /// the check is resent with code 1. Any other promptType only shows the message and sets
        /// PtypeMiniNumCheckIndex to -1.
        /// </summary>
        protected virtual void PropmotPtypeMininum(IHashObject data, IHashObject result)
        {
            string shMessage;
            if (result.GetValue<int>("promptType") == 1)
            {
                shMessage = "\n请问是否继续{0}，[ 取消] 则退到单据编辑。\n";
                result["message"] = result.GetValue<string>("message", "")
                    + string.Format(shMessage, (data.GetValue<string>("savetag", "0") == "0") ? "保存？\n\n[ 确定] 则保存" : "过账？\n\n[ 确定] 则继续过账");

                MessageBox.Confirm(result.GetValue<string>("message", "")
                                , delegate(string dialogResult)
                                {
                                    if (dialogResult == MessageBox.YES)
                                    {
                                        IHashObject hoConfirm = new HashObject(new string[] { "confirmresult" }
                                            , new object[] { true });
                                        _BillData["pageparams"] = _BillForm.PageParams;
                                        _BillService.CheckPtypeMininum(_BillData, hoConfirm, 1, new WebServiceSucceedEventHandler<IHashObject>(SavedResult));
                                    }
                                    else if (dialogResult == MessageBox.NO)
                                    {
                                        return;
                                    }
                                }
                            );
            }
            else
            {
                MessageBox.Show(result.GetValue<string>("message", ""));
                _BillData["PtypeMiniNumCheckIndex"] = -1;
            }
        }

        /// <summary>
        /// Adds the same save-or-post question to the server message. On YES, BillConfirm is called
        /// with confirmresult set to true, and its reply goes back through SavedResult. NO returns
        /// the user to editing.
        /// </summary>
        protected virtual void BillConfirm(IHashObject data, IHashObject result)
        {
            string shMessage;
            shMessage = "\n请问是否继续{0}，[ 取消] 则退到单据编辑。\n";
            result["message"] = result.GetValue<string>("message", "")
               + string.Format(shMessage, (data.GetValue<string>("savetag", "0") == "0") ? "保存？\n\n[ 确定] 则保存" : "过账？\n\n[ 确定] 则继续过账");

            MessageBox.Confirm(result.GetValue<string>("message", "")
               , delegate(string dialogResult)
               {
                   if (dialogResult == MessageBox.YES)
                   {
                       IHashObject hoConfirm = new HashObject(new string[] { "confirmresult" }
                           , new object[] { true });
                       _BillData["pageparams"] = _BillForm.PageParams;
                       _BillService.BillConfirm(_BillData, hoConfirm, new WebServiceSucceedEventHandler<IHashObject>(SavedResult));

                   }
                   else if (dialogResult == MessageBox.NO)
                   {
                       return;
                   }
               }
            );
        }
		#endregion
	}

}
