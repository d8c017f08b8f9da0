/*
 * Runs a dialog that takes money into, or pays money out of, a stored-value VIP card. Initialize
 * reads vchtype and isBack from PageParams, labels the amounts with 收 or 付, may prefill the card
 * number, and hooks the card box's key timing. OnCheckCard looks up the card, checks the password,
 * and may first offer a score-to-money conversion. It then fills the holder data and unlocks
 * Total. Editing the card number clears that data and marks the card as unchecked. OnOkClick
 * checks sign, zero and balance before it calls DoOk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Carpa;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Selector;
using CarpaServer.vch.Retail.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Vip;
using Carpa.Collections;

namespace CarpaClient.vch.Retail
{
    public class StoreMoneyCard_InputMoneyAction : PageAction<StoreMoneyCard_InputMoneyForm, StoreMoneyCard_InputMoneyServiceProxy>
    {
        public StoreMoneyCard_InputMoneyAction(StoreMoneyCard_InputMoneyForm form)
            : base(form)
        {
        }		

        public StoreMoneyCard_InputMoneyAction()
        {
        }

        protected override StoreMoneyCard_InputMoneyForm CreateForm()
        {
            return GamlReader.LoadForm<StoreMoneyCard_InputMoneyForm>("vch/Retail/StoreMoneyCard_InputMoney.gaml");
        }
        private bool isKeyDown = false;
        private string vipStr = "";
        private int vipSelectionStart = 0;

        /// <summary>
        /// True from a card-number edit until a successful check. While it is true, OnOkClick
        /// refuses to continue.
        /// </summary>
        private bool _bChangeCardNo = false;
        /// <summary>
        /// Counts wrong passwords for the life of the dialog. The second one closes the form.
        /// </summary>
        private int _PasswordErr = 0;
        /// <summary>
        /// When true, OnOkClick skips the balance limit for the stored-value types.
        /// </summary>
        private bool _isBack = false;
        private int _vchtype = 0;
        public override void Initialize()
        {
            base.Initialize();


            // vchtype drives the 收/付 wording in the labels and messages, and it selects which
            // types get the balance limit in OnOkClick.
            _vchtype = (int)PageParams.GetValue<int>("vchtype");
            _isBack = (bool)PageParams.GetValue<bool>("isBack");
            this.Form.lbYS.Label = "应" + GetStrByVchType(_vchtype) + "金额：";
            this.Form.Total.Label = "实" + GetStrByVchType(_vchtype) + "金额：";
            // The passed-in card number is shown only when the service says the card may be topped
            // up.
            if (PageParams.ContainsKey("vipcardno") && !string.IsNullOrEmpty(PageParams.GetValue<string>("vipcardno", "")))
            {
                if (Service.VIPCardIsAllowAdd(PageParams.GetValue<string>("vipcardno", "")))
                    Form.VipCardNo.Text = PageParams["vipcardno"].ToString();
            }
            Form.VipCardNo.LostFocus += new EventHandler(VipCardNo_LostFocus);
            Form.VipCardNo.KeyDown += new EventHandler<KeyEventArgs>(VipCardNo_KeyDown);
            // The load button is shown only when IC card reading is enabled, and it fills the card
            // number through AppUtils.GetVipCardCode.
            Form.btnLoad.IsVisible = (bool)AppUtils.IsVipICCard;
        }
        /// <summary>
        /// Holds the time of the last keystroke in the card box. The 0001-01-01 value means no
        /// keystroke is pending.
        /// </summary>
        DateTime dt = Convert.ToDateTime("0001-01-01");
        /// <summary>
        /// Measures the time since the previous keystroke. If ServerContext flag QJQX_HYKZCJPLR is
        /// false and the gap exceeds PosTime milliseconds, the text is cleared. With PosTime 100,
        /// keys typed 250 ms apart wipe the box. A real focus loss (non-null e) resets the timer,
        /// but a call from KeyDown passes null and leaves it set.
        /// </summary>
        private void VipCardNo_LostFocus(object sender, EventArgs e)
        {
            if (dt == Convert.ToDateTime("0001-01-01"))
            {
                return;
            }
            DateTime dtLost;
            double lostTime;
            dtLost = DateTime.Now;
            lostTime = (dtLost - dt).TotalMilliseconds;
            if (!Convert.ToBoolean(ServerContext["QJQX_HYKZCJPLR"]) && lostTime > Convert.ToInt32(ServerContext["PosTime"]))
            {
                var text = sender as TextEdit;
                text.Text = "";
            }
            if (e != null)
                dt = Convert.ToDateTime("0001-01-01");
        }

        /// <summary>
        /// Checks the gap since the last keystroke before recording the new time, so each key is
        /// compared with the one before it.
        /// </summary>
        private void VipCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            VipCardNo_LostFocus(sender, null);
            dt = DateTime.Now;
        }


        /// <summary>
        /// Returns 收 by default and for the stored-value types, and 付 for 账户退款.
        /// </summary>
        private string GetStrByVchType(int vchtype)
        {
            string vchTypeStr = "收";
            switch (vchtype)
            { 
                case (int)VchType.储值卡:
                case (int)VchType.Vip储值卡:
                case (int)VchType.储值卡卡内余额转现:
                    vchTypeStr = "收";;
                    break;
                case (int)VchType.账户退款:
                    vchTypeStr = "付";
                    break;
            }
            return vchTypeStr;
        }

        /// <summary>
        /// Clears the holder data, balance and total and locks Total, so details from the
        /// previously checked card cannot be submitted with a new number.
        /// </summary>
        internal void OnCardNoChanged(object sender, EventArgs e)
        {
            _bChangeCardNo = true;

            var objData = Form.SaveData();
            objData["holdername"] = null;
            objData["holderid"] = null;
            objData["savemoney"] = null;
            objData["total"] = null;
            Form.Total.IsReadOnly = true;
            Form.DataSource = objData;
        }

        internal void OnCheckCard(object sender, EventArgs e)
        {
            var Params = Form.SaveData();

            // These keys are added as null because FillVipInfo only copies keys that already exist
            // in the target, so without them the card's values would never be filled in.
            if (!Params.ContainsKey("holdername"))
            {
                Params["holdername"] = null;
            }
            if (!Params.ContainsKey("holderid"))
            {
                Params["holderid"] = null;
            }
            if (!Params.ContainsKey("savemoney"))
            {
                Params["savemoney"] = null;
            }
            if (!Params.ContainsKey("total"))
            {
                Params["total"] = null;
            }

            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("cardno")), "未录入VIP卡号，请录入后继续！"))
            {
                return;
            }

            string strPassword = Params.GetValue<string>("password");
            ZalbenixCardManageAction.SysPassWord(strPassword, 1);
            var objReturn = Service.GetVipCardInfoEx(Params);
            if (UIUtils.CheckAlert(objReturn.GetValue<int>("returndata") < 0, objReturn.GetValue<string>("returnmessage")))
            {
                return;
            }
            var objVipInfo = objReturn.GetValue<IHashObject>("vipinfo");


            // The password is checked when the card has one stored or the user typed one. The
            // typed value is passed through SysPassWord and compared with the stored value.
            if (!string.IsNullOrEmpty(objVipInfo.GetValue<string>("password")) || !string.IsNullOrEmpty(strPassword))
            {
                if (UIUtils.CheckAlert(ZalbenixCardManageAction.SysPassWord(strPassword, 1) != (objVipInfo.GetValue<string>("password")), "VIP卡密码错误!"))
                {
                    _PasswordErr++;
                    if (_PasswordErr == 2)
                    {
                        Form.Close();
                        return;
                    }
                    Form.VipCardPassword.Focus();
                    return;
                }
            }

            // The service callback may offer to convert score to money. On confirmation,
            // VipScoreToMoneyAction opens for the card, and its Ok handler reloads the card info
            // before filling the form.
            Service.IsAllowScoreToMoney(objVipInfo.GetValue<int>("cardid"), delegate(IHashObject objResult)
            {
                if (objResult != null && objResult.GetValue<bool>("ReturnValue", false))
                {
                    string strResult = objResult.GetValue<string>("ReturnMsg");
                    MessageBoxConfirm.ConfirmOk(strResult, delegate
                    {
                        var form2 = new VipScoreToMoneyAction();
                        form2.PageParams["vctypeid"] = objVipInfo.GetValue<int>("cardid");
                        form2.ExecuteModal();
                        form2.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            objReturn = Service.GetVipCardInfoEx(Params);
                            if (UIUtils.CheckAlert(objReturn.GetValue<int>("returndata") < 0, objReturn.GetValue<string>("returnmessage")))
                            {
                                return;
                            }
                            objVipInfo = objReturn.GetValue<IHashObject>("vipinfo");
                            objVipInfo["password"] = strPassword;
                            FillVipInfo(Params, objVipInfo);
                            Params["total"] = Params.GetValue<decimal>("recivetotal");
                            Form.Total.IsReadOnly = false;
                            Form.DataSource = Params;
                            Form.Total.Focus();
                            _bChangeCardNo = false;
                        };
                    });
                }
                {
                    // The typed password is put back into the card data so FillVipInfo keeps it in
                    // the form. Total then defaults to recivetotal and is unlocked and focused.
                    objVipInfo["password"] = strPassword;
                    FillVipInfo(Params, objVipInfo);
                    Params["total"] = Params.GetValue<decimal>("recivetotal");
                    Form.Total.IsReadOnly = false;
                    Form.DataSource = Params;
                    Form.Total.Focus();
                    _bChangeCardNo = false;
                }
            });
        }

        /// <summary>
        /// 两个HashObject做分别取值，保证冲突时相互不覆盖
        /// </summary>
        private void FillVipInfo(IHashObject objData1, IHashObject objData2)
        {
            // The keys are copied to an array first because assigning into objData1 while its key
            // collection is being enumerated could break the loop. Keys that exist only in
            // objData2 are ignored.
            string[] alist = new  string[objData1.Keys.Count];
            objData1.Keys.CopyTo(alist, 0);
            foreach (string key in alist)
            {
                if (objData2.ContainsKey(key))
                    objData1[key] = objData2[key];
            }
        }

        internal void OnOkClick(object sender, EventArgs e)
        {
            var Params = Form.SaveData();

            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("cardno")), "未录入VIP卡，不能继续操作！"))
            {
                return;
            }


            if (UIUtils.CheckAlert(_bChangeCardNo, "当前VIP卡号未经验证，请点击验证按键进行有效验证！")) return; 
          


            // Both amounts must have the same sign. For example, recivetotal 50 with total -10 is
            // rejected, and so is recivetotal -20 with total 0.
            if (UIUtils.CheckAlert((Params.GetValue<decimal>("recivetotal") >= 0
                       && Params.GetValue<decimal>("total") < 0)
                       || (Params.GetValue<decimal>("recivetotal") < 0
                       && Params.GetValue<decimal>("total") >= 0), "实" + GetStrByVchType(_vchtype) + "金额与应" + GetStrByVchType(_vchtype) + "金额应该同号！")) return;

            if (UIUtils.CheckAlert(Params.GetValue<decimal>("total") == 0, "实" + GetStrByVchType(_vchtype) + "金额不能为0！")) return;



            // For the stored-value types, unless isBack is set, a positive total may not exceed
            // the card balance. For example, total 120 against a savemoney of 100 is rejected.
            if (!_isBack && (_vchtype == (int)VchType.Vip储值卡 || _vchtype == (int)VchType.储值卡 || _vchtype == (int)VchType.储值卡卡内余额转现))
            {
                if (UIUtils.CheckAlert(Params.GetValue<decimal>("total") > 0 && Math.Abs(Params.GetValue<decimal>("total")) > Math.Abs(Params.GetValue<decimal>("savemoney")), "实收金额不能大于此前余额！")) return;
            }

            Form.DoOk();
        }

        internal void btnLoadClick(object sender, EventArgs e)
        {
            Form.VipCardNo.Text = AppUtils.GetVipCardCode();
        }
    }


  
}
