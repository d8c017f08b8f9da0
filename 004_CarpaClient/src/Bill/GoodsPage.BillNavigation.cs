/*
 * Adds the bill page's multi-account payment dialog, previous/next/by-number bill navigation,
 * header rebuilding and post-save notification and stock-sync hooks to GoodsPage. Navigation
 * starts in DoForwardBill, DoNextBill or ShowViewCodebill, goes through NextAndForWardBill to ask
 * the server for a neighbouring code, and then NextAndForwardLoadBill loads that bill and rebinds
 * Form, VchModel and PageParams. Form.IsKeyPressed works as a busy flag shared by these methods:
 * the entry points set it, and each early exit or finished load clears it so another click is
 * accepted. lastOrNext is 1 for the previous bill, 0 for the next one and 2 for a lookup by typed
 * bill number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;

using Carpa.Net;
using CarpaClient.Common;
using System.ComponentModel;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient.Custom;
using CarpaServer.Report.Proxy;
using CarpaServer.Other.SelveLio.Proxy;
using CarpaClient.Base;
using CarpaClient.WeiXinPublic;
using CarpaClient.SMS;
using CarpaClient.Report;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 单据基类
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        internal void MultAccount(object sender, EventArgs e)
        {
            // The amount field the dialog works from: GatherTotal for most voucher types, but
            // Money for VchType.采购单, 退货单 and 委托代销.
            GraspNumberEdit atypeBase;
            //全额值
            if (!VchTypeHelper.CheckExists(VchModel.VchType, CarpaServer.Common.Proxy.VchType.采购单, CarpaServer.Common.Proxy.VchType.退货单, CarpaServer.Common.Proxy.VchType.委托代销))
                atypeBase = Form.GatherTotal;
            else
                atypeBase = Form.Money;
            // The clicked control's name picks the mode. "FeeMultPay" edits the freight payment
            // accounts, and any other name edits the bill's main payment accounts. The same
            // openway value is checked again later and passed to SetMultAccout.
            string openway = ((System.Windows.Controls.Control)(sender as Galbenia.Windows.Controls.Control)).Name;//判断调起界面的方式，运费或非运费
            //运费付款金额为负，不能使用多账户 2014-12-6
            if (openway == "FeeMultPay")
            {
                Form.FeePayTotal.Focus(true);
                // A negative amount is refused before the dialog opens. IsKeyPressed is cleared
                // first so the navigation and action buttons are not left locked.
                if (Convert.ToDecimal(Form.FeePayTotal.Value) < 0)
                {
                    Form.IsKeyPressed.Value = false;
                    Galbenia.Windows.Common.UIUtils.CheckError(Convert.ToDecimal(Form.FeePayTotal.Value) < 0, "运费付款金额为负时,不能使用多账户！");
                }
            }
            else
            {
                atypeBase.Focus(true);
                if (Convert.ToDecimal(atypeBase.Value) < 0)
                {
                    Form.IsKeyPressed.Value = false;
                    Galbenia.Windows.Common.UIUtils.CheckError(Convert.ToDecimal(atypeBase.Value) < 0, "收（付）款金额为负数时，不能使用多账户！");
                }
            }
            // The dialog gets everything through PageParams: the stored-value and retail flags,
            // the card number, the voucher type, and then the account, total and isfee values that
            // depend on the mode.
            MultPayAction multPay = new MultPayAction();
            multPay.PageParams["lsSave"] = this.Form.lsSave.Value;//s=1代表该单据的账户不是单账户，多是账户
            multPay.PageParams["retailissave"] = this.Form.retailIsSave.Value;
            multPay.PageParams["CardID"] = this.Form.SaveCardID.Value;//会员储值卡卡号
            multPay.PageParams["vchtype"] = (int)VchModel.VchType;
            //对账模式调整
            multPay.PageParams["lsretail"] = this.Form.LsRetail.Value;
            if (openway == "FeeMultPay")
            {
                multPay.PageParams["atypeid"] = this.Form.FeeAccount.Value;
                multPay.PageParams["total"] = this.Form.FeePayTotal.Value;
                multPay.PageParams["isfee"] = 1;
            }
            else
            {
                multPay.PageParams["atypeid"] = this.Form.Atype.Value;
                multPay.PageParams["total"] = atypeBase.Value;
                multPay.PageParams["isfee"] = 0;
            }
            // A bill opened through BillFind is always editable in the dialog. Otherwise the
            // dialog is read-only if the bill is only being viewed, is a draft, is retail, or if
            // the amount field itself is read-only.
            if (GoodsBillState.BillOpenState == BillOpenState.BillFind)
                multPay.PageParams["readonly"] = false;
            else
            {
                multPay.PageParams["readonly"] =
                    GoodsBillState.BillOpenState == BillOpenState.BillView ||
                    GoodsBillState.BillCurrentState == BillCurrentState.Draft ||
                    VchModel.IsRetail ||
                    atypeBase.IsReadOnly;
            }


            // The dialog edits either the freight account list or the main account list. Both are
            // read from the form as IList, so a value of another type arrives as null.
            multPay.SetDataSource = openway == "FeeMultPay" ? this.Form.FeeMultAccount.Value as IList : this.Form.MultAccount.Value as IList;
            if (openway == "FeeMultPay")
            {
                multPay.VipMultDataSource = null;
            }
            else
            {
                // Member-card accounts apply only in the main-payment mode. Each form entry is
                // passed to the dialog through Clone(), and the form's VipMultAccount is replaced
                // only in the OK handler.
                multPay.VipMultDataSource = new List<IHashObject>();
                IList vipcardList = Form.VipMultAccount.Value as IList;
                if (vipcardList != null)
                {
                    foreach (IHashObject item in vipcardList)
                    {
                        multPay.VipMultDataSource.Add(item.Clone());
                    }
                }
            }
            // When any member-card entry is present, lsSave is forced to 1, overriding the value
            // copied from the form above.
            if (multPay.VipMultDataSource != null && multPay.VipMultDataSource.Count > 0)
            {
                multPay.PageParams["lsSave"] = 1;
            }

            multPay.ExecuteModal();

            // The OK handler writes the dialog's result back to the form. Nothing is written back
            // when the bill is only being viewed.
            multPay.Form.Ok += (serder1, e1) =>
            {
                if (GoodsBillState.BillOpenState == BillOpenState.BillView)
                    return;
                //只有非储值单据并且形式为会员储值账户的时候，保存的时候验证会员余额
                if ((multPay.VipMultDataSource == null || multPay.VipMultDataSource.Count == 0)
                    && !CustomString.Empty(FormatData.ObjToString(this.Form.lblVipCardID.Value))
                    && !(FormatData.ObjToString(this.Form.lblVipCardID.Value) == "0"))
                {
                    var menoy = multPay.Service.GetCurSave(FormatData.ObjToString(this.Form.lblVipCardID.Value));
                    UIUtils.CheckError((menoy - multPay.SaveTotal) < 0, "会员储值余额不足。");
                }

                // The grid's saved rows become the new account list. In fee mode they go to
                // FeeMultAccount. Otherwise they go to MultAccount, and the dialog's member-card
                // entries are copied into a new list for VipMultAccount.
                IList list = multPay.Form.grid.SaveData();
                if (openway == "FeeMultPay")
                {
                    this.Form.FeeMultAccount.Value = list;
                }
                else
                {
                    this.Form.MultAccount.Value = list;
                    IList lst2 = new List<IHashObject>();
                    if (multPay.VipMultDataSource != null)
                    {
                        foreach (IHashObject item in multPay.VipMultDataSource)
                        {
                            lst2.Add(item);
                        }
                    }
                    this.Form.VipMultAccount.Value = (object)lst2;
                }
                // The runner is told about the new list and which mode produced it, so that it can
                // apply the accounts to the bill.
                GoodsBillRunner.SetMultAccout(list, openway);
            };
        }

        /// <summary>
        /// 重建头部显示
        /// </summary>
        public virtual void RebuildDisplayHeader()
        {
            // Works only when the header panel already has items. An empty panel is left as it is,
            // so this method rebuilds a header but never builds the first one.
            if (this.Form.DisplayHeaderPanel.Items.Count > 0)
            {
                this.Form.DisplayHeaderPanel.Items.Clear();
                //比如订货单、出库单第二部分和第三部分分开显示，
                //但是订货单的第二部分内容又类似出库单的第一部分，
                //可以定义它们的第二部分内容都存放在出库单的第一部分模板文件中，
                //这样就可以统一操作了
                if (VchModel.VchType != VchType.批发建议单 && VchModel.VchType != VchType.批发订货单 && VchModel.VchType != VchType.单位订货 && VchModel.VchType != VchType.要货批复)
                {
                    // The four order/request voucher types listed are skipped: their panel is
                    // cleared but no server display list is loaded. Every rebuild still ends with
                    // the read-only and binding pass.
                    IList modelList = Service.GetDisplayCustomList((int)VchModel.VchType);
                    CustomHelper.SetDisplayHeader(modelList, (int)VchModel.VchType, Form, Data);
                }
                SetCustomHeaderReadOnlyAndBindData();
            }
        }

        public virtual void NextAndForWardBill(int lastOrNext)
        {
            // The work is queued on the grid's dispatcher, so it runs after the current UI event
            // has finished.
            this.Form.Grid.Dispatcher.BeginInvoke(() =>
            {
                //批发建议单，批发订货单，如果当前显示的是本地草稿或者是正常单据，并且数据已经被修改过，提醒用户先处理当前单据。
                if (VchTypeHelper.CheckExists(VchModel.VchType
                    , VchType.批发建议单
                    , VchType.批发订货单)
                    && GoodsBillState.BillCurrentState != BillCurrentState.Draft
                    && GoodsBillState.BillChangeTag)
                {
                    // A changed wholesale suggestion or order bill that is not a local draft
                    // blocks navigation. The busy flag is cleared before the error is reported.
                    this.Form.IsKeyPressed.Value = false;
                    UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
                }
                IHashObject param = new HashObject();
                param["vchtype"] = (int)VchModel.VchType;
                // The server is sent the current code, the direction and the permission flag. The
                // number entry is left empty here, because a lookup by number goes through
                // NextAndForwardLoadBill's own parameters.
                param["vchcode"] = VchModel.VchCode == 0 ? 99999999 : VchModel.VchCode;//如果是新增，实得得到单据模式编号最大的单据就是最后一张单据
                param["lastornext"] = lastOrNext;
                // right is 1 for order voucher types or when limit 428 is granted at
                // OperatorLimit.完全, and 0 otherwise. NextAndForwardLoadBill computes the same
                // flag.
                if (VchTypeHelper.OrderVchtypes(VchModel.VchType) || LimitUtils.Limit(428, OperatorLimit.完全, 0))
                    param["right"] = 1;/*在上一单和下一单的时候带出权限，0代表非完全权限，1代表完全权限*/
                else
                    param["right"] = 0;
                param["number"] = string.Empty;
                // The returned code is only tested for 0, which means there is no bill in that
                // direction. The load afterwards is given the current VchCode and the direction,
                // not nVchCode.
                BillService.GetNextOrLastVchCode(param, delegate(int nVchCode)
                {
                    if (lastOrNext == 1 && nVchCode == 0)  // 前一单
                    {
                        this.Form.IsKeyPressed.Value = false;
                        UIUtils.CheckAlert(true, "已是第一张单据！");
                        return;
                    }
                    if (lastOrNext == 0 && nVchCode == 0) // 后一单
                    {
                        this.Form.IsKeyPressed.Value = false;
                        UIUtils.CheckAlert(true, "已是最后一张单据！");
                        return;
                    }

                    // Only the add, modify and view states are handled here. Any other open state
                    // falls through the switch and nothing is loaded.
                    switch (GoodsBillState.BillOpenState)
                    {
                        case BillOpenState.BillAdd: //销售单主界面调用新增 ,同时 调单使用
                        // Unsaved grid rows in either grid prompt before leaving. Empty grids load
                        // the neighbour at once.
                        case BillOpenState.BillModify: //采购单调单为本地草稿的时候都使用   
                            //如果未保存提示保存
                            if (Form.Grid.SaveData().Count != 0 || Form.Grid2.SaveData().Count != 0)
                            {
                                string message = "是否保存当前数据？";
                                string[] btns = new string[] { "是(Y)", "否(N)" };
                                const bool isModel = true;
                                MessageBoxAskClosedHandler handler = null;

                                if (handler == null)
                                {
                                    handler = delegate(int ok)
                                    {
                                        // -1 cancels the navigation and frees the busy flag. 1
                                        // loads the neighbour without saving. Any other answer
                                        // saves the bill first.
                                        if (ok == -1)
                                        {
                                            Form.IsKeyPressed.Value = false;
                                            return;
                                        }
                                        if (ok == 1)
                                        {
                                            NextAndForwardLoadBill(lastOrNext, GoodsBillState.BillOpenState, VchModel.VchCode, 0, VchModel.VchType);
                                            return;
                                        }
                                        // 销售单%3新增 点击 上单 读取的是这个单据 
                                        GoodsBill.isNextSaveBill = true;
                                        // The save-then-navigate flag and the direction are stored
                                        // on GoodsBill before the save call starts.
                                        GoodsBill.lastOrNext = lastOrNext;
                                        //采购订单、验货单、采购单、进货退回单、物价调整单保存并生成账款并且保存单据
                                        //物价调整单
                                        if (VchTypeHelper.OrderVchtypes(VchModel.VchType) ||
                                            VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType) || VchModel.VchType == VchType.物价调整单)
                                        {
                                            // Order, physical-stock and price-adjustment bills are
                                            // saved with BillPass. All other types are saved as a
                                            // draft with BillDraft.
                                            GoodsBill.BillPass();
                                            return;
                                        }

                                        GoodsBill.BillDraft();
                                    };
                                }

                                GraspMessageBox.Ask(message, btns, isModel, handler);
                            }
                            else
                            {
                                NextAndForwardLoadBill(lastOrNext, GoodsBillState.BillOpenState, VchModel.VchCode, 0, VchModel.VchType);
                            }
                            break;
                        case BillOpenState.BillView://销售单%3新增 点击 上单 读取的是这个单据 
                            // A viewed bill has no bill data to save. Changes to the custom header
                            // are saved only when the change record holds more than one key, and
                            // the load then goes ahead without waiting for SaveVsf's empty
                            // callback.
                            this.Form.IsKeyPressed.Value = false;
                            //如果有自定义表头数据，释放修改的时候，保存自定义表头的数据
                            IHashObject hashObject = Form.CustomHeaderModifyData.Value as IHashObject;
                            if (hashObject.Keys.Count > 1)
                            {
                                //保存自定义表头数据
                                Service.SaveVsf(hashObject, delegate()
                                {
                                });
                            }
                            NextAndForwardLoadBill(lastOrNext, GoodsBillState.BillOpenState, VchModel.VchCode, 0, VchModel.VchType);
                            break;
                    }
                });  //返回最近单据的vchcode
            });
        }

        //在点击上一单和下一单的时候的加载数据
        public override void NextAndForwardLoadBill(int lastOrNext, BillOpenState billOpenState, int vchCode, int newVchCode, VchType vchType)
        {
            // A local copy of the open state is made, because the state the new bill opens in is
            // decided below and is not simply the caller's state.
            BillOpenState _billOpenState = billOpenState;
            IHashObject param = new HashObject();
            param["vchcode"] = vchCode;
            param["vchtype"] = (int)vchType;
            param["ReadOnly"] = true;
            // 加工收回单 needs cmode "F" both in the request and on Action, so that later Action calls
            // use the same mode.
            if (VchModel.VchType == VchType.加工收回单)
            {
                param["cmode"] = "F";
                Action.cmode = "F";//重载基类的关键字
            }

            // The warehouse case is a zero current code with a positive new code. Physical-stock
            // types then open read-only, other types open for modification, and the isnextlast
            // flag is sent. Calls from this file pass 0 for newVchCode, so they always open the
            // loaded bill in view mode.
            if (vchCode == 0 && newVchCode > 0)//仓库单据
            {
                if (VchTypeHelper.PhysicalStocksVchtypes(vchType))
                    _billOpenState = BillOpenState.BillView;//形象单据，让其不能进入编辑状态
                else
                    _billOpenState = BillOpenState.BillModify;
                param["isnextlast"] = true;
            }
            else
            {
                _billOpenState = BillOpenState.BillView;
            }

            param["billopenstate"] = _billOpenState;
            param["newvchcode"] = newVchCode;

            IHashObject reItems = new HashObject();
            // reItems names the detail, account and discount lists that match the open state and
            // the voucher type. 采购订单 uses the 往来账户 account block instead of 账户.
            reItems["details"] = ClientBillUtils.GetDlyName(_billOpenState, VchModel.VchType, BillBlock.单据明细);
            //重载指定账户的FixedList
            if (VchModel.VchType == CarpaServer.Common.Proxy.VchType.采购订单)
            {
                reItems["account"] = ClientBillUtils.GetDlyName(_billOpenState, VchModel.VchType, BillBlock.往来账户);
            }
            else
            {
                reItems["account"] = ClientBillUtils.GetDlyName(_billOpenState, VchModel.VchType, BillBlock.账户);
            }
            reItems["preferential"] = ClientBillUtils.GetDlyName(_billOpenState, VchModel.VchType, BillBlock.优惠);
            reItems["lastOrNext"] = lastOrNext;
            if (lastOrNext == 2)
            {
                // For a lookup by number (lastOrNext 2), the number stored by ShowViewCodebill is
                // sent along with the request.
                param["number"] = VchModel.BillNumber;   //带入调单时输入的单据编号
            }
            if (VchTypeHelper.OrderVchtypes(VchModel.VchType) || LimitUtils.Limit(428, OperatorLimit.完全, 0))
                reItems["right"] = 1;/*在上一单和下一单的时候带出权限，0代表非完全权限，1代表完全权限*/
            else
                reItems["right"] = 0;
            // The busy flag is set again here because this method can also be called directly, not
            // only from the button handlers.
            Form.IsKeyPressed.Value = true;
            BillService.LoadBill(param, reItems, delegate(IHashObject newDataSource)
            {
                // An empty or null result while moving next or previous is reported as the last or
                // first bill. The flag is cleared before the message.
                if (lastOrNext == 0) //后一单
                {
                    if (newDataSource == null || newDataSource.Count == 0)
                    {
                        Form.IsKeyPressed.Value = false;
                        UIUtils.CheckError(newDataSource == null || newDataSource.Count == 0, "已是最后一张单据！");
                    }
                }

                if (lastOrNext == 1) //前一单
                {
                    if (newDataSource == null || newDataSource.Count == 0)
                    {
                        Form.IsKeyPressed.Value = false;
                        UIUtils.CheckError(newDataSource == null || newDataSource.Count == 0, "已是第一张单据！");
                    }
                }

                if (lastOrNext == 2) //输入调单  
                {
                    // For a lookup by number, a result without a vchcode means the number was not
                    // found, had the wrong type or is not permitted.
                    if (newDataSource.GetValue<int>("vchcode", 0) == 0)
                    {
                        Form.IsKeyPressed.Value = false;
                        UIUtils.CheckError(newDataSource.GetValue<int>("vchcode", 0) == 0, "本单据编号不存在或不是本单据类型或没有权限！");
                    }
                }

                // PageParams is refreshed from the loaded bill so that later page logic sees the
                // new code, type, form and balance mode. billbalancemode defaults to -1 when it is
                // missing.
                PageParams["vchcode"] = newDataSource.GetValue<int>("vchcode", 0);
                PageParams["vchtype"] = newDataSource.GetValue<int>("vchtype", 0);
                PageParams["billtype"] = newDataSource.GetValue<int>("billtype", 0);
                PageParams["billopenstate"] = _billOpenState;
                PageParams["billbalancemode"] = newDataSource.GetValue<int>("billbalancemode", -1);//调整对账模式
                PageParams["isView"] = true;
                GoodsBill.BillType = (BillType)newDataSource.GetValue<int>("billtype", 0);
                GoodsBill.FormData = newDataSource;
                // The form is refreshed before BindData and laid out afterwards. The custom header
                // is bound only after layout, so its controls exist when they are filled.
                Form.Refresh();
                VchModel.BindData(newDataSource);
                Form.UpdateLayout();

                //设置特例化表头的只读状态和绑定数据(来单，查看，上下单)
                SetCustomHeaderReadOnlyAndBindData();

                Form.IsKeyPressed.Value = false;
                // The bill-type and switch combo boxes take their indexes straight from the
                // billtype and lsfull values, with 0 as the default.
                Form.BillType.SelectedIndex = newDataSource.GetValue<int>("billtype", 0); //销售单%3新增 点击 上单 读取的是这个单据 
                Form.SwitchType.SelectedIndex = newDataSource.GetValue<int>("lsfull", 0);
                // Once the bill has detail rows, the bill-type selector is locked.
                if (VchModel.BillDetials.Count > 0)
                {
                    Form.BillType.IsEnabled = false;  //如果单据有第二部分，无法修改单据形式  
                }
                if (lastOrNext == 1 || lastOrNext == 0)
                {
                    // The end-of-list alert is shown here only in the warehouse case, where
                    // vchCode is 0 and newVchCode is positive, and its text depends on the
                    // direction.
                    UIUtils.CheckAlert(vchCode == 0 && newVchCode > 0, lastOrNext == 0 ? "已是最后一张单据！" : "已是第一张单据！"); //点击后一单获取加载新单据信息 仓库单据时窗体已实例化不存在数据源无法直接加载
                }

            });
        }

        /// <summary>
        /// 前单
        /// </summary>
        internal void DoForwardBill(object sender, EventArgs e)
        {
            // A second click while a navigation is still running is ignored. The flag stays set
            // until the load finishes or an early exit clears it.
            if ((bool)this.Form.IsKeyPressed.Value) return; //未处理完成时退出
            this.Form.IsKeyPressed.Value = true;
            NextAndForWardBill(1);
        }
        /// <summary>
        /// 后单
        /// </summary>
        internal void DoNextBill(object sender, EventArgs e)
        {
            if ((bool)this.Form.IsKeyPressed.Value) return;
            this.Form.IsKeyPressed.Value = true;
            NextAndForWardBill(0);
        }
        //调单 
        internal virtual void DoViewCodeBill(object sender, EventArgs e)
        {
            // Uses the same modified-bill guard as NextAndForWardBill before asking for a number.
            // The prompt is filled in with the current bill number, and ShowViewCodebill receives
            // the typed text.
            this.Form.Grid.Dispatcher.BeginInvoke(() =>
            {
                //批发建议单，批发订货单，如果当前显示的是本地草稿或者是正常单据，并且数据已经被修改过，提醒用户先处理当前单据。
                if (VchTypeHelper.CheckExists(VchModel.VchType
                    , VchType.批发建议单
                    , VchType.批发订货单)
                    && GoodsBillState.BillCurrentState != BillCurrentState.Draft
                    && GoodsBillState.BillChangeTag)
                {
                    this.Form.IsKeyPressed.Value = false;
                    UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
                }

                GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", this.Form.BillNumber.Text, ShowViewCodebill, false, CharsKind.All);
            });
        }

        /// <summary>
        /// 显示调单
        /// </summary>
        /// <param name="vchcode"></param>
        protected virtual void ShowViewCodebill(string vchcode)
        {
            // Empty input and the literal text "false" are both treated as no input, so nothing is
            // loaded.
            if (CustomString.Empty(vchcode))
            {
                return;
            }
            if (vchcode == "false")
            {
                return;
            }
            // The typed text is stored as the bill number, and NextAndForwardLoadBill later reads
            // it back when lastOrNext is 2.
            this.VchModel.BillNumber = vchcode;
            NextAndForWardBill(2);
        }

        //计算优惠后合计
        internal void DoChangeFreeTotal(object sender, EventArgs e)
        {
            // Recomputes the total after discounts each time the free amount changes.
            this.CalcAfterPrefTotal();
        }

        /// <summary>
        /// Does nothing on this page, so processing-cost totals are never calculated for goods
        /// bills. SaveToProFinDetails, ReLoadProFinDetails and DealGridRowData below are empty in
        /// the same way.
        /// </summary>
        public override void CalcProFinBillTotal()
        {
        }

        //加工成本数据（销售加工单）
        public override void SaveToProFinDetails()
        {
        }

        //加工成本数据（销售加工单）
        public override void ReLoadProFinDetails()
        {
        }

        public override void DealGridRowData(IList gridList, int index)
        {
        }

        /// <summary>
        /// 自动发送短信
        /// </summary>
        /// <param name="sendtype">开单方式,1 草稿，2 通过，3 审核</param>
        public override void AutoSendMessage(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "")
        {
            // The sendtype argument is not forwarded: DDCommon always receives 2, followed by the
            // other arguments unchanged.
            DDCommon.AutoSendMessage(2, vchcode, vchtype, carNo, total, integral, slsSave, consumetotal);
        }

        // 自动发送微信消息
        public override void AutoSendWxMessage(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "")
        {
            // WxPublicMessageCommon receives a fixed 6 in place of sendtype, and then the card
            // number, bill code, type and amounts.
            WxPublicMessageCommon.SendTemplateMessage(6, carNo, vchcode, vchtype, total, integral, slsSave, consumetotal);
        }

        // 自动发送短信
        public override void AutoSendSMS(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "", string slsSave = "", string consumetotal = "")
        {
            // All arguments, including sendtype, are passed on to SMSCommon unchanged.
            SMSCommon.AutoSendSMS(sendtype, vchcode, vchtype, carNo, total, integral, slsSave, consumetotal);
        }

        /// <summary>
        /// 修改库存接口触发
        /// 1、修改发货单(出库单)库存
        /// 2、修改调拨单库存
        /// 3、修改送货单库存
        /// </summary>
        public override void UpdatePtypeQty(Carpa.Collections.IHashObject param)
        {
            try
            {
                // vchcode defaults to an empty string and vchtype to 0. The ERP stock sync further
                // down receives these same values.
                string vchcode = param.GetValue<string>("vchcode", "");
                int vchtype = param.GetValue<int>("vchtype", 0);
                string hhUID = param.GetValue<string>("guid", "");
                // Marking the linked rows as generated happens only when lsretail is 10, the
                // voucher is a 发货单, 调拨单 or 送货单, and a guid was supplied.
                if (param.GetValue<int>("lsretail") == 10)
                {
                    if (vchtype == (int)CarpaServer.Common.Proxy.VchType.发货单 || vchtype == (int)CarpaServer.Common.Proxy.VchType.调拨单 || vchtype == (int)CarpaServer.Common.Proxy.VchType.送货单)
                    {
                        if (!string.IsNullOrEmpty(hhUID))
                        {
                            // Sets sGenerate to 1 on each B_DlyNdx row that HHERPRelation links to
                            // the given HHUID through both OnlyUID and the ERP vchcode. Single
                            // quotes in the guid are doubled before it is inserted into the SQL
                            // text.
                            string sql = string.Format("UPDATE B_DlyNdx SET sGenerate = 1 FROM HHERPRelation h WHERE h.OnlyUID = B_DlyNdx.OnlyUID AND h.ErpVchcode = B_DlyNdx.Vchcode AND h.HHUID = '{0}'", hhUID.Replace("'", "''"));
                            ERPDownSetServiceProxy erpdown = new ERPDownSetServiceProxy();
                            erpdown.ExecSql(sql);

                            // The bill post update runs only when the IsBillPost setting is "1"
                            // and the ERP binding check succeeds.
                            if (ReportCommon.GetErpConfig("IsBillPost") == "1")
                            {
                                OperateBillServiceProxy bill = new OperateBillServiceProxy();
                                UpdateOnelyInfoServiceProxy isbindErp = new UpdateOnelyInfoServiceProxy();
                                if (isbindErp.IsERPBind())
                                {
                                    bill.UpdateBillPost(vchcode, vchtype);
                                }
                            }
                        }
                    }
                }

                // The stock push is separate from the block above and depends only on the
                // PtypeStock setting being "1" and on the ERP binding check.
                if (ReportCommon.GetErpConfig("PtypeStock") == "1")
                {
                    UpdateOnelyInfoServiceProxy isbindErp = new UpdateOnelyInfoServiceProxy();
                    if (isbindErp.IsERPBind())
                    {
                        //修改单据库存
                        isbindErp.FUpdatePtypeQtyToErp(vchcode, vchtype);
                    }
                }
            }
            catch
            {

            }
        }
    }
}
