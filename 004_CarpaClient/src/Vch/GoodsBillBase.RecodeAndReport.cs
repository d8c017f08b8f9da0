/*
 * Handles two save responses that need the user's decision, and supplies extra master fields when
 * a bill is printed. Recode and ReArap show a prompt built from the server's message. On
 * confirmation they set a flag in _BillData and resubmit through _BillService.SaveBill with
 * SavedResult as the callback; otherwise they set the flag the other way, and Recode may fetch a
 * new bill number. doGetReportMasterData takes the form's save data and runs bill-type-dependent
 * service queries. It registers each queried value as a report master field and merges the values
 * into that data before handing it to the report.
 */
using System;
using System.Windows.Browser;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using CarpaServer.vch.Proxy;
using CarpaServer;
using CarpaClient.Controls;
using CarpaClient.Selector;

namespace CarpaClient.vch
{
    public partial class GoodsBillBase : IGoodsBill
    {
        #region Recode,ReArap.

        protected virtual void Recode(IHashObject result)
        {
            // The unboxing cast needs a bool in the server context under this key; a null or
            // non-bool value throws here, before any prompt is shown.
            bool _boolBeginInsert = (bool) _BillForm.ServerContext["AllowSaveWhenRecode"];

            string message = result.GetValue<string>("message", "");
            // A savetag of 0 selects the word 保存, and any other value selects 过账. That word is
            // spliced into the prompt, so savetag 2 yields "…是否继续过账？".
            int savetype = result.GetValue<int>("savetag", 0);
            string txt = "过账";
            txt = savetype == 0 ? "保存" : txt;

            if (_boolBeginInsert)
            {
                // Math.Abs makes edit states 4 and -4 behave alike. They get the wording promising
                // an automatic new number, and only they call OnGetVchNumber when the user
                // cancels.
                if (Math.Abs(_BillEditState) == 4)
                    message += "，是否继续" + txt + "？取消将自动取得一个最新的单据编号";
                else
                    message += "，是否继续" + txt + "？您可以点击单据编号输入框旁边的按钮获取一个新的编号";

                // The extended text is written back into result and read out again, so strMessage
                // equals message.
                result["message"] = message;
                string strMessage = result.GetValue<string>("message", "");

                MessageBox.Confirm(
                    strMessage,
                    delegate(bool ifConfirm)
                    {
                        if (ifConfirm)
                        {
                            // Both flags are stored in _BillData before the resubmission payload
                            // is built, and the same SavedResult callback handles the answer.
                            _BillData["checknumber"] = 1;
                            _BillData["pageparams"] = _BillForm.PageParams;

                            IHashObject saveData = SaveCheckBill_ConvertUnit_DoubleToSingle();
                            _BillService.SaveBill(saveData, this.SavedResult);
                        }
                        else
                        {
                            // Cancelling records checknumber 0 and does not resubmit; for edit
                            // states other than ±4 the number is left for the user to change.
                            _BillData["checknumber"] = 0;
                            if (Math.Abs(_BillEditState) == 4)
                                OnGetVchNumber(null, null);
                        }
                    }
                );
            }
            else
            {
                // This branch rereads the same values as above and recomputes txt the same way, so
                // the 保存/过账 choice is identical.
                message = result.GetValue<string>("message", "");
                savetype = result.GetValue<int>("savetag", 0);
                txt = "过账";
                txt = savetype == 0 ? "保存" : txt;

                string tmpStr = message;
                // The user is only informed here: the bill cannot be saved with its current
                // number. For savetag 0 the text ends "…不允许保存！\n…然后请重新保存。".
                message = tmpStr + "，不允许" + txt + "！\n点击确定后系统将自动为您获取一个新的编号，然后请重新" + txt + "。";
                result["message"] = message;

                string strMessage = result.GetValue<string>("message", "");
                MessageBox.Show(
                    strMessage,
                    delegate()
                    {
                        // After the dialog is dismissed, checknumber is reset to 0 and a fresh
                        // number is always requested, whatever the edit state.
                        _BillData["checknumber"] = 0;
                        OnGetVchNumber(null, null);
                    }
                );
            }
        }

