/*
 * Implements the return and hold features of the retail bill screen as methods of RetailHelper
 * that act on the shared retailBillAction and its form. LoadBack switches an empty sale bill into
 * return mode. LoadVchBack also switches to return mode, then copies the lines of an earlier
 * retail bill picked in a modal search into the grid. HangUpBill, GetLoadHangBill and LoadHangBill
 * save the current bill as held, or bring a held bill back. The toolbar button label and its Tag
 * come from SetHangBtnText, which DoHangOrGetBill later reads to choose between the two, while
 * OpenSelectMode sends a mode dialog's choice to the same methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Proxy;
using Carpa.Net;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// 零售VCH功能
    /// </summary>
    public partial class RetailHelper
    {
        /// <summary>
        /// 调入门店销售明细
        /// </summary>
        public void LoadVchBack()
        {
            // The Query right is always checked. When the retail save option is 1, the push_modify
            // right is also required before any return can be loaded.
            if (!LimitUtils.Limit(13, OperatorLimit.Query, 1))
                return;
            if ((SysData.RetailSaveOption == 1))
            {
                if (!LimitUtils.Limit(13, OperatorLimit.push_modify, 1))
                    return;
            }

            // A sale bill can only turn into a return when nothing has been entered yet: no member
            // number and no grid rows. Each check passes the condition under which its message
            // applies.
            if (retailBillAction.vchType == VchType.RetailSale)
            {
                CheckErrorClearText(!(retailBillAction.FVipNo == 0), "当前单据没有完成，不能进行退货处理。");
                CheckErrorClearText(retailBillAction.Form.Grid.SaveData().Count > 0, "当前单据没有完成，不能进行退货处理。");
            }
            // In return mode, an entered member card or a whole-bill discount other than 0 or 100
            // blocks loading an earlier bill.
            CheckErrorClearText(retailBillAction.vchType == VchType.RetailBack && retailBillAction.FVipNo > 0, "您已经录入了会员卡，不能使用调单功能！");
            CheckErrorClearText(retailBillAction.vchType == VchType.RetailBack && retailBillAction.FDefDis != 100 && retailBillAction.FDefDis != 0, "您已经录入了整单折扣，不能使用调单功能！");

            // The prompt result "false" clears the input box and ends, and "ok_null" becomes an
            // empty bill number for the search. Any other text is passed on as the number to look
            // up.
            GraspMessageBox.Prompt("请输入", "请输入零售单编号", "", number =>
            {
                if (number == "false")
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    return;
                }
                SelectVchAction selectAction = new SelectVchAction();
                selectAction.retailAction = this.retailBillAction;
                selectAction.PageParams["number"] = number == "ok_null" ? string.Empty : number;
                selectAction.PageParams["menid"] = 0;
                selectAction.ExecuteModal();
                selectAction.Form.Ok += (sender1, e1) =>
                {
                    // The form is switched to a return bill only when it is still a sale. If it is
                    // already a return, the picked lines are appended to the rows it holds.
                    if (retailBillAction.vchType == VchType.RetailSale)
                    {
                        retailBillAction.Form.PageParams["vchtype"] = (int)VchType.RetailBack;
                        retailBillAction.Form.Grid.SaveGridConfig();
                        retailBillAction.Form.Refresh();
                        retailBillAction.Form.Title = "零售退货";

                        // The grid config is saved and the form refreshed before LoadBillData
                        // builds a new return bill with code 0. The title is then set again to add
                        // the operator's name.
                        retailBillAction.LoadBillData(VchType.RetailBack, 0);
                        retailBillAction.Form.Title = string.Format("零售退货单【制单人：{0}】", UserInfo.UserName);
                        retailBillAction.Form.lblState.Text = "零售退货";

                        retailBillAction.Form.lblDiscount.Text = string.Empty;
                        // The customer and warehouse are taken from the picked bill only when the
                        // current bill has none. Any values already set are kept.
                        if (CustomString.Empty(retailBillAction.btypeid))
                        {
                            retailBillAction.btypeid = selectAction.SelectVchIndex.GetValue<string>("btypeid", string.Empty);
                            retailBillAction.Form.lblBtype.Text = selectAction.SelectVchIndex.GetValue<string>("bfullname", string.Empty);
                        }
                        if (CustomString.Empty(retailBillAction.ktypeid))
                        {
                            retailBillAction.ktypeid = selectAction.SelectVchIndex.GetValue<string>("ktypeid", string.Empty);
                            retailBillAction.Form.lblKtype.Text = selectAction.SelectVchIndex.GetValue<string>("kfullname", string.Empty);
                            // The label text depends on the vchType in effect at this point:
                            // "发货仓库：" for a sale, "收货仓库：" otherwise.
                            retailBillAction.Form.lblKtype.Label = retailBillAction.vchType == VchType.RetailSale ? "发货仓库：" : "收货仓库：";
                        }
                    }

                    // A save card id of 0 means none is set, so the picked bill's id is used. An
                    // existing id is never replaced.
                    if (retailBillAction.nSaveCardID == 0)
                    {
                        retailBillAction.nSaveCardID = selectAction.SelectVchIndex.GetValue<int>("savecardid", 0);
                    }

                    // The grid's current rows are read first, so the picked lines are added after
                    // them rather than replacing them.
                    IList ptypeList = retailBillAction.Form.Grid.SaveData();
                    IHashObject f;
                    // Each selected line of the source bill becomes a new grid row. Quantity and
                    // price come from the source's assqty and assprice fields.
                    foreach (IHashObject ptypeRow in selectAction.SelectPtypeList)
                    {
                        f = new HashObject();
                        ClientBillUtils.SetPtypeValue(f, ptypeRow.GetValue<string>("ptypeid"), ptypeRow.GetValue<int>("ucode"), true);
                        ClientBillUtils.SetKWtypeValue(f, ptypeRow.GetValue<string>("kwtypeid"));
                        f["qty"] = ptypeRow["assqty"];
                        f["price"] = ptypeRow["assprice"];
                        f["costprice"] = ptypeRow["costprice"];
                        f["total"] = ptypeRow["total"];
                        f["sideqty"] = ptypeRow["sideqty"];
                        f["usefulenddate"] = ptypeRow["usefulenddate"];
                        f["pgmancode"] = ptypeRow["pgmancode"];
                        f["snmancode"] = ptypeRow["snmancode"];
                        f["kwmancode"] = ptypeRow["kwmancode"];
                        // Without a discount column the row carries a discount of 1.
                        if (ClientBillUtils.GridColumnIsExist(retailBillAction.Form.Grid, "discount"))
                        {
                            f["discount"] = ptypeRow["discount"];
                        }
                        else
                        {
                            f["discount"] = 1;
                        }
                        // The status text comes from the first case that matches. In a return,
                        // pstutas 1 gives "赠品". Otherwise a nonzero promovchcode gives "促销价" when
                        // promotype is 0, or "加值赠" for any other promotype. Any other line gets an
                        // empty status.
                        if (this.retailBillAction.vchType == VchType.RetailBack && ptypeRow.GetValue<int>("pstutas", 0) == 1)
                        {
                            f["pstutas"] = "赠品";
                        }
                        else if (ptypeRow.GetValue<int>("promovchcode", 0) != 0)
                        {
                            f["pstutas"] = ptypeRow.GetValue<int>("promotype", 0) == 0 ? "促销价" : "加值赠";
                        }
                        else
                        {
                            f["pstutas"] = string.Empty;
                        }

                        ClientBillUtils.SetUcodeValue(f, ptypeRow.GetValue<int>("ucode"), true);
                        f["zerocostprice"] = 0;
                        f["promovchcode"] = ptypeRow["promovchcode"];
                        // Every row records the source bill's vchcode as ordercode and its member
                        // card id as vipcardid, so each new line points back to the bill it came
                        // from.
                        f["vipcardid"] = selectAction.SelectVchIndex.GetValue<int>("vipcardid", 0);
                        f["ordercode"] = selectAction.SelectVchIndex.GetValue<int>("vchcode", 0);
                        f["prodate"] = ptypeRow["prodate"];
                        f["blockno"] = ptypeRow["blockno"];
                        f["retailprice"] = ptypeRow["preprice4"];
                        f["orderdlycode"] = ptypeRow["dlyorder"];

                        // The batch id is kept only when TraDevVersion is 4 and the product's cost
                        // model is BatchCostPrice. In all other cases it is cleared.
                        if (SysData.TraDevVersion == 4 && (CostModel)AppUtilsClient.GetCostModel(ptypeRow.GetValue<string>("ptypeid", string.Empty)) == CostModel.BatchCostPrice)
                        {
                            f["goodsbatchid"] = ptypeRow.GetValue<string>("goodsbatchid", string.Empty);
                        }
                        else
                        {
                            f["goodsbatchid"] = string.Empty;
                        }
                        f["oldvchcode"] = ptypeRow["oldvchcode"];
                        f["sndetails"] = ptypeRow.GetValue<IList>("sndetails", null);
                        // The serial-detail fields are filled only when pgmancode is 1, and are
                        // empty strings otherwise.
                        f["pgdetail"] = ptypeRow.GetValue<int>("pgmancode") == 1 ? ptypeRow.GetValue<string>("pgdetail", string.Empty) : string.Empty;
                        f["pgdetailstr"] = ptypeRow.GetValue<int>("pgmancode") == 1 ? ptypeRow.GetValue<string>("pgdetailstr", string.Empty) : string.Empty;
                        f["pgholqty"] = ptypeRow.GetValue<decimal>("pgholqty", new Decimal(0));
                        f["pgholinqty"] = ptypeRow.GetValue<decimal>("pgholinqty", new Decimal(0));
                        // The memo is set only when the line's comment is empty. It is then the
                        // source bill number plus ";". When the source bill has a card id other
                        // than 0, ";卡号：" and the card number are added. For example, bill number
                        // "A1" with no card gives "A1;".
                        if (CustomString.Empty(ptypeRow.GetValue<string>("comment", string.Empty)))
                        {
                            if (selectAction.SelectVchIndex.GetValue<int>("vipcardid", 0) == 0)
                            {
                                f["vchmemo"] = selectAction.SelectVchIndex.GetValue<string>("number", string.Empty) + ";" + ptypeRow.GetValue<string>("comment", string.Empty);
                            }
                            else
                            {
                                f["vchmemo"] = selectAction.SelectVchIndex.GetValue<string>("number", string.Empty) + ";" + ptypeRow.GetValue<string>("comment", string.Empty) + ";卡号：" + selectAction.SelectVchIndex.GetValue<string>("vipcardno", string.Empty);
                            }
                        }
                        // The row is first recalculated from its discount. If the resulting
                        // discount total differs from the source line's, the source value is
                        // written into the grid's discount-total field and the row is recalculated
                        // from that field, so the returned amount matches what was charged.
                        if (ClientBillUtils.GridColumnIsExist(retailBillAction.Form.Grid, "discount"))
                        {
                            ClientBillUtils.RowComput(f, "discount");
                            if (f.GetValue<decimal>(ClientBillUtils.VchColConGetFeild("discounttotal", retailBillAction.Form.Grid as XWGrid), 0m) != ptypeRow.GetValue<decimal>("discounttotal", 0m))
                            {
                                f[ClientBillUtils.VchColConGetFeild("discounttotal", retailBillAction.Form.Grid as XWGrid)] = ptypeRow["discounttotal"];
                                ClientBillUtils.RowComput(f, ClientBillUtils.VchColConGetFeild("discounttotal", retailBillAction.Form.Grid as XWGrid));
                            }
                        }
                        else
                        {
                            // With no discount column, the row total is compared with the source's
                            // discount total. If they differ, the source amount is written into
                            // the total and the row is recalculated from it.
                            if (f.GetValue<decimal>("total", 0m) != ptypeRow.GetValue<decimal>("discounttotal", 0m))
                            {
                                f["total"] = ptypeRow["discounttotal"];
                                ClientBillUtils.RowComput(f, "total");
                            }
                        }

                        ptypeList.Add(f);
                    }
                    // After the grid is refreshed with the combined rows, havePtype is set, the
                    // ZlClear and ZlTotal values are reset, and CalcTotal recomputes the bill
                    // totals.
                    retailBillAction.Form.Grid.Refresh(ptypeList);
                    retailBillAction.havePtype = true;
                    retailBillAction.ZlClear = false;
                    retailBillAction.ZlTotal = 0m;
                    CalcTotal();
                };
            }, false);
        }

        /// <summary>
        /// 切换为零售退货
        /// </summary>
        public void LoadBack()
        {
            if (!LimitUtils.Limit(13, OperatorLimit.Query, 1))
                return;

            // This reads the same retail save option through GetSysData and compares its text with
            // "1".
            if ((((object)SysData.GetSysData("retail_save_option")).ToString().Equals("1")))
            {
                if (!LimitUtils.Limit(13, OperatorLimit.push_modify, 1))
                    return;
            }
            // A suspended bill also needs the push_modify right.
            if (this.retailBillAction.billSaveState == BillSaveState.Suspend)
            {
                if (!LimitUtils.Limit(13, OperatorLimit.push_modify, 1))
                    return;
            }
            // Only a sale bill can be switched. Calling this in return mode does nothing.
            if (retailBillAction.vchType != VchType.RetailSale)
            {
                return;
            }
            CheckErrorClearText(!(retailBillAction.FVipNo == 0), "当前单据没有完成，不能进行退货处理。");
            CheckErrorClearText(retailBillAction.Form.Grid.SaveData().Count > 0, "当前单据没有完成，不能进行退货处理。");
            // The order matters: the vchtype page parameter must be set before Refresh, and the
            // grid config saved before it, so that LoadBillData creates an empty return bill (code
            // 0) in the rebuilt form.
            retailBillAction.Form.PageParams["vchtype"] = (int)VchType.RetailBack;
            retailBillAction.Form.Grid.SaveGridConfig();
            retailBillAction.Form.Refresh();
            retailBillAction.Form.Title = "零售退货";
            retailBillAction.LoadBillData(VchType.RetailBack, 0);
            retailBillAction.Form.Title = string.Format("零售退货单【制单人：{0}】", UserInfo.UserName);
            retailBillAction.Form.lblState.Text = "零售退货";
            // Clearing and focusing the input box readies the screen for scanning the first
            // returned item.
            retailBillAction.Form.InputCode.Text = string.Empty;
            retailBillAction.Form.InputCode.Focus(true);
        }


        /// <summary>
        /// 安全锁定
        /// </summary>
        public void SafeLock()
        {
            // The lock dialog gets the same retailBillAction, so it acts on the open bill. It runs
            // modally.
            RetailLockAction safeAction = new RetailLockAction();
            safeAction.retailBillAction = this.retailBillAction;
            safeAction.ExecuteModal();
        }

        /// <summary>
        /// 挂单
        /// </summary>
        public void HangUpBill()
        {
            // IsKeyPress guards against repeat triggers. It is set just before SaveData, so a
            // second press during the save returns at once.
            if (retailBillAction.IsKeyPress)
                return;
            retailBillAction.Form.Grid.SaveGridConfig();
            IList ptypelist = retailBillAction.Form.Grid.SaveData();
            CheckErrorClearText(ptypelist.Count <= 0, "请录入商品信息。");
            // When TraDevVersion is 2, every row's quantity is checked with CheckBillDetaiEqual,
            // using the row's __rowIndex. A failing row reports the message that was filled in by
            // ref.
            if (SysData.TraDevVersion == 2)
            {
                string msg;
                foreach (IHashObject row in ptypelist)
                {
                    msg = "";
                    if (!ClientBillUtils.CheckBillDetaiEqual(retailBillAction.Form.Grid, "qty", (int)retailBillAction.vchType, row.GetValue<int>("__rowIndex", 0), ref msg, 3, 1))
                    {
                        CheckErrorClearText(true, msg);
                    }
                }
            }
            // pressHangFlag marks the save as a hold. SaveData is called with mode 2.
            retailBillAction.pressHangFlag = true;
            retailBillAction.IsKeyPress = true;
            SaveData(2);
        }

        /// <summary>
        /// 各种模式
        /// </summary>
        public void OpenSelectMode(string mode)
        {
            // Only the "BACK" mode needs a permission check before the dialog opens.
            if (mode == "BACK")
            {
                CheckErrorClearText(!LimitUtils.Limit(13, OperatorLimit.Execute, 0), "您没有“退货【查看执行】”权限！");
            }
            // okFlag is captured by both handlers. Ok sets it, and Closed acts only when it was
            // set, so closing the dialog any other way does nothing.
            bool okFlag = false;
            SelectModeAction selAction = new SelectModeAction();
            selAction.PageParams["mode"] = mode;
            selAction.ExecuteModal();
            selAction.Form.Ok += (send, e) => { okFlag = true; };
            selAction.Form.Closed += (send1, e1) =>
            {
                if (!okFlag)
                    return;
                // The dialog's OperName selects the action. Names not listed are ignored.
                switch (selAction.OperName)
                {
                    case "HANG":
                        this.HangUpBill();
                        break;
                    case "GET":
                        this.GetLoadHangBill();
                        break;
                    case "BACK":
                        this.LoadBack();
                        break;
                    case "VCHBACK":
                        this.LoadVchBack();
                        break;
                }
            };
        }

        /// <summary>
        /// 挂单提单
        /// </summary>
        public void DoHangOrGetBill()
        {
            CheckErrorClearText(!LimitUtils.Limit(857, OperatorLimit.Execute, 0), "您没有“挂单提单【查看执行】”权限！");
            // The button's Tag holds "HANG" or "GET", as set by SetHangBtnText. Any other value
            // does nothing.
            string hangOrGetFlag = ((object)retailBillAction.Form.GETKEY.Tag).ToString();
            switch (hangOrGetFlag)
            {
                case "HANG":
                    HangUpBill();
                    break;
                case "GET":
                    GetLoadHangBill();
                    break;
            }
        }

        /// <summary>
        /// 挂单提单（根据单据是否为空设置按钮名称）
        /// </summary>
        public void SetHangBtnText()
        {
            // A grid with rows offers holding the bill; an empty grid offers fetching a held one.
            // Both labels show the configured hot key in brackets.
            if (retailBillAction.Form.Grid.SaveData().Count > 0)
            {
                retailBillAction.Form.GETKEY.Text = string.Format("挂单【{0}】", FormatData.ObjToString(retailBillAction.Form.GetHangHotKey.Value));
                retailBillAction.Form.GETKEY.Tag = "HANG";
            }
            else
            {
                retailBillAction.Form.GETKEY.Text = string.Format("提单【{0}】", FormatData.ObjToString(retailBillAction.Form.GetHangHotKey.Value));
                retailBillAction.Form.GETKEY.Tag = "GET";
            }
        }

        /// <summary>
        /// 提取挂单单据方法
        /// </summary>
        public void GetLoadHangBill()
        {
            // pressHangFlag is cleared, so a later save is not treated as a hold.
            retailBillAction.Form.Grid.SaveGridConfig();
            retailBillAction.pressHangFlag = false;
            // Bringing back a held bill replaces the current one. If a member number or any rows
            // are present, the user must confirm first. Declining clears and refocuses the input
            // box.
            if (retailBillAction.FVipNo != 0 || (retailBillAction.Form.Grid.SaveData()).Count > 0)
            {

                string str = "您已经录入了信息，提取新单将作废当前单据，是否确定？";
                Galbenia.Windows.Common.MessageBoxConfirmClosedHandler confirm = ok =>
                {
                    if (!ok)
                    {
                        retailBillAction.Form.InputCode.Text = string.Empty;
                        retailBillAction.Form.InputCode.Focus(true);
                        return;
                    }
                    LoadHangBill();
                };
                GraspMessageBox.Confirm(str, confirm);
                return;
            }
            LoadHangBill();
        }

        /// <summary>
        /// 提取挂单提取单据方法
        /// </summary>
        private void LoadHangBill()
        {
            // The search mode is 0 in return mode and 1 otherwise. The current warehouse and work
            // number filter the held bills shown.
            int hangMode = retailBillAction.vchType == VchType.RetailBack ? 0 : 1;
            GetHangBillAction action = new GetHangBillAction();
            action.PageParams["mode"] = hangMode;
            action.PageParams["ktypeid"] = retailBillAction.ktypeid;
            action.PageParams["worknum"] = retailBillAction.fWorkNum;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // A code of 0 means no bill was picked, so nothing changes.
                if (action.vchCode == 0)
                    return;
                // The open state is set to Save before the rights checks. The checks use the
                // picked bill's own type, and a suspended bill also needs push_modify.
                retailBillAction.billOpenState = BillOpenState.Save;
                if (!CarpaClient.Common.LimitUtils.Limit(action.vchType, OperatorLimit.Query, 1))
                    return;
                if (retailBillAction.billSaveState == BillSaveState.Suspend && !CarpaClient.Common.LimitUtils.Limit(action.vchType, OperatorLimit.push_modify, 1))
                    return;
                retailBillAction.havePtype = true;
                retailBillAction.fHangBill = true;
                retailBillAction.isHangFlag = true;
                // The picked type and the hold flags go into the page parameters before Refresh.
                // The current bill number from ServerContext is kept as lastNumber, then
                // LoadBillData loads the held bill by its type and code.
                retailBillAction.Form.PageParams["vchtype"] = action.vchType;

                retailBillAction.Form.PageParams["fHangBill"] = true;
                retailBillAction.Form.PageParams["lastNumber"] = retailBillAction.ServerContext["Number"].ToString();
                retailBillAction.Form.Grid.SaveGridConfig();
                retailBillAction.Form.Refresh(); //刷新页面
                retailBillAction.LoadBillData((VchType)action.vchType, action.vchCode);
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
            };
            action.Form.Cancel += (sende2, e2) =>
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
            };
        }

        /// <summary>
        /// 整单折扣
        /// </summary>
        public void DefDisCount()
        {
            // A whole-bill discount needs a discount column and the right being checked.
            CheckErrorClearText(!ClientBillUtils.GridColumnIsExist(retailBillAction.Form.Grid, "discount"), "对不起，无折扣列不能修改。");
            CheckErrorClearText(!LimitUtils.Limit(855, OperatorLimit.Execute, 0), "您没有“修改单品折扣【查看执行】”权限！");
            // The prompt starts from the current discount label read as a decimal. Its precision
            // argument is DitDefInfo.DitDiscount minus 2, and the entered value is passed to
            // CheckDefDiscount.
            GraspMessageBox.Prompt("请输入", "请输入整单折扣(%)", FormatData.ObjToDecimal(retailBillAction.Form.lblDiscount.Text), DitDefInfo.DitDiscount - 2, false, discount => CheckDefDiscount(discount));
        }
    }
}
