/*
 * Lets the user enter or scan a member card, looks it up, asks for a password when one is set, and
 * then closes with the member's data in _VipReturn. Card lookups first call GetVipListInfo; when
 * it returns several cards, a picker opens, and the chosen card number is then sent to GetVipInfo.
 * ReturnVipInfo stores the answer in _Result, so the next OnOk only checks the password. A short
 * time allowed between keystrokes tells scanner input from typing, and typed input is cleared when
 * manual entry is switched off.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Serialization;
using CarpaServer.vch;
using CarpaServer.vch.Proxy;
using C = Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.vch.Retail;
using CarpaClient.Vip;


namespace CarpaClient.vch
{
    public class InputVipAction : PageAction<InputVipForm, InputVipServiceProxy>
    {
        /// <summary>
        /// Sent as "bctypeid" with every card lookup, so each lookup uses the shift setting this
        /// page was opened with.
        /// </summary>
        private String _BCtypeid = "";//保存调用的交班方式：字典BC_TYPE.TYPEID
        /// <summary>
        /// Counts wrong passwords for as long as this action lives; the shown code never resets it.
        /// </summary>
        int _PasswordErr = 0;//密码权限错误计数器
        /// <summary>
        /// The last member record loaded by ReturnVipInfo. A cardid of 0 or a card number that
        /// differs from the text box makes OnOk query again instead of checking the password.
        /// </summary>
        IHashObject _Result = new HashObject();//保存查询到的VIP信息
        /// <summary>
        /// Set just before Form.DoOk: to the loaded member after a correct password, or to an empty
        /// object when the card is cleared.
        /// </summary>
        public IHashObject _VipReturn = new HashObject();

        public InputVipAction(InputVipForm form)
            : base(form)
        { }

        public InputVipAction()
        {
        }

        protected override InputVipForm CreateForm()
        {
            return GamlReader.LoadForm<InputVipForm>("vch/InputVip.gaml");
        }


        public override void Initialize()
        {
            base.Initialize();
            _BCtypeid = this.PageParams.GetValue<String>("bctypeid");//获得交班方式参数
            // The clear-card button is off unless the caller passes isclear as true.
            base.Form.btnClear.IsEnabled = this.PageParams.GetValue<bool>("isclear", false);//是否允许【会员卡清除】按钮
            base.Form.VipCardNo.LostFocus += new EventHandler(VipCardNo_LostFocus);//会员卡失去焦点事件，检查是否为手工输入
            base.Form.VipCardNo.KeyDown += new EventHandler<KeyEventArgs>(VipCardNo_KeyDown);//会员卡按键事件，记录扫描枪扫描时间
            // The load button, which reads a card through AppUtils.GetVipCardCode, is shown only
            // when AppUtils.IsVipICCard is set.
            base.Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        /// <summary>
        /// Time of the last keystroke in the card box. The 0001-01-01 value means no keystroke is
        /// being timed, and the check in VipCardNo_LostFocus is skipped.
        /// </summary>
        DateTime dt = Convert.ToDateTime("0001-01-01");//上一次扫描枪扫描时间

        /// <summary>
        /// 会员卡失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VipCardNo_LostFocus(object sender, EventArgs e)
        {
            if (dt == Convert.ToDateTime("0001-01-01")) return;
            DateTime dt_now = DateTime.Now;
            // This is the gap since the previous keystroke. For example, if PosTime is 50, keys 30
            // ms apart are kept, but a 200 ms pause clears the box when manual entry is not
            // allowed.
            double time = (dt_now - dt).TotalMilliseconds;

            //判断是否允许手工输入
            if (!Convert.ToBoolean(this.ServerContext["QJQX_HYKZCJPLR"]))
            {
                //如果扫描枪扫描时间大于系统规定时间，说明为手工输入
                if (time > Convert.ToInt32(this.ServerContext["PosTime"]))
                {
                    TextEdit txt = sender as TextEdit;
                    txt.Text = "";
                }
            }

            // Only a real focus loss passes a non-null e and resets the timer. KeyDown passes
            // null, so its own timing goes on.
            if (e != null) dt = Convert.ToDateTime("0001-01-01");//再次进入方法后，不需要重复计算扫描枪时间
        }

        /// <summary>
        /// 【卡号】控件的激化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VipCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the gap before the new keystroke is timed, so every pause between two keys is
            // measured, not just the final one.
            VipCardNo_LostFocus(sender, null);//调用卡号文本框失去焦点时间
            dt = DateTime.Now;//记录这次激化事件的时间
        }


        internal void OnOk(object sender, EventArgs e)
        {
            if (UIUtils.CheckAlert(Form.VipCardNo.Value == null || string.IsNullOrEmpty(Form.VipCardNo.Value.ToString()), "请录入VIP卡号！"))
            {
                Form.VipCardNo.Focus(true);
            }
            else if (_Result.GetValue<int>("cardid") == 0 || _Result.GetValue<string>("cardno") != Form.VipCardNo.Value.ToString())
            {
                var Params = new HashObject();

                Form.InputVipPassword.IsVisible = false;
                Form.InputVipPassword.Value = "";

                Params.Add("cardno", Form.VipCardNo.Value.ToString());
                Params.Add("bctypeid", _BCtypeid);

                IList list = Service.GetVipListInfo(Params);
                // Tag "1" means the number was already chosen from the picker in OnQueryVip, so
                // the picker is skipped. In that case a multi-card list falls through to the last
                // branch, which queries the typed number directly.
                if (list.Count > 1 && !Form.VipCardNo.Tag.ToString().Equals("1"))//多卡
                {
                    IHashObject hash = new HashObject();
                    hash["vipcardlist"] = list;

                    var action = new vch.Retail.MoreCard_ListInfoAction();
                    action.PageParams = hash;

                    action.ExecuteModal();

                    // The picker's result is read when it closes. Only a row chosen without
                    // cancelling replaces the card number and starts the GetVipInfo call.
                    action.Form.Closed += (sender1, e1) =>
                    {
                        IHashObject result1 = action.Form.Grid.SelectedRowData;
                        if (!action.PageParams.GetValue<bool>("isCancel") && result1 != null)
                            Params["cardno"] = result1["cardno"];
                        else
                            return;
                        Service.GetVipInfo(Params, result =>
                        {
                            ReturnVipInfo(result);
                        });
                    };
                }
                else if (list.Count == 1)//执行一次查询
                {
                    // With exactly one match, the stored card number is used instead of the typed
                    // text.
                    Params["cardno"] = (list[0] as HashObject)["cardno"];
                    Service.GetVipInfo(Params, result => { ReturnVipInfo(result); });
                }
                else
                    Service.GetVipInfo(Params, result => { ReturnVipInfo(result); });//执行一次查询
            }
            else
            {
                if (!string.IsNullOrEmpty(_Result.GetValue<string>("password")))
                {
                    // The check fails while the password box is hidden. Otherwise, the value
                    // SysPassWord gives for the typed text with argument 1 must match the stored
                    // password.
                    if (UIUtils.CheckAlert(!Form.InputVipPassword.IsVisible || !(ZalbenixCardManageAction.SysPassWord((Form.InputVipPassword.Value.ToString()), 1) == _Result.GetValue<string>("password")), "密码错误！"))
                    {
                        Form.InputVipPassword.Focus(true);
                        _PasswordErr++;
                        // Reaching 2 is checked right after each increment, so the second wrong
                        // entry closes the form without setting _VipReturn.
                        if (_PasswordErr == 2)//密码输入错误两次
                        {
                            Form.Close();
                            return;
                        }
                    }
                    else
                    {
                        _VipReturn = _Result;
                        Form.DoOk();
                    }
                }
                else
                {
                    _VipReturn = _Result;
                    Form.DoOk();
                }
            }
        }

        /// <summary>
        /// 返回会员信息
        /// </summary>
        /// <param name="result"></param>
        public void ReturnVipInfo(IHashObject result)
        {
            // A negative returndata shows returnmessage. Emptying _Result makes cardid read 0, so
            // the next OK queries again.
            if (UIUtils.CheckAlert(result.GetValue<int>("returndata") < 0, result.GetValue<string>("returnmessage")))
            {
                _Result.Clear();
                Form.VipCardNo.Focus(true);
                return;
            }

            _Result = result.GetValue<IHashObject>("vipinfo");

            Form.DataSource = _Result;
            // An IsInputPwd of 1 accepts the member with no password prompt.
            if (_Result.Keys.Contains("IsInputPwd") && _Result.GetValue<int>("IsInputPwd") == 1)
            {
                _VipReturn = _Result;
                Form.DoOk();
            }
            else if (ZalbenixCardManageAction.SysPassWord("", 1) == _Result.GetValue<string>("password") || string.IsNullOrEmpty(_Result.GetValue<string>("password")))
            {
                _VipReturn = _Result;
                Form.DoOk();
            }
            else
            {
                // Showing the box and keeping _Result means the next OK, with the same card
                // number, goes to the password branch.
                Form.InputVipPassword.IsVisible = true;
                Form.InputVipPassword.Focus(true);
            }
        }

        /// <summary>
        /// Looks the card up like OnOk but only opens the member's details page with vipid set to
        /// the card's cardid; _Result is not filled, so a later OK still queries.
        /// </summary>
        internal void OnQueryVip(object sender, EventArgs e)
        {
            if (UIUtils.CheckAlert(Form.VipCardNo.Value == null || string.IsNullOrEmpty(Form.VipCardNo.Value.ToString()), "请录入会员卡号后继续！"))
            {
                Form.VipCardNo.Focus(true);
                return;
            }
            var Params = new HashObject();
            Params.Add("cardno", Form.VipCardNo.Value.ToString());
            Params.Add("bctypeid", _BCtypeid);

            IList list = Service.GetVipListInfo(Params);
            if (list.Count > 1)//多卡
            {
                IHashObject hash = new HashObject();
                hash["vipcardlist"] = list;

                var action = new vch.Retail.MoreCard_ListInfoAction();
                action.PageParams = hash;

                action.ExecuteModal();

                action.Form.Closed += (sender1, e1) =>
                {
                    IHashObject result1 = action.Form.Grid.SelectedRowData;
                    if (!action.PageParams.GetValue<bool>("isCancel") && result1 != null)
                    {
                        Form.VipCardNo.Value = result1["cardno"];
                        Params["cardno"] = result1["cardno"];
                        // Marks the number as already picked, so OnOk does not show the picker
                        // again until VipCardNoOnChange resets the tag to "0".
                        Form.VipCardNo.Tag = "1";
                    }
                    else
                        return;
                    Service.GetVipInfo(Params, result =>
                    {
                        if (UIUtils.CheckAlert(result.GetValue<int>("returndata") < 0, result.GetValue<string>("returnmessage")))
                            return;
                        var vipInfo = result.GetValue<IHashObject>("vipinfo");
                        if (vipInfo == null) return;
                        IHashObject hash1 = new HashObject();
                        hash1["vipid"] = vipInfo.GetValue<int>("cardid");
                        ShowBillBaseInfoAction action1 = new ShowBillBaseInfoAction();
                        action1.PageParams = hash1;
                        action1.ExecuteModal();
                    });
                };
            }
            else if (list.Count == 1)//执行一次查询
            {
                Form.VipCardNo.Value = (list[0] as HashObject)["cardno"];
                Params["cardno"] = (list[0] as HashObject)["cardno"];
                Form.VipCardNo.Tag = "1";
                Service.GetVipInfo(Params, new WebServiceSucceedEventHandler<IHashObject>(result =>
                {
                    if (UIUtils.CheckAlert(result.GetValue<int>("returndata") < 0, result.GetValue<string>("returnmessage")))
                        return;
                    var vipInfo = result.GetValue<IHashObject>("vipinfo");
                    if (vipInfo == null) return;
                    IHashObject hash1 = new HashObject();
                    hash1["vipid"] = vipInfo.GetValue<int>("cardid");
                    ShowBillBaseInfoAction action1 = new ShowBillBaseInfoAction();
                    action1.PageParams = hash1;
                    action1.ExecuteModal();
                }));
            }
            else
                Service.GetVipInfo(Params, new WebServiceSucceedEventHandler<IHashObject>(result =>
                {
                    if (UIUtils.CheckAlert(result.GetValue<int>("returndata") < 0, result.GetValue<string>("returnmessage")))
                        return;
                    var vipInfo = result.GetValue<IHashObject>("vipinfo");
                    if (vipInfo == null) return;
                    IHashObject hash1 = new HashObject();
                    hash1["vipid"] = vipInfo.GetValue<int>("cardid");
                    ShowBillBaseInfoAction action1 = new ShowBillBaseInfoAction();
                    action1.PageParams = hash1;
                    action1.ExecuteModal();
                }));

        }

        internal void OnClear(object sender, EventArgs e)
        {
            // An empty object returned through DoOk means no member is attached.
            _VipReturn = new HashObject();
            Form.DoOk();
        }
        internal void VipCardNoOnChange(object sender, EventArgs e)
        {
            Form.VipCardNo.Tag = "0";
        }

        internal void btnLoadClick(object sender, EventArgs e)
        {
            Form.VipCardNo.Text = AppUtils.GetVipCardCode();
        }
    }
}