        /// <summary>
        /// Asks the user to confirm the server's message; confirming resubmits the bill with
        /// checkArap 0, while cancelling only sets checkArap to 1 and sends nothing.
        /// </summary>
        protected virtual void ReArap(IHashObject result)
        {
            MessageBox.Confirm(
                result.GetValue<string>("message", ""),
                delegate(bool ifConfirm)
                {
                    if (ifConfirm)
                    {
                        _BillData["checkArap"] = 0;
                        _BillData["pageparams"] = _BillForm.PageParams;

                        IHashObject saveData = SaveCheckBill_ConvertUnit_DoubleToSingle();
                        _BillService.SaveBill(saveData, this.SavedResult);
                    }
                    else
                    {
                        _BillData["checkArap"] = 1;
                    }
                }
            );
        }
        #endregion

        #region DoGetMasterData.

        public virtual void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Everything gathered below is copied into this object, which becomes the report data.
            IHashObject _Data = _BillForm.SaveData();

            // lastVchCode is preferred over vchcode when present; either falls back to "0" and is
            // passed to the VIP query.
            string _lastVchCode = "0";
            string bTypeId1,
                bTypeId2;
            bTypeId1 = bTypeId2 = "";
            string vipId = _Data.GetValue<string>("btypeid", "");
            // The default "0" means no VIP card, which skips the VIP query below.
            string vipCardId = _Data.GetValue<string>("vipcardid", "0");

            if (_Data.ContainsKey("lastVchCode"))
                _lastVchCode = _Data.GetValue<string>("lastVchCode", "0");
            else
                _lastVchCode = _Data.GetValue<string>("vchcode", "0");

            // Read without a default, so the null check further down covers bills without this
            // list.
            IList _StoreMoneyCardPayList = _Data.GetValue<IList>("storemoneycardpaylist");

            //ARAP首页信息.
            IHashObject _ArapParam = new HashObject();

            //VIP信息.
            IHashObject _Vip = new HashObject();

            //最终返回的转换好了的值.
            IHashObject _ReturnData = new HashObject();

            //用到的加盟多店主体.
            IHashObject _BillSubject = new HashObject();
            IHashObject _BillSubject2 = new HashObject();

            //客户供应商.
            if (vipId != "")
            {
                // The six organization bill types are handled by the bctypeid section below and
                // skip the counterparty lookup.
                if (_VchType != "221" &&
                    _VchType != "223" &&
                    _VchType != "222" &&
                    _VchType != "232" &&
                    _VchType != "234" &&
                    _VchType != "224"
                   )
                {
                    _ArapParam = _BillService.QueryBtypeInfo(vipId, _VchType);

                    if (_ArapParam != null)
                    {
                        e.AddMasterField("往来单位编号：", "usercode", true);
                        e.AddMasterField("往来单位电话：", "tel", true);
                        e.AddMasterField("往来单位地址：", "address", true);
                        e.AddMasterField("往来单位备注：", "comment", true);
                        e.AddMasterField("信用额度：", "arwarnup", true);
                        e.AddMasterField("联系人1：", "tela", true);
                        e.AddMasterField("联系人2：", "telb", true);
                        e.AddMasterField("联系人3：", "telc", true);

                        _ReturnData["usercode"] = _ArapParam.GetValue<string>("usercode");
                        _ReturnData["tel"] = _ArapParam.GetValue<string>("tel1");
                        _ReturnData["arwarnup"] = _ArapParam.GetValue<string>("arwarnup");
                        _ReturnData["address"] = _ArapParam.GetValue<string>("address");
                        _ReturnData["comment"] = _ArapParam.GetValue<string>("comment");

                        // Each contact field joins a name and a phone number with a single space
                        // into one printed value.
                        _ReturnData["tela"] = _ArapParam.GetValue<string>("person") + " " + _ArapParam.GetValue<string>("tel2");
                        _ReturnData["telb"] = _ArapParam.GetValue<string>("personb") + " " + _ArapParam.GetValue<string>("telb");
                        _ReturnData["telc"] = _ArapParam.GetValue<string>("personc") + " " + _ArapParam.GetValue<string>("telc");

                        // _ReturnData keeps accumulating across sections, so each CopyTo carries
                        // every value gathered so far into _Data.
                        _ReturnData.CopyTo(_Data);
                    }
                }
            }

            //VIP方面信息.
            if (vipCardId != "0")
            {
                // The previous voucher code is sent along, presumably so the server can work out
                // this bill's points; the result feeds both integral fields.
                _Vip = _BillService.QueryVipInfo(vipCardId, _lastVchCode, _VchType);

                if (_Vip != null)
                {
                    e.AddMasterField("本次积分：", "integral", true, true, "vipintegral");
                    e.AddMasterField("累计积分：", "allintegral", true, true, "integral");

                    _ReturnData["integral"] = _Vip.GetValue<string>("integral");
                    _ReturnData["allintegral"] = _Vip.GetValue<string>("allintegral");

                    _ReturnData.CopyTo(_Data);
                }
            }

