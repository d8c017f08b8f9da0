/*
 * Runs a VIP card top-up form. Initialize limits which cards the card selector offers and sends
 * both Enter and selection on it to doVipSelectedPress, which fills the holder name and prior
 * balance. When an amount is present, picking a card or calling doChangeMoney asks VIPMoneyRule
 * for the bonus and rewrites the bonus (yhje), credited (czje) and resulting balance (czhje)
 * fields from je and czqje. doConfirm and doConfirmPrint check the amount and card, submit through
 * VIPDYCZ, and act on the returned code. In mode "1" the form closes after success; in mode "2"
 * the user may keep the form open with cleared fields. All state lives in the form's controls and
 * the dictionary returned by SaveData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Carpa.Net;
using BelnoRel;
using Galbenia.Serialization;

using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;

using CarpaClient.Selector;


using CarpaServer.Vip.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vip
{
    /// <summary>
    /// Page action for the top-up form; Form and Service come from the PageAction base and are used
    /// by every handler below.
    /// </summary>
    public class uVipCardsFillMoneyAction : PageAction<uVipCardsFillMoneyForm, uVipCardsFillMoneyServiceProxy>
    {
        public override void Initialize()
        {
            // Calls the base setup first, then wires the card selector. Both Enter and a pick in
            // the list go to the same handler, so either way of choosing a card refreshes the
            // holder and balance fields.
            base.Initialize();
            //编码、助记码选择后的事件处理
            (this.Form.vipno.Selector as ReportSelector).AfterEnterPress = this.doVipSelectedPress;
            (this.Form.vipno.Selector as ReportSelector).AfterSelected = this.doVipSelectedPress;
            //充值卡号过滤表达式
            //储值卡过滤表达式
            if (AppUtils.IsJmOperator)
            {
                // A card is listed only if its state is none of the three listed states, it was
                // handed out on or before today, and it is valid through today; dates are compared
                // as yyyy-MM-dd text. For this operator kind, the card type must also belong to
                // the current branch and allow adding value. Single quotes in the branch id are
                // doubled so the value stays inside its SQL literal.
                SelectorUtils.SetSelectorSqlForWhere(this.Form.vipno, " and cardstate not in ('停用','挂失','作废') and HandOutDate <='" + DateTime.Today.ToString("yyyy-MM-dd") + "' and ValidDate >= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' and CardTypeID IN (SELECT OrderID FROM  VipCardTypes WHERE BranchID='" + (AppUtils.branchid ?? "").Replace("'", "''") + "'  AND IsAllowAdd=1 ) ");
            }
            else
            {
                // Otherwise the card's type must allow adding value, belong to an organization
                // whose code starts with the first five characters of corpOrgCode, and be bound to
                // a branch returned by FN_GetPowerRangeBCList for the current user. corpOrgCode
                // must be at least five characters long, or Substring throws.
                SelectorUtils.SetSelectorSqlForWhere(this.Form.vipno, " and cardstate not in ('停用','挂失','作废') and HandOutDate <='" + DateTime.Today.ToString("yyyy-MM-dd") + "' and ValidDate >= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' and  EXISTS (SELECT B.OrderID FROM VipCardTypes B INNER JOIN VipCardbound C ON C.CardTypeId = B.OrderID INNER JOIN FN_GetPowerRangeBCList('" + (AppUtils.UserID ?? "").Replace("'", "''") + "','') D  ON D.branchid = C.BranchId WHERE B.BranchID LIKE '" + AppUtils.corpOrgCode.Substring(0, 5).Replace("'", "''") + "%' AND B.IsAllowAdd=1  AND C.CardTypeID = A.CardTypeID )");
            }
            //如果是IC卡方式就显示读卡按钮
            this.Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        /// <summary>
        /// Selector callback with the chosen card's data; a null result leaves the form as it was.
        /// </summary>
        internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            // The loop keeps overwriting, so when several rows come back the last one wins. An
            // empty list leaves the holder blank and the prior balance at 0.
            IList vipRe = objReturn.GetValue<IList>("returndata");

            Double Savemoney = 0;
            string holdername = "";
            foreach (IHashObject infoRe in vipRe)
            {
                Savemoney = infoRe.GetValue<Double>("savemoney");
                holdername = infoRe.GetValue<string>("holdername");
            }
            this.Form.ckrname.Text = holdername;
            // czqje holds the balance before top-up; the total below parses it back with
            // Convert.ToDecimal.
            this.Form.czqje.Text = Savemoney.ToString();
            // The bonus rule is queried only when an amount has been typed; otherwise the three
            // derived fields are cleared.
            if (this.Form.je.Text.Trim() != "")
            {
                var objSend = new HashObject();
                // An unset card or amount is sent as 0 instead of null or an empty string.
                objSend["cardid"] = string.IsNullOrEmpty(this.Form.vipno.Value == null ? "" : this.Form.vipno.Value.ToString()) ? 0 : this.Form.vipno.Value;
                objSend["je"] = string.IsNullOrEmpty(this.Form.je.Value == null ? "" : this.Form.je.Value.ToString()) ? 0 : this.Form.je.Value;
                // The callback runs asynchronously. A null or empty result means no bonus: yhje
                // becomes 0 and czje copies je.
                this.Service.VIPMoneyRule(objSend, info =>
                {
                    if (info == null || info.Count == 0)
                    {
                        this.Form.yhje.Text = "0";
                        this.Form.czje.Text = this.Form.je.Text;
                    }
                    else
                    {
                        // Example: je 100 and givemoney 20 give yhje "20" and czje "120". The
                        // custom format drops trailing zeros, so 120.50 shows as "120.5".
                        this.Form.yhje.Text = NumberUtils.Round(info.GetValue<decimal>("givemoney"), 2).ToString();
                        this.Form.czje.Text = (Convert.ToDecimal(this.Form.je.Text) + info.GetValue<decimal>("givemoney")).ToString("0.############################");
                    }
                    decimal Savedplusinmoney = Convert.ToDecimal(this.Form.czqje.Text);
                    decimal zengsong = Convert.ToDecimal(this.Form.czje.Text);
                    // The new balance is the prior balance plus the credited amount, bonus
                    // included. With czqje 50 and czje 120, czhje becomes 170.
                    decimal totalMoney = Savedplusinmoney + zengsong;
                    this.Form.czhje.Text = totalMoney.ToString();
                });
            }
            else
            {
                this.Form.yhje.Text = "";
                this.Form.czje.Text = "";
                this.Form.czhje.Text = "";
            } 

        }

        internal void doATypeEnterPress(object sender, EnterPressEventArgs e)
        {
        }

        /// <summary>
        /// Same checks and submission as doConfirm. On success it also runs the Action of the
        /// button that raised the event, so sender must be a Button carrying an Action.
        /// </summary>
        internal void doConfirmPrint(object sender, EventArgs e)
        {
            IHashObject fillinfo;
            fillinfo = this.Form.SaveData();
            // Unboxing with (decimal) needs SaveData to store je as a boxed decimal; any other
            // type throws InvalidCastException.
            decimal je = (decimal)fillinfo["je"];
            if (je == 0)
            {
                MessageBox.Show("收款金额不能为0");
            }
            else
            {
                // Without this permission flag, negative amounts are refused before the range
                // checks. With it, a negative amount reduces the card's balance.
                bool VIPCZ_YXFSCZ = (bool)this.Form.VIPCZ_YXFSCZ.Value;
                //有负储值权限
                if (!VIPCZ_YXFSCZ)
                {
                    if (je < 0) { MessageBox.Show("收款金额为负数，您没有权限"); return; }
                }

                // Accepted amounts lie between -10,000,000 and 10,000,000 inclusive, and zero has
                // already been rejected.
                if (je < new decimal(-10000000))
                {
                    MessageBox.Show("收款金额不能小于" + AppUtils.FormatNumberZeroString(new decimal(-10000000), "other", 0));
                }
                else if (je > new decimal(10000000))
                {
                    MessageBox.Show("收款金额不能大于" + AppUtils.FormatNumberZeroString(new decimal(10000000), "other", 0));
                }
                else if (fillinfo["cardid"] == null || fillinfo["cardid"].ToString() == "")
                {
                    MessageBox.Show("请选择VIP卡号");
                }
                else
                {
                    // cdr keeps a reference to this action for the asynchronous callbacks below.
                    var cdr = this;
                    // Mode "1" submits once and ends the dialog on success.
                    if (fillinfo["mode"].ToString() == "1")
                    {
                        // The flag is set on the proxy before the call, and the call runs with it.
                        this.Service.AutoDisableOwningForm = true;
                        // VIPDYCZ reports 0 for success and negative codes for failures. Each
                        // failure shows a message with the card number and closes the form. The -4
                        // test starts an else-if chain with -6 and -7, so at most one branch
                        // matches. Any other code shows nothing and leaves the form open.
                        this.Service.VIPDYCZ(fillinfo, re =>
                        {
                            if (re == 0)
                            {
                                // On success the form is closed first, then the button's action
                                // runs, then DoOk is called.
                                cdr.Form.Close();

                                (sender as Button).Action.Execute();
                                this.Form.DoOk();
                            }
                            if (re == -1) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查系统是否开帐或者在月结存及开帐日期之前。"); cdr.Form.Close(); }
                            if (re == -2) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡余额不足，负储值操作失败。"); cdr.Form.Close(); }
                            if (re == -3) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查该卡是否停用，挂失，过期，废除等。"); cdr.Form.Close(); }
                            if (re == -4) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，机构在充值时，被改变了。"); cdr.Form.Close(); }

                            #region 序列号、授权限制判断

                            else if (re == -6) { MessageBox.Show("试用版到期,不能执行充值操作。"); cdr.Form.Close(); }
                            else if (re == -7) { MessageBox.Show("程序版本错误,不能执行充值操作。"); cdr.Form.Close(); }

                            #endregion
                        });
                    }
                    else if (fillinfo["mode"].ToString() == "2")//继续充值
                    {
                        this.Service.AutoDisableOwningForm = true;
                        this.Service.VIPDYCZ(fillinfo, re =>
                        {
                            if (re == 0)
                            {
                                (sender as Button).Action.Execute();
                                MessageBox.Confirm("充值成功,继续充值？", (value) =>
                                {
                                    // Yes clears the card, holder, amount, remark and the two
                                    // lookup pairs, then rebinds the same dictionary so the form
                                    // is ready for the next card. No closes the form.
                                    if (value)
                                    {
                                        fillinfo["cardid"] = "";
                                        fillinfo["cardno"] = "";
                                        fillinfo["ckr"] = "";
                                        fillinfo["je"] = "";
                                        fillinfo["bz"] = "";
                                        fillinfo["atypeid"] = "";
                                        fillinfo["afullname"] = "";
                                        fillinfo["BCtypeid"] = "";
                                        fillinfo["cfullname"] = "";
                                        cdr.Form.DataSource = fillinfo;
                                    }
                                    else
                                    {
                                        cdr.Form.Close();
                                    }
                                });
                            }
                            if (re == -1) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查系统是否开帐或者在月结存及开帐日期之前。"); cdr.Form.Close(); }
                            if (re == -2) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡余额不足，负储值操作失败。"); cdr.Form.Close(); }
                            if (re == -3) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查该卡是否停用，挂失，过期，废除等。"); cdr.Form.Close(); }
                            if (re == -4) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，机构在充值时，被改变了。"); cdr.Form.Close(); }

                            #region 序列号、授权限制判断

                            else if (re == -6) { MessageBox.Show("试用版到期,不能执行充值操作。"); cdr.Form.Close(); }
                            else if (re == -7) { MessageBox.Show("程序版本错误,不能执行充值操作。"); cdr.Form.Close(); }

                            #endregion

                        });
                    }
                }
            }
        }

        /// <summary>
        /// Validates the saved form data exactly like doConfirmPrint and submits through VIPDYCZ.
        /// It runs no button action, and in mode "1" success calls DoOk without closing the form
        /// first.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject fillinfo;
            fillinfo = this.Form.SaveData();
            decimal je = (decimal)fillinfo["je"];
            if (je == 0)
            {
                MessageBox.Show("收款金额不能为0");
            }
            else
            {
                bool VIPCZ_YXFSCZ = (bool)this.Form.VIPCZ_YXFSCZ.Value;
                //有负储值权限
                if (!VIPCZ_YXFSCZ)
                {
                    if (je < 0) { MessageBox.Show("收款金额为负数，您没有权限"); return; }
                }

                if (je < new decimal(-10000000))
                {
                    MessageBox.Show("收款金额不能小于" + AppUtils.FormatNumberZeroString(new decimal(-10000000), "other", 0));
                }
                else if (je > new decimal(10000000))
                {
                    MessageBox.Show("收款金额不能大于" + AppUtils.FormatNumberZeroString(new decimal(10000000), "other", 0));
                }
                else if (fillinfo["cardid"] == null || fillinfo["cardid"].ToString() == "")
                {
                    MessageBox.Show("请选择VIP卡号");
                }
                else
                {
                    var cdr = this;
                    if (fillinfo["mode"].ToString() == "1")
                    {
                        this.Service.AutoDisableOwningForm = true;
                        this.Service.VIPDYCZ(fillinfo, re =>
                        {
                            if (re == 0)
                            {
                                // Success in mode "1" only calls DoOk; failures close the form
                                // below.
                                cdr.Form.DoOk();
                            }
                            if (re == -1) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查系统是否开帐或者在月结存及开帐日期之前。"); cdr.Form.Close(); }
                            if (re == -2) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡余额不足，负储值操作失败。"); cdr.Form.Close(); }
                            if (re == -3) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查该卡是否停用，挂失，过期，废除等。"); cdr.Form.Close(); }
                            if (re == -4) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，机构在充值时，被改变了。"); cdr.Form.Close(); }
                            #region 序列号、授权限制判断

                            else if (re == -6) { MessageBox.Show("试用版到期,不能执行充值操作。"); cdr.Form.Close(); }
                            else if (re == -7) { MessageBox.Show("程序版本错误,不能执行充值操作。"); cdr.Form.Close(); }

                            #endregion
                        });
                    }
                    else if (fillinfo["mode"].ToString() == "2")//继续充值
                    {
                        this.Service.AutoDisableOwningForm = true;
                        this.Service.VIPDYCZ(fillinfo, re =>
                        {
                            if (re == 0)
                            {
                                // On success the user chooses between topping up another card and
                                // closing.
                                MessageBox.Confirm("充值成功,继续充值？", (value) =>
                                {
                                    if (value)
                                    {
                                        fillinfo["cardid"] = "";
                                        fillinfo["cardno"] = "";
                                        fillinfo["ckr"] = "";
                                        fillinfo["je"] = "";
                                        fillinfo["bz"] = "";
                                        fillinfo["atypeid"] = "";
                                        fillinfo["afullname"] = "";
                                        // Unlike doConfirmPrint, the BCtypeid and cfullname pair
                                        // is kept for this operator kind and cleared only for the
                                        // others.
                                        if (!AppUtils.IsJmOperator)
                                        {
                                            fillinfo["BCtypeid"] = "";
                                            fillinfo["cfullname"] = "";
                                        }
                                        cdr.Form.DataSource = fillinfo;
                                    }
                                    else
                                    {
                                        cdr.Form.Close();
                                    }
                                });
                            }
                            if (re == -1) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查系统是否开帐或者在月结存及开帐日期之前。"); cdr.Form.Close(); }
                            if (re == -2) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡余额不足，负储值操作失败。"); cdr.Form.Close(); }
                            if (re == -3) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，请检查该卡是否停用，挂失，过期，废除等。"); cdr.Form.Close(); }
                            if (re == -4) { MessageBox.Show(fillinfo["vipno"].ToString() + "号卡充值失败，机构在充值时，被改变了。"); cdr.Form.Close(); }
                            #region 序列号、授权限制判断

                            else if (re == -6) { MessageBox.Show("试用版到期,不能执行充值操作。"); cdr.Form.Close(); }
                            else if (re == -7) { MessageBox.Show("程序版本错误,不能执行充值操作。"); cdr.Form.Close(); }

                            #endregion

                        });
                    }

                }
            }
        }

        /// <summary>
        /// Recomputes the bonus and balances from the current amount using the same rule call and
        /// arithmetic as the card-selection handler.
        /// </summary>
        internal void doChangeMoney(object sender, EventArgs e)
        {
            // With no card chosen, the typed amount is cleared and the condition is passed to
            // UIUtils.CheckError with a prompt to pick a card first.
            if (this.Form.vipno.Value == null || string.IsNullOrEmpty(this.Form.vipno.Value.ToString()))
            {
                this.Form.je.Text = "";
                UIUtils.CheckError(this.Form.vipno.Value == null || string.IsNullOrEmpty(this.Form.vipno.Value.ToString()), "请先选择VIP卡号");
            }
            var objSend = new HashObject();
            objSend["cardid"] = string.IsNullOrEmpty(this.Form.vipno.Value == null ? "" : this.Form.vipno.Value.ToString()) ? 0 : this.Form.vipno.Value;
            objSend["je"] = string.IsNullOrEmpty(this.Form.je.Value == null ? "" : this.Form.je.Value.ToString()) ? 0 : this.Form.je.Value;
            // A blank amount clears the derived fields instead of calling the service.
            if (this.Form.je.Text.Trim() != "")
            {
                this.Service.VIPMoneyRule(objSend, info =>
                {
                    if (info == null || info.Count == 0)
                    {
                        this.Form.yhje.Text = "0";
                        this.Form.czje.Text = this.Form.je.Text;
                    }
                    else
                    {
                        this.Form.yhje.Text = NumberUtils.Round(info.GetValue<decimal>("givemoney"), 2).ToString();
                        this.Form.czje.Text = (Convert.ToDecimal(this.Form.je.Text) + info.GetValue<decimal>("givemoney")).ToString("0.############################");
                    }
                    // czqje must already hold a number, normally set by a card selection;
                    // Convert.ToDecimal throws on text that is not numeric.
                    decimal Savedplusinmoney = Convert.ToDecimal(this.Form.czqje.Text);
                    decimal zengsong = Convert.ToDecimal(this.Form.czje.Text);
                    decimal totalMoney = Savedplusinmoney + zengsong;
                    this.Form.czhje.Text = totalMoney.ToString();
                });
            }
            else
            {
                this.Form.yhje.Text = "";
                this.Form.czje.Text = "";
                this.Form.czhje.Text = "";
            } 
        }

        /// <summary>
        /// Fills the card field from a physical card read.
        /// </summary>
        internal void btnLoadClick(object sender, EventArgs e)
        {
            // An empty code from GetVipCardCode ends the handler without a message.
            string cardno = AppUtils.GetVipCardCode();
            if (string.IsNullOrEmpty(cardno))
                return;
            // VipCardId returns the card's id synchronously; an empty id means the number is
            // unknown, and an error is shown.
            string cardid = this.Service.VipCardId(cardno);
            if (string.IsNullOrEmpty(cardid))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            else
            {
                // The id and the card number are written both to the control and to the
                // DataController's data and display fields, so SaveData carries the id while the
                // number stays on screen. Holder name and balance are not refreshed here.
                this.Form.vipno.Value = cardid;
                this.Form.vipno.Text = cardno;
                this.Form.DataController.SetValue(this.Form.vipno.DataField, cardid);
                this.Form.DataController.SetValue(this.Form.vipno.DisplayField, cardno);
            }

        }

        #region Constructors

        /// <summary>
        /// Wraps an already built form.
        /// </summary>
        public uVipCardsFillMoneyAction(uVipCardsFillMoneyForm form)
            : base(form)
        { }

        public uVipCardsFillMoneyAction()
        { }

        #endregion

        #region Overriders

        protected override uVipCardsFillMoneyForm CreateForm()
        {
            // Builds the form from the GAML resource at the given relative path.
            return GamlReader.LoadForm<uVipCardsFillMoneyForm>("Vip/uVipCardsFillMoney.gaml");
        }
        #endregion

        #region Call Service

        /// <summary>
        /// Applies a VIPMoneyRule result to the form with the same arithmetic as the inline
        /// callbacks: no bonus on empty input, otherwise yhje is givemoney rounded to two places
        /// and czje is je plus givemoney. czhje is czqje plus czje.
        /// </summary>
        private void FetchVipYhInfo(IHashObject info)
        {
            if (info == null || info.Count == 0)
            {
                this.Form.yhje.Text = "0";
                this.Form.czje.Text = this.Form.je.Text;
            }
            else
            {
                this.Form.yhje.Text = NumberUtils.Round(info.GetValue<decimal>("givemoney"), 2).ToString();
                this.Form.czje.Text = (Convert.ToDecimal(this.Form.je.Text) + info.GetValue<decimal>("givemoney")).ToString("0.############################");
            }
            decimal Savedplusinmoney = Convert.ToDecimal(this.Form.czqje.Text);
            decimal zengsong = Convert.ToDecimal(this.Form.czje.Text);
            decimal totalMoney = Savedplusinmoney + zengsong;
            this.Form.czhje.Text = totalMoney.ToString();
        }

        /// <summary>
        /// Does the same computation as FetchVipYhInfo and has the same needs: je and czqje must
        /// hold numeric text whenever a bonus or total is computed.
        /// </summary>
        private void setTd(IHashObject info)
        {
            decimal Savedplusinmoney;
            if (info == null || info.Count == 0)
            {
                this.Form.yhje.Text = "0";
                this.Form.czje.Text = this.Form.je.Text;
            }
            else
            {
                this.Form.yhje.Text = NumberUtils.Round(info.GetValue<decimal>("givemoney"), 2).ToString();
                this.Form.czje.Text = (Convert.ToDecimal(this.Form.je.Text) + info.GetValue<decimal>("givemoney")).ToString("0.############################");
            }
            Savedplusinmoney = Convert.ToDecimal(this.Form.czqje.Text);
            decimal zengsong = Convert.ToDecimal(this.Form.czje.Text);
            decimal totalMoney = Savedplusinmoney + zengsong;
            this.Form.czhje.Text = totalMoney.ToString();
        }
        #endregion
    }
}
