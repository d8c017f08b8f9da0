/*
 * Runs the fold-bill flow for a goods bill form: it builds query parameters from the fold type
 * string and the form's selectors, asks the bill web service for candidate source bills, and shows
 * them in a modal selection dialog. When the user confirms, it copies the current form data and
 * lays the chosen bill's header over it. TreatBillIndex lets values already on the form win, and
 * LoadedDataBef restores the target bill's own identity. Detail rows are then loaded into the
 * grids by RowDataToGrid, which walks the rows by recursion and finishes with LoadedDataTreat. The
 * voucher types 采购购进汇总单 and 采购订单汇总 branch off early: the first merges new details2 rows into
 * Grid2, and the second compares rows with the grid and loads them through DistRowDataToGrid,
 * asking first whether to overwrite repeats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaClient.Vch;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Custom;
using GraspControls;
using Galbenia.Common;
using Carpa;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.BillRunner
{
    /// <summary>
    /// 折单静态类
    /// </summary>
    public static class BillFoldHelper
    {
        /// <summary>
        /// 折单处理
        /// </summary>
        /// <param name="form">单据面板</param>
        /// <param name="data">单据数据</param>
        public static void FoldBills(GoodsBasePageForm form, IHashObject data, string type)
        { 
            // The same bill web service proxy is also used by TreatBillIndex and SetOrderAtypeid,
            // reached through the same TargetPageAction path.
            var webService = (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.BillWebService;

            IHashObject parameters = new HashObject();
            // "type" is always sent; every other key depends on the fold type, and several keys
            // are read back from this same object when the dialog parameters are filled.
            parameters["type"] = type;
            if (type != "PSSHD")
            {
                // PSSHD queries without a trading unit; other types send the bill's btypeid, or an
                // empty string when the data lacks the key.
                parameters["btypeid"] = data.ContainsKey("btypeid") ? data["btypeid"] : string.Empty;            
            }
            if (type == "PS" || type == "YH" || type == "KRD" || type == "KCD" || type == "KDD" || type == "CKDD")
            {
                // These types filter by the second warehouse selector, Ktype2; CKDR and CKDC use
                // Ktype instead (below).
                parameters["ktypeid"] = form.Ktype2.Value.ToString();
            }
            if (type == "KRD" || type == "KCD" || type == "KDD" || type == "WGRK" || type == "WLPHD")
            {
                if (type == "KRD" || type == "KCD")
                {
                    parameters["billdraft"] = SysCon.RgpDraft;
                }
                // This overrides the value set above, so for these five types the query is never
                // narrowed by trading unit, and the dialog later receives an empty btypeid too.
                parameters["btypeid"] = string.Empty;
            }
            if (type == "CKDR" || type == "CKDC")
            {
                parameters["ktypeid"] = form.Ktype.Value.ToString();
            }
            if (type == "WLPHD")
            {
                // WLPHD sends the same draft flag as KRD and KCD, plus the form's Zctype value.
                parameters["billdraft"] = SysCon.RgpDraft;
                parameters["zctypeid"] = form.Zctype.Value.ToString();
            }
            if (type == "JMDYH")
            {
                parameters["mdtypeid"] = form.Mdtype.Value.ToString();
            }
            // Everything below runs in the service callback with the returned candidate list, not
            // when FoldBills returns.
            webService.LoadFoldBillData(parameters, list =>
            {
                // For WLPHD, KRD and KCD an empty or null list still opens the dialog; every other
                // type goes through UIUtils.CheckError with the no-bills message.
                if (type != "WLPHD" && type != "KRD" && type != "KCD")
                {
                    UIUtils.CheckError(list == null || list.Count == 0, "没有找到符合条件的单据！");
                }

                // The dialog's page parameters mirror the query parameters, so the dialog can show
                // and filter with the same conditions.
                FoldBillCommonAction billAction = new FoldBillCommonAction();
                billAction.goodsPageAction = (form.Action as GoodsBasePageAction).TargetPageAction;
                billAction.PageParams["title"] = ClientBillUtils.GetSelectBillTitle(type);
                billAction.PageParams["type"] = type;
                if (type != "PSSHD")
                {
                    billAction.PageParams["btypeid"] = parameters.GetValue<string>("btypeid", string.Empty);                    
                }
                if (type == "KRD" || type == "KCD" || type == "KDD" || type == "CKDD")
                {
                    if (type == "KRD" || type == "KCD")
                    {
                        // When billdraft was never set, the dialog gets 1; both rgpDraft and
                        // billdraft keys carry the same value.
                        billAction.PageParams["rgpDraft"] = parameters.GetValue<int>("billdraft", 1);
                        billAction.PageParams["billdraft"] = parameters.GetValue<int>("billdraft", 1);
                    }
                    billAction.PageParams["ktypeid"] = form.Ktype2.Value.ObjToString();
                }
                else if (type == "CKDR" || type == "CKDC")
                {
                    billAction.PageParams["ktypeid"] = form.Ktype.Value.ObjToString();
                }
                if (type == "WLPHD")
                {
                    billAction.PageParams["rgpDraft"] = parameters.GetValue<int>("billdraft", 1);
                    billAction.PageParams["billdraft"] = parameters.GetValue<int>("billdraft", 1);
                    billAction.PageParams["zctypeid"] = parameters.GetValue<string>("zctypeid", string.Empty);
                }
                // The dialog lists exactly what the service returned.
                billAction.BillIndexDataSource = list;
                billAction.ExecuteModal();

                // Runs when the user confirms a bill in the dialog; ReturnBillData holds the
                // chosen source bill's header and its details.
                billAction.Form.Ok += (sender1, e1) =>
                {
                    MessageBoxConfirmClosedHandler confirmClosedHandler = null;
                    // The two warehouse selectors are cleared through the dispatcher, so the reset
                    // is queued and does not run inline with the loading below.
                    form.Dispatcher.BeginInvoke(() =>
                    {
                        (form.Action as GoodsBasePageAction).TargetPageAction.SetSlTypeToEmpty(form.Ktype);
                        (form.Action as GoodsBasePageAction).TargetPageAction.SetSlTypeToEmpty(form.Ktype2);
                    });
                    
                    IHashObject billData = new HashObject();
                    // billData starts as a copy of the current bill; the source header is merged
                    // onto it later, so keys the source lacks keep their current values.
                    data.CopyTo(billData);

                    var returnData = billAction.ReturnBillData;
                    // Renames keys xw_vsf1 to xw_vsf10 to their _value form. For example, xw_vsf3
                    // = "A" becomes xw_vsf3_value = "A" and xw_vsf3 is removed. Keys above 10 are
                    // untouched.
                    for (int i = 1; i <= 10; i++)
                    {
                        if (returnData.ContainsKey("xw_vsf" + i.ToString()))
                        {
                            returnData["xw_vsf" + i.ToString() + "_value"] = returnData["xw_vsf" + i.ToString()];
                            returnData.Remove("xw_vsf" + i.ToString());
                        }
                    }

                    var returnDetails = returnData.GetValue<IList>("details", new HashObjectList());
                    if (type == "SHT" || type == "WTT" || type == "SWW")
                    {
                        foreach (IHashObject detail in returnDetails)
                        {
                            // Only rows that have pgdetailstr and pgmancode 2 lose their pg detail
                            // text; all other rows keep it.
                            if (detail.ContainsKey("pgdetailstr") && detail.GetValue<int>("pgmancode", 0) == 2)
                            {
                                detail["pgdetailstr"] = "";
                                detail["pgdetail"] = "";
                            }
                        }
                    }

                    // The current bill's details are put into returnData so the later CopyTo onto
                    // billData does not replace them with the source rows; the source rows stay in
                    // returnDetails.
                    returnData["details"] = billData.GetValue<IList>("details", new HashObjectList());
                    // The source's type, number and vchcode are kept as old* keys. RowDataToGrid
                    // reads oldvchcode for SHT, and LoadedDataTreat shows oldvchtype and oldnumber
                    // for stock-count types.
                    billData["oldvchtype"] = returnData.GetValue<int>("vchtype", 0);
                    billData["oldnumber"] = returnData.GetValue<string>("number", string.Empty);
                    billData["oldvchcode"] = returnData.GetValue<string>("vchcode", string.Empty);
                    
                    // Summary purchase path: the source's details2 rows are the ones to add, while
                    // header details, details2 and date keep the current bill's values.
                    if ((VchType)form.VchType.Value == VchType.采购购进汇总单)
                    {
                        returnDetails = returnData.GetValue<IList>("details2", new HashObjectList());
                        returnData["details2"] = billData.GetValue<IList>("details2", new HashObjectList());
                        returnData["date"] = billData.GetValue<string>("date");
                        TreatBillIndex(form, ref returnData);
                        returnData.CopyTo(billData);
                        LoadedDataBef(form, ref billData, data);
                        // The main grid is reloaded from its own current rows, not from the
                        // source.
                        billData["details"] = form.Grid.SaveData();
                            
                        form.DataSource = billData;
                        // An empty Mtype text is filled with "原说明：" followed by the bill's
                        // comment; text already present is kept.
                        form.Mtype.Text = CustomString.Empty(form.Mtype.Text) ? "原说明：" + billData.GetValue<string>("comment", string.Empty) : form.Mtype.Text;

                        // Collects the wgdlyorder of the current details2 rows; rows without the
                        // key count as 0.
                        IList oldList = new List<int>();
                        foreach (IHashObject detail2 in returnData["details2"] as IList)
                        {
                            oldList.Add(detail2.GetValue<int>("wgdlyorder", 0));
                        }

                        // Only source rows whose wgdlyorder is not already present are appended.
                        // For example, with current orders 1 and 2 and source orders 2 and 3, only
                        // the row for 3 is added to Grid2.
                        foreach (IHashObject detail in returnDetails)
                        {
                            if (!oldList.Contains(detail.GetValue<int>("wgdlyorder", 0)))
                            {
                                form.Grid2.AppendRowData(detail);
                            }
                        }
                        oldList = null;
                        // This path returns before TreatBillDetails, so neither RowDataToGrid nor
                        // LoadedDataTreat runs for it.
                        return;
                    }

                    string repeatBillsNumber = "";
                    if ((VchType)form.VchType.Value == VchType.采购订单汇总)
                    {
                        // Checks whether any current grid row has the same vchcode and vchtype as
                        // a source row; repeatBillsNumber receives the source number of the first
                        // match.
                        if (CheckRepeatCol(returnDetails, form.Grid.SaveData(), ref repeatBillsNumber))
                        {
                            string contentMessage = repeatBillsNumber + "单据在本单已被调用过，继续调用将覆盖原调用信息，是否继续？";
                            string dialogTitle = "提示";
                            if (confirmClosedHandler == null)
                            {
                                // The confirm result arrives as OK and is passed on as isReplace:
                                // true overwrites repeated rows in place, false skips them.
                                confirmClosedHandler = new MessageBoxConfirmClosedHandler((OK) =>
                                {
                                    TreatBillIndex(form, ref returnData);
                                    returnData.CopyTo(billData);
                                    LoadedDataBef(form, ref billData, data);
                                    // Unlike the general path, billData keeps the source rows as
                                    // details here, because TreatDistBillDetails reads them from
                                    // billData.
                                    billData["details"] = returnDetails;

                                    TreatDistBillDetails(form, billData, OK);
                                    // The source's cost centre and receiver are applied only when
                                    // the form has no Zctype yet; Etype is set only when a
                                    // zctypeid was found.
                                    if (CustomString.Empty(System.Convert.ToString(form.Zctype.Value)))
                                    {
                                        var newZctypeid = billData.GetValue<string>("zctypeid", string.Empty);
                                        if (!newZctypeid.Equals(string.Empty))
                                        {
                                            BillFoldHelper.SetSelectorEdit(form.Zctype, newZctypeid, billData.GetValue<string>("zcfullname", string.Empty));
                                            var newEtypeid = billData.GetValue<string>("etypeid", string.Empty);
                                            if (!newEtypeid.Equals(string.Empty))
                                            {
                                                BillFoldHelper.SetSelectorEdit(form.Etype, newEtypeid, billData.GetValue<string>("efullname", string.Empty));
                                            }
                                        }
                                    }
                                });
                            }

                            // Loading continues only inside the confirm handler, after the user
                            // answers.
                            GraspMessageBox.Confirm(contentMessage, dialogTitle, confirmClosedHandler);
                        }
                        else
                        {
                            // No repeats were found, so the rows are loaded directly with
                            // isReplace false.
                            TreatBillIndex(form, ref returnData);
                            returnData.CopyTo(billData);
                            LoadedDataBef(form, ref billData, data); 
                            billData["details"] = returnDetails;

                            TreatDistBillDetails(form, billData, false);
                            if (CustomString.Empty(System.Convert.ToString(form.Zctype.Value)))
                            {
                                var newZctypeid = billData.GetValue<string>("zctypeid", string.Empty);
                                if (!string.IsNullOrEmpty(newZctypeid))
                                {
                                    BillFoldHelper.SetSelectorEdit(form.Zctype, newZctypeid, billData.GetValue<string>("zcfullname", string.Empty));
                                    var newEtypeid = billData.GetValue<string>("etypeid", string.Empty);
                                    if (!newEtypeid.Equals(string.Empty))
                                    {
                                        BillFoldHelper.SetSelectorEdit(form.Etype, newEtypeid, billData.GetValue<string>("efullname", string.Empty));
                                    }
                                }
                            }
                        }
                        // The order summary path ends here and never reaches the general loading
                        // below.
                        return;
                    }

                    // Tags the data so TreatBillIndex knows the fold type; the tag reaches
                    // billData through the CopyTo below.
                    returnData["FoldType"] = type;
                    TreatBillIndex(form, ref returnData);

                    returnData.CopyTo(billData);
                    // Must follow CopyTo, so the target's vchcode, vchtype, draft and number
                    // replace the values copied from the source.
                    LoadedDataBef(form, ref billData, data);   
                    if (type != "BJD" && type != "XJD")
                    {
                        // Fills the settlement account and received amount from the called orders;
                        // skipped for BJD and XJD.
                        SetOrderAtypeid(form, ref billData);
                    }

                    // The form is bound to the merged header before the details key is switched to
                    // the source rows that TreatBillDetails appends to the grid.
                    form.DataSource = billData;
                    billData["details"] = returnDetails;
                    TreatBillDetails(form, type, ref billData);

                    // Event bindings on the header selectors are set again after the data source
                    // changes.
                    CustomHelper.BindEventsForDepencyObject(form, form.Btype);
                    CustomHelper.BindEventsForDepencyObject(form, form.Dtype);
                    CustomHelper.BindEventsForDepencyObject(form, form.Etype);
                    CustomHelper.BindEventsForDepencyObject(form, form.Ktype);
                    CustomHelper.BindEventsForDepencyObject(form, form.Ktype2);
                };

            });
        }

        static string isOrderCodeDly = string.Empty;
        /// <summary>
        /// 处理单据信息
        /// </summary>
        /// <param name="form">目标单据</param>
        /// <param name="billData">来源单据信息</param>
        private static void TreatBillIndex(GoodsBasePageForm form, ref IHashObject billData)
        {
            // FoldType is set only on FoldBills' general path; on the two summary paths it is
            // empty, so the warehouse and employee blocks below run.
            string foldType = billData.GetValue<string>("FoldType", string.Empty);
            if (foldType != "JHD" && foldType != "SHD" && foldType != "ISOR") //进货退货单调用进货单不能根据单据调过来的仓库填写此信息
            {
                // A hidden warehouse selector clears the source's warehouse. A filled one
                // overrides it. A visible but empty one keeps the source value.
                if (!form.Ktype.IsVisible)
                {
                    billData["ktypeid"] = string.Empty;
                    billData["kfullname"] = string.Empty;
                }
                else if (!CustomString.Empty(System.Convert.ToString(form.Ktype.Value)))
                {
                    billData["ktypeid"] = form.Ktype.Value;
                    billData["kfullname"] = form.Ktype.Text;
                }
            }
            // From here on, most header values already chosen on the form take precedence over the
            // source bill's values.
            if (!CustomString.Empty(System.Convert.ToString(form.Btype.Value)))
            {
                billData["btypeid"] = form.Btype.Value;
                billData["bfullname"] = form.Btype.Text;
            }
            if (foldType == "JMDYH") //门店优惠券要根据门店类型来填充往来和价格类型
            {
                // mdtypeid comes from the merged data. When the store info is found, it sets
                // btypeid and prtypeid, overriding even a trading unit taken from the form above.
                IHashObject mdTypeInfo = ClientBillUtils.GetMdTypeInfo(billData.GetValue<string>("mdtypeid", string.Empty));
                if (mdTypeInfo != null)
                {
                    billData["btypeid"] = mdTypeInfo.GetValue<string>("mdbtypeid");
                    billData["prtypeid"] = mdTypeInfo.GetValue<string>("mdpricetype", string.Empty);
                }
            }
            if (VchTypeHelper.GatheringVchtypes((VchType)form.VchType.Value)) //统购单根据权限来填充往来单位
            {
                // The source's gatherbtypeid is used when present; otherwise the service derives
                // one from btypeid. The display name is empty when the cache has no such btype.
                var gatherBtypeid = billData.GetValue<string>("gatherbtypeid", string.Empty);
                if (string.IsNullOrEmpty(gatherBtypeid))
                {
                    gatherBtypeid = (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.BillWebService.GetGatherBtypeid(billData.GetValue<string>("btypeid", string.Empty));
                }
                var bill = CarpaClient.AppUtilsClient.GetbaseInfoCach("btype", gatherBtypeid);
                billData["gatherbtypeid"] = gatherBtypeid;
                billData["gatherbfullname"] = bill == null ? string.Empty : bill.GetValue<string>("bfullname", string.Empty);
            }
            if (foldType != "JHD" && foldType != "SHD" && foldType != "ISOR") //进货退货单调用进货单不能根据单据调过来的人员填写此信息
            {
                if (!CustomString.Empty(System.Convert.ToString(form.Etype.Value)))
                {
                    billData["etypeid"] = form.Etype.Value;
                    billData["efullname"] = form.Etype.Text;
                }
            }
            if (!CustomString.Empty(System.Convert.ToString(form.Dtype.Value)))
            {
                billData["dtypeid"] = form.Dtype.Value;
                billData["dfullname"] = form.Dtype.Text;
            }
            // Stored under "BillDate" (capitalised), the key LoadedDataTreat reads back into the
            // date control.
            if (!CustomString.Empty(System.Convert.ToString(form.BillDate.Value)))
            {
                billData["BillDate"] = form.BillDate.Value;
            }
            // The account is copied when either the account or the preferential total is filled,
            // so an empty account value can overwrite the source's account.
            if (!CustomString.Empty(System.Convert.ToString(form.Atype.Value)) || !CustomString.Empty(System.Convert.ToString(form.PreferenTotal.Value)))
            {
                billData["atypeid"] = form.Atype.Value;
                billData["afullname"] = form.Atype.Text;
            }
            // Same rule for the fee account, keyed on the fee account or the fee pay total.
            if (!CustomString.Empty(System.Convert.ToString(form.FeeAccount.Value)) || !CustomString.Empty(System.Convert.ToString(form.FeePayTotal.Value)))
            {
                billData["feeatypeid"] = form.FeeAccount.Value;
                billData["feeaccountfullname"] = form.FeeAccount.Text;
            }
            if (!CustomString.Empty(System.Convert.ToString(form.DefDiscount.Text)))
            {
                billData["defdiscount"] = form.DefDiscount.Text;
            }
            if (!CustomString.Empty(System.Convert.ToString(form.Mtype.Value)))
            {
                billData["mtypeid"] = form.Mtype.Value;
                billData["mfullname"] = form.Mtype.Text;
            }
            if (!CustomString.Empty(System.Convert.ToString(form.PreferenTotal.Value)))
            {
                billData["preferentotal"] = form.PreferenTotal.Value;
            }
            if (!CustomString.Empty(System.Convert.ToString(form.FeeTotal.Value)))
            {
                billData["feetotal"] = form.FeeTotal.Value;
            }
            // A retail bill that called a bill with a nonzero vipcardid switches the account
            // selector to the DEBALANCE subject type.
            if ((VchType)form.VchType.Value == VchType.零售销售单 && billData.GetValue<int>("vipcardid", 0) != 0) //零售单调用会员挂账单需要余额支付
            {
                form.Atype.Subjecttype = (int)AtypeTypeEnum.DEBALANCE;
            }
            // The card fields are always taken from the form, even when empty, so the source's
            // card values never survive.
            billData["savecardid"] = form.SaveCardID.Value;
            billData["vipcardid"] = form.lblVipCardID.Value;
            billData["vipcardno"] = form.lblVipCard.Text; 

            if ((VchType)form.VchType.Value == VchType.采购订单汇总)//采购订单汇总调用采购订单要填充领单部门和领单人
            {
                if (CustomString.Empty(System.Convert.ToString(form.Zctype.Value)))
                {
                    // When the form has no cost centre, the whole cached zctype entry is merged
                    // into billData. Then the entry named by its phr field is merged too, unless
                    // that etype is missing or has isstop 1.
                    var newZctype = CarpaClient.AppUtilsClient.GetbaseInfoCach("zctype", billData.GetValue<string>("zctypeid", string.Empty));
                    if (newZctype != null)
                    {
                        newZctype.CopyTo(billData);
                        var phrid = newZctype.GetValue<string>("phr", string.Empty);
                        var zzreceiver = CarpaClient.AppUtilsClient.GetbaseInfoCach("etype", phrid);
                        var Isstop = zzreceiver == null ? 0 : zzreceiver.GetValue<int>("isstop", 0);
                        if (zzreceiver != null && Isstop != 1) 
                        {
                            zzreceiver.CopyTo(billData);
                        }
                    }
                }
                else 
                {
                    // A cost centre already on the form wins over the source's value.
                    billData["zctypeid"] = form.Zctype.Value;
                }
            }

            form.BillType.SelectedIndex = form.BillType.SelectedIndex;//有些单据的选折索引是根据子项数据源来判断的,需要重新设置一下索引
            billData["summary"] = CustomString.Empty(form.Summary.Text) ? ClientBillUtils.GetSummary(billData.GetValue<string>("summary", string.Empty), (VchType)form.VchType.Value) : form.Summary.Text;//摘要不存在的情况下考虑让他用系统摘要
        }

        /// <summary>
        /// 附单据信息前需要做的操作
        /// </summary>
        /// <param name="form">目标单据</param>
        /// <param name="billData">来源单据信息</param>
        /// <param name="data">折单中选择单子时的信息</param>
        private static void LoadedDataBef(GoodsBasePageForm form, ref IHashObject billData, IHashObject data)
        {
            // Keeps the target bill's identity: the form's vchcode, vchtype and draft, plus the
            // number from the data the flow started with. Callers run this after merging the
            // source, so these values win.
            billData["vchcode"] = form.VchCode.Value;
            billData["vchtype"] = form.VchType.Value;
            billData["draft"] = form.Draft.Value;
            billData["number"] = data.GetValue<string>("number", string.Empty);
        }

        /// <summary>
        /// 根据调用的订单填充单据的结算账户和收款金额
        /// </summary>
        private static void SetOrderAtypeid(GoodsBasePageForm form, ref IHashObject billData)
        {
            BillWebServiceProxy serviceProxy = (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.BillWebService;
            VchType vchtype = (VchType)form.VchType.Value;
            // Only purchase receipt, sales delivery and retail sales bills take the amount from
            // their orders.
            if (vchtype != VchType.采购进货单
                && vchtype != VchType.销售发货单
                && vchtype != VchType.零售销售单)
            {
                return;
            }
            // Both the received-total field and the account selector must be visible, or nothing
            // is filled.
            if (!form.GatherTotal.IsVisible || !form.Atype.IsVisible)
            {
                return;
            }

            int vchtypeOrder = 0;
            // Maps the bill type to the order type used in the GetOrderAtype query; other types
            // cannot reach here because of the check above.
            switch (vchtype)
            {
                case VchType.销售发货单://销售发货需要取订单发货单
                    vchtypeOrder = (int)VchType.销售发货大单;
                    break;
                case VchType.零售销售单://零售需要取订单零售单
                    vchtypeOrder = (int)VchType.零售销售大单;
                    break;
                case VchType.采购进货单:
                    vchtypeOrder = (int)VchType.采购进货大单;
                    break;
            }

            // listvchcode holds the order vchcodes referenced by the source; without it there is
            // nothing to sum.
            var list = billData.GetValue<IList>("listvchcode", new List<int>());
            if (list.Count == 0)
            {
                return;
            }

            // At this point billData["details"] still holds the current bill's rows (set in
            // FoldBills before the merge), so orders already on the bill are removed and not
            // counted twice.
            foreach (IHashObject detail in (billData["details"] as IList))//装载已经在明细里的去除不再做调用
            {
                int ordercode = detail.GetValue<int>("ordercode", 0);
                if (list.Contains(ordercode))
                {
                    list.Remove(ordercode);
                }
            }

            decimal total = 0;
            string atypeid = string.Empty;
            // Each remaining order is queried once. The totals are summed after FormatTotal, while
            // atypeid keeps the last order's account. For example, orders of 100 and 200 give 300.
            foreach (int vchcode in list)
            {
                IHashObject hash = new HashObject();
                hash["vchcode"] = vchcode;
                hash["vchtype"] = vchtypeOrder;
                hash["atypeid"] = string.Empty;
                hash["total"] = 0;
                IHashObject result = serviceProxy.GetOrderAtype(hash);
                atypeid = result.GetValue<string>("@atypeid");
                total += result.GetValue<decimal>("@total", 0).FormatTotal();
            }
            string fileypeid = form.Atype.Value.ObjToString();
            decimal oldTotal = form.GatherTotal.Value.ObjToDecimal();
            // Skips when the orders add nothing, or when the form already has a different account
            // with a nonzero received total. With account A and 50 received, an order on account B
            // changes nothing; with 0 received, the order's account replaces A.
            if (total == 0 || (!CustomString.Empty(fileypeid) && atypeid != fileypeid && oldTotal != 0))//订单的结算账户要和单据上的结算账户一致
            {
                return;
            }

            IList val = new List<IHashObject>();
            IHashObject hashResult = new HashObject();
            CarpaClient.AppUtilsClient.GetbaseInfoCach("atype", atypeid).CopyTo(hashResult);
            // The new amount adds to what was already received. For example, 300 from the orders
            // plus 50 already on the form gives 350.
            hashResult["total"] = total + oldTotal;

            val.Add(hashResult);
            // The multi-account control gets a single entry: the order's cached account with the
            // combined total.
            form.MultAccount.Value = val;

            billData["gathertotal"] = total + oldTotal;
            // Copying hashResult also writes its "total" key and the account's cached fields into
            // billData.
            hashResult.CopyTo(billData);
        }

        /// <summary>
        /// 处理单据明细
        /// </summary>
        /// <param name="form">目标单据</param>
        /// <param name="type">折单类型</param>
        /// <param name="billData">来源单据信息</param>
        /// <param name="isReload">是否需要重新加载左右的明细表格</param>
        private static void TreatBillDetails(GoodsBasePageForm form, string type, ref IHashObject billData, bool isReload = false)
        {
            var newList = billData.GetValue<IList>("details", new HashObjectList());//单据明细转化为列表对象
            // 委托加工领料 renumbers upnumber. Each main row takes the current proFinUpNum, which is
            // then incremented, and details2 rows with the same ordercode take that number. For
            // example, a counter of 5 with two rows gives 5 and 6 and leaves the counter at 7.
            if ((VchType)form.VchType.Value == VchType.委托加工领料)
            {//委托加工领料需要更改生产下单编码,单据类型，把生产下单编码挪过来
                var newList2 = billData.GetValue<IList>("details2", new HashObjectList());
                foreach (IHashObject item in newList)
                {
                    item["upnumber"] = (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.proFinUpNum;//把生产下单编码挪过来
                    (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.proFinUpNum++;//生产下单编码统一自增
                    foreach (IHashObject subitem in newList2)//把原生产下单编码更改成调用单的编码
                    {
                        if (subitem.GetValue<int>("ordercode", 0) == item.GetValue<int>("ordercode", 0))
                        {
                            subitem["upnumber"] = item.GetValue<int>("upnumber", 0);
                        }
                    }
                }
                // Grid2 is cleared and refilled first; its pass ends in LoadedDataTreat, which
                // stops early for Grid2, so the totals are worked out only after the main grid
                // pass.
                form.Grid2.Clear();
                RowDataToGrid(newList2, 0, form, "Grid2", type, billData);
            }

            RowDataToGrid(newList, 0, form, "Grid", type, billData);//递归获取单据明细
        }

        /// <summary>
        /// 对新数据行一行行加载到表格的相应列上
        /// </summary>
        /// <param name="newList">经过处理的单据明细</param>
        /// <param name="index">指向newList索引值</param>
        /// <param name="form">目标单据</param>
        /// <param name="gridName">表格名</param>
        /// <param name="type">折单类型</param>
        /// <param name="billData">来源单据信息</param>
        private static void RowDataToGrid(IList newList, int index, GoodsBasePageForm form, string gridName, string type, IHashObject billData)
        {
            // End of the recursion: after the last row, ISOR recalculates expense sharing,
            // LoadedDataTreat runs, and isTcChangeCell is set. Recursion instead of a loop lets
            // the message box callback below resume at the next row.
            if (index >= newList.Count)
            {
                if (type == "ISOR") //处理费用分摊
                {
                    (form.Action as GoodsBasePageAction).TargetPageAction.DealExpenseGridData();
                }
                LoadedDataTreat(form, gridName, billData);
                (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.isTcChangeCell = true;
                return;
            }
            XWGrid grid = form.FindControl<XWGrid>(gridName);
            // Rows are read as HashObject instances.
            IHashObject rowData = newList[index] as HashObject;
           
            string oldNumber = rowData.GetValue<string>("oldnumber", string.Empty);
            if (type == "SHT")
            {
                rowData["oldvchcode"] = billData.GetValue<string>("oldvchcode", string.Empty);
            }
            if (type != "XJD" && type != "BJD") 
            {
                // Except for XJD and BJD, vchmemo gets the source number and a semicolon in front.
                // For example, "A1" and "x" give "A1;x", and an empty oldnumber gives ";x".
                rowData["vchmemo"] = oldNumber + ";" + rowData.GetValue<string>("vchmemo", string.Empty);
                if (type == "PGD" || type == "PGDW")
                {
                    if (rowData.GetValue<string>("vchmemo").Length > 128)
                    {
                        // Keeps the last 128 characters. For example, a 140-character memo becomes
                        // Substring(12, 128), so the prefixed number is dropped first.
                        rowData["vchmemo"] = rowData.GetValue<string>("vchmemo").Substring(rowData.GetValue<string>("vchmemo").Length - 128, 128);//因为字段长度问题,去掉刚开始拼接的订单号，按这样截取长度，以后订单号是追加到了后面
                    }
                }
            }
            if (type == "PGD" || type == "PGDW")
            {//为了联动生成生产发料单的仓库，也需要赋予value值
                // When the main grid allows a warehouse per row, the row takes the form's Ktype2
                // value.
                if (gridName == "Grid" && ClientBillUtils.CheckMutiKtype(0, (VchType)form.VchType.Value))
                {
                    ClientBillUtils.SetKtypeValue(rowData, form.Ktype2.Value.ObjToString());
                }
                if ((VchType)form.VchType.Value == VchType.委托加工领料 && gridName == "Grid")
                {//委托加工领料的领料主数量就是bom 数量，相当于6557==10000-3443,10000是bom数量3443是生产入库的数量
                    rowData["qty"] = rowData.GetValue<Decimal>("qty", 0) - rowData.GetValue<Decimal>("bomqty", 0);
                    // RowComput recalculates the row's dependent columns from the new qty.
                    ClientBillUtils.RowComput(rowData, "qty");
                }
                else
                {
                    decimal dQty = 0;
                    if ((VchType)form.VchType.Value == VchType.借货销售单) 
                    {
                        // For 借货销售单, qty 10, lendqty 4 and backqty 1 give 7. When iniflag is
                        // false, qty times bl is used instead, e.g. 10 × 2 = 20.
                        dQty = rowData.GetValue<Decimal>("qty", 0) - rowData.GetValue<Decimal>("lendqty", 0) + rowData.GetValue<Decimal>("backqty", 0);
                        decimal blQty = rowData.GetValue<Decimal>("qty", 0) * rowData.GetValue<Decimal>("bl", 0); //现场需要主单位的数据到辅单位的数据 联动
                        if (!rowData.GetValue<bool>("iniflag", true))
                        {
                            dQty = blQty;
                        }                    
                    }
                    else
                    {
                        // Other types use lendqty − backqty − bomqty. For example, 10 − 2 − 3 = 5.
                        dQty = rowData.GetValue<Decimal>("lendqty", 0) - rowData.GetValue<Decimal>("backqty", 0) - rowData.GetValue<Decimal>("bomqty", 0);
                    }
                    // The quantity is capped at 1000000000, and a zero or negative result is
                    // stored as 0.
                    if (dQty > 1000000000) 
                    {
                        dQty = 1000000000;
                    }
                    rowData["qty"] = dQty > 0 ? dQty.FormatQty() : 0;                   
                    ClientBillUtils.RowComput(rowData, "qty");
                    if ((VchType)form.VchType.Value == VchType.委托加工领料)
                    {//委托加工领料的价格是基本信息最近一次采购价，要更新单据对应物料的价格，不让它重算单价
                        (form.PageParams as IHashObject)["noCalcFlag"] = true;
                        rowData["price"] = CarpaClient.CalculateData.GetProduceInPutPrice(rowData);
                        ClientBillUtils.RowComput(rowData, "price");
                    }
                    else
                    {
                        (form.Action as GoodsBasePageAction).TargetPageAction.GetBillCostPrice(rowData);//根据当前取价方式取价
                    }
                }
                // A row flagged as too large, or with qty × price above 1000000000, has price and
                // total reset. It is appended only after the user closes the message, and the
                // recursion continues from that callback.
                if (rowData["maxerrorvalue"].ToString().Equals("金额数据超大！") || rowData.GetValue<Decimal>("qty") * rowData.GetValue<decimal>("price") > 1000000000)
                {
                    string contentMessage = "运算结果金额列超过允许的值，系统将自动还原为修改前的值！";                
                    CarpaClient.GraspMessageBox.Show(contentMessage, () =>
                {
                    rowData["price"] = 0;
                    rowData["total"] = 0;
                    ClientBillUtils.RowComput(rowData, "price");
                    grid.AppendRowData(rowData);
                    index++;
                    RowDataToGrid(newList, index, form, gridName, type, billData);
                });
                    // Returning here stops the current call, so the row is not appended twice and
                    // the next row is not loaded before the message closes.
                    return;                    
                }   
            }
            if (type == "PGD" || type == "PGDW") //走到这一步必定已经把仓库值赋上了，也就可以检查仓库数量是否合理了
            {
                // PGD and PGDW rows skip the warehouse trim and the ISOR and CKDD handling below.
                grid.AppendRowData(rowData);
                index++;
                RowDataToGrid(newList, index, form, gridName, type, billData);
                return;
            }
            // Warehouse ids are stored without surrounding spaces; a missing key becomes an empty
            // string.
            rowData["ktypeid"] = rowData.GetValue<string>("ktypeid", string.Empty).Trim();
            if (type == "ISOR") 
            {
                // ISOR rows are marked as loaded by folding.
                rowData["firstload"] = true;//表明是折单赋上的值
                rowData["diao"] = true;
            }
            // CKDD rows are priced with the bill's current pricing method before being appended.
            if (type == "CKDD")
            {
                (form.Action as GoodsBasePageAction).TargetPageAction.GetBillCostPrice(rowData);//根据当前取价方式取价
            }
            grid.AppendRowData(rowData);
            // Moves to the next row; each row is appended before the following one is handled.
            index++;
            RowDataToGrid(newList, index, form, gridName, type, billData);
        }

        #region 加载单据后做的处理
        /// <summary>
        /// 加载单据后做的处理
        /// </summary>
        /// <param name="form"></param>
        /// <param name="gridName">合计的表格名</param>
        private static void LoadedDataTreat(GoodsBasePageForm form, string gridName, IHashObject billData)
        {
            if ((VchType)form.VchType.Value != VchType.采购订单汇总)
            {
                // 采购订单汇总 leaves the memo text alone; other types fill an empty Mtype with "原说明："
                // and the comment.
                form.Mtype.Text = CustomString.Empty(form.Mtype.Text) ? "原说明：" + billData.GetValue<string>("comment", string.Empty) : form.Mtype.Text;
            }
            form.Atype.Text = billData.GetValue<string>("afullname", string.Empty); 
            // Reads the key TreatBillIndex wrote from the form's date.
            form.BillDate.Value = billData["BillDate"];
            form.FeeAccount.Text = billData.GetValue<string>("feeaccountfullname", string.Empty);
            form.FeeTotal.Value = billData.GetValue<string>("feetotal", string.Empty);
            if ((VchType)form.VchType.Value == VchType.采购进货单) 
            {
                // The payment term is read from the gathering unit when that selector is visible,
                // otherwise from the trading unit.
                var gatherBtypeid = form.GatherBtype.IsVisible ? billData.GetValue<string>("gatherbtypeid", string.Empty) : billData.GetValue<string>("btypeid", string.Empty);
                var indaydate = System.Convert.ToDouble(CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", gatherBtypeid, "skqx"));

                // The due date is the login date plus the unit's skqx days; for example, 30 gives
                // a date 30 days after login.
                form.GatherDate.Value = System.Convert.ToDateTime(UserInfo.LoginDate).AddDays(indaydate).ToString();
            }
            if (VchTypeHelper.OrderVchtypes((VchType)form.VchType.Value) && !CustomString.Empty(billData.GetValue<string>("todate", string.Empty)))//订单会引用订单的交货日期,交货日期存在则覆盖本来的结款日
            {
                // For order types, a non-empty todate from the source replaces the date set above.
                form.GatherDate.Value = billData.GetValue<string>("todate", string.Empty);
            }
            if (VchTypeHelper.PhysicalStocksVchtypes((VchType)form.VchType.Value))
            {
                // Shows the source bill's type and number recorded as oldvchtype and oldnumber in
                // FoldBills.
                form.SelectVchType.Value = billData.GetValue<int>("oldvchtype", 0);
                form.SelectNumber.Value = billData.GetValue<string>("oldnumber", string.Empty);
            }
            // The Grid2 pass ends here; the remaining steps run once, on the main grid pass.
            if (gridName == "Grid2")
            {
                return;
            }
            int count = form.Grid.SaveData().Count;
            // Selects the last row; for example, 3 rows give index 2. The bill type selector stays
            // enabled only while the grid is empty.
            form.Grid.SelectedRowIndex = count > 0 ? (count - 1) : 0;//保证能重复折单
            form.BillType.IsEnabled = count <= 0;
            // Warehouse ids in billData are stored without surrounding spaces.
            billData["ktypeid"] = billData["ktypeid"].ToString().Trim();
            (form.Action as GoodsBasePageAction).TargetPageAction.CalcAfterPrefTotal();
            if ((VchType)form.VchType.Value == VchType.委托加工领料) 
            {
                // All Grid2 rows are added to proFinDetails before the list is reloaded, so the
                // totals below can see them.
                IList list2 = form.Grid2.SaveData();
                foreach (IHashObject item in list2)//把原来生产下单编码的数据移动过来
                {
                    (form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.proFinDetails.Add(item);
                }
                (form.Action as GoodsBasePageAction).TargetPageAction.ReLoadProFinDetails();
                for (int i = 0; i < count; i++) //不管值怎么转来的都需要重算一次的,有几次要判断000的数组是否修改过，出处理外多算一次
                {
                    IHashObject data = form.Grid.FindRowData(i);
                    // An empty qty is treated as 0, and such rows are skipped.
                    decimal qty = Galbenia.Windows.Common.CustomString.Empty(data.GetValue<string>("qty", string.Empty))
                     ? 0 : data.GetValue<Decimal>("qty", 0);
                    if (qty == 0)
                    {//这种情况下算0并没有任何影响，就不需要重复算了
                        continue;
                    }
                    decimal dTotal = 0;//用再生产的下单信息来计算对应stufftotal以下各自字段值                             
                    List<IHashObject> hashList = ClientBillUtils.TransformList((form.Action as GoodsBasePageAction).TargetPageAction.GoodsBill.proFinDetails);
                    IList pList = hashList.Where(a => a.GetValue<int>("upnumber") == data.GetValue<int>("upnumber")).ToList();//取出对应生产下单明细
                    foreach (IHashObject item in pList)//遍历数据来计算参数
                    {
                        dTotal += item.GetValue<decimal>("total", 0);                       
                    }
                    data["stufftotal"] = dTotal.FormatTotal();
                    // Row total is material total plus mentotal plus produretotal. For example,
                    // matching detail totals 30 and 20, mentotal 5 and produretotal 10 give
                    // stufftotal 50 and total 65.
                    data["total"] =dTotal + data.GetValue<decimal>("mentotal", 0) + data.GetValue<decimal>("produretotal", 0);
                    // The total is capped at 1000000000 before RowComput recalculates the row from
                    // it.
                    if (data.GetValue<decimal>("total", 0) > 1000000000)
                    {
                        data["total"] = 1000000000;
                    }
                    ClientBillUtils.RowComput(data, "total");
                    // The recalculated row is written back to the same grid position.
                    form.Grid.ModifyRowData(i, data);
                }
            }
        }
        #endregion

        #region 检查是否有重复折单的数据
        /// <summary>
        /// Matches rows by both vchcode and vchtype. It returns true at the first grid row that has
        /// a match in the source list, reports that source row's number through the ref argument,
        /// and leaves number unchanged when nothing matches.
        /// </summary>
        private static bool CheckRepeatCol(IList data, IList list, ref string number)
        {
            bool isRepeat = false;
            foreach (IHashObject item in list)
            {
                // The source list is converted to hash objects each time it is searched.
                if (ClientBillUtils.TransformList(data).Any(a => a.GetValue<int>("vchcode") == item.GetValue<int>("vchcode")
                    && a.GetValue<int>("vchtype") == item.GetValue<int>("vchtype")))
                {
                    var outData = ClientBillUtils.TransformList(data).First(a => a.GetValue<int>("vchcode") == item.GetValue<int>("vchcode")
                    && a.GetValue<int>("vchtype") == item.GetValue<int>("vchtype"));
                    number = outData.GetValue<string>("number", string.Empty);
                    return true;
                }
            }
            return isRepeat;
        }

        /// <summary>
        /// 检查是否有重复折单的数据
        /// </summary>
        /// <param name="data">数据源</param>
        /// <param name="list">表格数据</param>
        /// <param name="coverIndex">要覆盖的位置</param>
        /// <returns></returns>
        private static bool CheckRepeatCol(IHashObject data, IList list, ref int coverIndex)
        {
            bool isRepeat = false;
            foreach (IHashObject item in list)
            {
                // This overload matches on vchcode only. coverIndex is taken from the row's
                // __rowIndex, or -1 when that key is missing.
                if (item.GetValue<int>("vchcode") == data.GetValue<int>("vchcode"))
                {
                    coverIndex = item.GetValue<int>("__rowIndex", -1);
                    return isRepeat = true;
                }
            }
            return isRepeat;
        }
        #endregion

        #region 分布折单

        /// <summary>
        /// 处理单据明细分步折单
        /// </summary>
        /// <param name="form">目标单据</param>
        /// <param name="billData">来源单据信息</param>
        /// <param name="isReplace">是否替换合并单据</param>
        private static void TreatDistBillDetails(GoodsBasePageForm form, IHashObject billData, bool isReplace)
        {
            var upList = billData.GetValue<IList>("details", new HashObjectList());
            var downList = billData.GetValue<IList>("details2", new HashObjectList());
            // details feeds the main grid and details2 supplies the lower rows shown in Grid2.
            DistRowDataToGrid(upList, downList, form, isReplace);
        }

        /// <summary>
        /// 对新数据行一行行加载到表格的相应列上
        /// </summary>
        /// <param name="upList">经过处理的单据明细</param>
        /// <param name="downList">经过处理的对应下层单据明细</param>
        /// <param name="form">目标单据</param>
        private static void DistRowDataToGrid(IList upList, IList downList, GoodsBasePageForm form, bool isReplace)
        {
            Galbenia.Windows.Controls.XWGrid grid = form.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Galbenia.Windows.Controls.XWGrid grid2 = form.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid2");

            //先解析上层数据
            IList alreadyExitlist = grid.SaveData();
            foreach (IHashObject item in upList)
            {
                int coverIndex = 0;
                // A repeated row is overwritten in place and selected when isReplace is true;
                // otherwise it is skipped, and Grid2 is not refreshed for it.
                if (CheckRepeatCol(item, alreadyExitlist, ref coverIndex))
                {
                    if (isReplace)
                    {
                        grid.ModifyRowData(coverIndex, item);
                        grid.SetSelectedRowIndex(coverIndex);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    grid.AppendRowData(item);
                }
                int doucode = item.GetValue<int>("vchcode", 0);

                //去除右边不相关的明细，只刷新右边相关明细
                int vchtype = item.GetValue<int>("vchtype", 0);
                // Picks only the details2 rows whose fromvchcode and fromvchtype point at this
                // row, and hands them to Grid2.Refresh.
                IList newDownList = ClientBillUtils.TransformList(downList).Where(a => a.GetValue<int>("fromvchcode", 0) == doucode && a.GetValue<int>("fromvchtype", 0) == vchtype).ToList();
                grid2.Refresh(newDownList);
            }
        }

        #endregion

        #region 控件绑定函数
        /// <summary>
        /// 用来给下拉控件赋值时用
        /// </summary>
        /// <param name="edit">要赋值的下拉对象</param>
        /// <param name="value">下拉项值</param>
        /// <param name="text">下拉项文本内容</param>
        public static void SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            // A null selector is ignored.
            if (edit == null)
            {
                return;
            }
            // Values are compared as strings, so 5 and "5" count as equal, and a null value equals
            // an empty string; no field is rewritten in that case.
            if (System.Convert.ToString(edit.Value) == System.Convert.ToString(value))
            {
                return;
            }
            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null)
            {
                // Writing DisplayField and DataField through the form's data controller keeps the
                // bound data in step with what the selector shows.
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            }
            if (edit.DataField != null)
            {
                edit.Form.DataController.SetValue(edit.DataField, value);
            }
        }
        #endregion
    }
}