            // Stored-value card details are printed only for bill types 11 and 12, and only for
            // the first non-null row, because of the break.
            if (_VchType == "11" || _VchType == "12")
            {
                if (_StoreMoneyCardPayList != null && _StoreMoneyCardPayList.Count != 0)
                {
                    foreach (IHashObject _Row in _StoreMoneyCardPayList)
                    {
                        if (_Row != null)
                        {
                            e.AddMasterField("储值卡号：", "moneycardno", true, true, "vipholdername");
                            e.AddMasterField("储值卡持有人：", "moneycardholdername", true, true, "moneycardno");
                            e.AddMasterField("储值卡余额：", "curbalance", true, true, "moneycardholdername");

                            _ReturnData["moneycardno"] = _Row.GetValue<string>("cardno", "");
                            _ReturnData["moneycardholdername"] = _Row.GetValue<string>("holdername", "");
                            // The balance comes from a fresh service query by card id, not from
                            // the row, and defaults the id to "0" when missing.
                            _ReturnData["curbalance"] = _BillService.QueryVipBalanceTotal(_Row.GetValue<string>("cardid", "0"));
                            _ReturnData.CopyTo(_Data);
                            break;
                        }
                    }
                }
            }

            if (_VchType == "24")
            {
                // Both labels must exist on the form; their current display text is printed as is.
                if (_BillForm.FindControl<Label>("DiffQty") != null &&
                    _BillForm.FindControl<Label>("DiffTotal") != null)
                {
                    e.AddMasterField("换货数量差额：", "DiffQty", true, true);
                    e.AddMasterField("换货金额差额：", "DiffTotal", true, true);

                    _ReturnData["DiffQty"] = _BillForm.FindControl<Label>("DiffQty").Text;
                    _ReturnData["DiffTotal"] = _BillForm.FindControl<Label>("DiffTotal").Text;
                    _ReturnData.CopyTo(_Data);
                }
            }

            if (_VchType == "221" || _VchType == "223" || _VchType == "222" || _VchType == "232" || _VchType == "234" || _VchType == "224")
            {
                // Both slots start from bctypeid2, then bctypeid replaces one of them. For 221,
                // 222 and 232 it fills the franchise slot; for 223, 234 and 224 it fills the
                // internal slot. Example: type 223 gives bTypeId1 = bctypeid2 and bTypeId2 =
                // bctypeid.
                bTypeId1 = _Data.GetValue<string>("bctypeid2", "");
                bTypeId2 = _Data.GetValue<string>("bctypeid2", "");

                if (_VchType == "221" || _VchType == "222" || _VchType == "232")
                    bTypeId1 = _Data.GetValue<string>("bctypeid", "");
                else
                    bTypeId2 = _Data.GetValue<string>("bctypeid", "");

                //加盟机构.
                if (bTypeId1 != "")
                {
                    // Each non-empty id triggers its own service query, so a bill with both ids
                    // makes two calls.
                    _BillSubject = _BillService.QueryBCtypeInfo(bTypeId1, _VchType);

                    if (_BillSubject != null)
                    {
                        e.AddMasterField("加盟机构地址：", "bcaddress", true);
                        e.AddMasterField("加盟机构电话：", "bctel", true);

                        _ReturnData["bcaddress"] = _BillSubject.GetValue<string>("address", "");
                        _ReturnData["bctel"] = _BillSubject.GetValue<string>("tel", "");
                        _ReturnData.CopyTo(_Data);
                    }
                }
                if (bTypeId2 != "")
                {
                    _BillSubject2 = _BillService.QueryBCtypeInfo(bTypeId2, _VchType);

                    if (_BillSubject2 != null)
                    {
                        e.AddMasterField("内部机构地址：", "bcaddress2", true);
                        e.AddMasterField("内部机构电话：", "bctel2", true);
                        _ReturnData["bcaddress2"] = _BillSubject2.GetValue<string>("address", "");
                        _ReturnData["bctel2"] = _BillSubject2.GetValue<string>("tel", "");
                        _ReturnData.CopyTo(_Data);
                    }
                }
            }

            // Both objects start as empty HashObjects and become null only if their query ran and
            // returned null. So e.Data stays unset only when both the counterparty and VIP queries
            // ran and both returned null.
            if (_Vip != null || _ArapParam != null)
            {
                //传输数据.
                e.Data = _Data;
            }
        }

        #endregion
    }
}
