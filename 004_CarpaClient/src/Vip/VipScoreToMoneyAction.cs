/*
 * Converts a member card's points into stored-value money. The user picks a card, which loads that
 * card's conversion settings into the form. doChangeScore previews the converted amounts, and
 * doConfirm or doConfirmPrint submits the conversion to the service. All three paths validate
 * through CheckScore first. The service's integer result code picks a message, and a success in
 * the print path also runs the pressed button's own action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vip
{
    public class VipScoreToMoneyAction : PageAction<VipScoreToMoneyForm, VipScoreToMoneyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            (base.Form.vipno.Selector as ReportSelector).AfterEnterPress = doVipSelectedPress;
            (base.Form.vipno.Selector as ReportSelector).AfterSelected = doVipSelectedPress;
            // The selector only lists cards that are not stopped, lost or voided, were handed out
            // on or before today, and are still valid today. Dates are written as yyyy-MM-dd.
            // Operators flagged IsJmOperator are limited to card types of their own branch that
            // allow adding value. Everyone else is limited to types under branch prefix 00001 that
            // allow adding and are bound to a branch in the user's power range.
            if (AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(base.Form.vipno, " and cardstate not in ('停用','挂失','作废') and HandOutDate <='" + DateTime.Today.ToString("yyyy-MM-dd") + "' and ValidDate >= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' and CardTypeID IN (SELECT OrderID FROM  VipCardTypes WHERE BranchID='" + QuoteSql(AppUtils.branchid) + "'  AND IsAllowAdd=1 ) ");
            }
            else
            {
                SelectorUtils.SetSelectorSqlForWhere(base.Form.vipno, " and cardstate not in ('停用','挂失','作废') and HandOutDate <='" + DateTime.Today.ToString("yyyy-MM-dd") + "' and ValidDate >= '" + DateTime.Today.ToString("yyyy-MM-dd") + "' and  EXISTS (SELECT B.OrderID FROM VipCardTypes B INNER JOIN VipCardbound C ON C.CardTypeId = B.OrderID INNER JOIN FN_GetPowerRangeBCList('" + QuoteSql(AppUtils.UserID) + "','') D  ON D.branchid = C.BranchId WHERE B.BranchID LIKE '00001%' AND B.IsAllowAdd=1  AND C.CardTypeID = A.CardTypeID )");
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns "success" or the first failing message. The order of checks is: score of zero,
        /// then base greater than the points held before conversion, then requested points greater
        /// than the points held. Missing fields read as 0.
        /// </summary>
        public string CheckScore(IHashObject data)
        {
            int defaultscore = data.GetValue<int>("defaultscore", 0);
            int scorebase = data.GetValue<int>("base", 0);
            int undointegral = data.GetValue<int>("undointegral", 0);
            int score = data.GetValue<int>("nowscore", 0);

            // A zero conversion unit is reported through UIUtils.CheckError before the other
            // checks, because doChangeScore later divides by this value.
            UIUtils.CheckError(defaultscore == 0, "积分转储值中转换积分为0，无法进行转换");

            if (score == 0)
            {
                return "当前转换积分不能为0";
            }
            else if (scorebase > undointegral)
            {
                return "兑换前积分小于积分转换基数，无法转换";
            }
            else if (score > undointegral)
            {
                return "本次使用积分大于兑换前积分，无法转换";
            }

            return "success";
        }

        /// <summary>
        /// After a card is picked, the last returned row's vctypeid is used to fetch the card. The
        /// result replaces the whole form DataSource, which refreshes every bound field. A null
        /// result does nothing.
        /// </summary>
        internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
            {
                return;
            }
            IList returndata = objReturn.GetValue<IList>("returndata");
            int vctypeid = 0;
            foreach (IHashObject data in returndata)
            {
                vctypeid = data.GetValue<int>("vctypeid", 0);
            }
            Service.GetVipCardByID(vctypeid, (IHashObject data) =>
            {
                Form.DataSource = data;
            });
        }

        internal void doChangeScore(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null)
            {
                MessageBox.Show("参数错误");
                return;
            }
            // The preview is computed only when validation passes. Otherwise the three result
            // boxes are cleared, so stale figures never sit beside invalid input.
            string ret = CheckScore(data);
            if (ret == "success")
            {
                int defaultscore = data.GetValue<int>("defaultscore", 0);
                decimal defaultmoney = data.GetValue<decimal>("defaultmoney", 0);
                int scorebase = data.GetValue<int>("base", 0);
                int score = data.GetValue<int>("nowscore", 0);
                decimal undointegral = data.GetValue<decimal>("undointegral", 0);
                decimal storedmoney = data.GetValue<decimal>("savemoney", 0);

                // Points are rounded down to a whole multiple of the conversion unit. Example:
                // unit 100, money per unit 5, requested 250 becomes 200 and gives 2 × 5 = 10. With
                // 1000 points and 30 stored, the after figures are 800 points and 40 money.
                if (score % defaultscore != 0)
                {
                    score = score / defaultscore * defaultscore;
                }
                // The rounded score is written back into nowScore, so the points shown match the
                // points that will be converted.
                Form.nowScore.Text = score.ToString();
                // Integer division here is exact, because score is already a multiple of
                // defaultscore.
                decimal money = Convert.ToDecimal(score / defaultscore) * defaultmoney;
                Form.nowMoney.Text = money.ToString();
                Form.afterScore.Text = (undointegral - score).ToString();
                Form.afterMoney.Text = (storedmoney + money).ToString();
            }
            else
            {
                Form.nowMoney.Text = "";
                Form.afterScore.Text = "";
                Form.afterMoney.Text = "";
            }
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string ret = CheckScore(data);
            if (ret == "success")
            {
                // The form is disabled while the call is in flight, which blocks a second
                // submission.
                Service.AutoDisableOwningForm = true;
                Service.VIPScoreToMoney(data, delegate(int ret1)
                {
                    // A result of 0 reports the points and money taken from the saved data and
                    // closes with Ok. The negative codes mean: -1 books not opened or a date
                    // before month-end, -2 insufficient balance, -3 card stopped, lost, expired or
                    // voided, -4 card type state or stored value not allowed, -6 trial expired, -7
                    // version error. Each of these closes the form. Any other code shows nothing
                    // and leaves the form open.
                    if (ret1 == 0)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡，已成功将" + data.GetValue<int>("nowscore", 0).ToString() + "积分转" + data.GetValue<decimal>("nowmoney", 0).ToString() + "储值");
                        Form.DoOk();
                    }
                    else if (ret1 == -1)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查系统是否开帐或者在月结存及开帐日期之前。");
                        Form.Close();
                    }
                    else if (ret1 == -2)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡余额不足，负储值操作失败。");
                        Form.Close();
                    }
                    else if (ret1 == -3)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查该卡是否停用，挂失，过期，废除等。");
                        Form.Close();
                    }
                    else if (ret1 == -4)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查该卡所属卡类型的状态、是否允许储值等信息。");
                        Form.Close();
                    }
                    else if (ret1 == -6)
                    {
                        MessageBox.Show("试用版到期,不能执行积分转储值操作。");
                        Form.Close();
                    }
                    else if (ret1 == -7)
                    {
                        MessageBox.Show("程序版本错误,不能执行积分转储值操作。");
                        Form.Close();
                    }
                });
            }
            else
            {
                // On a validation failure the message is shown and focus returns to the points box
                // for correction.
                MessageBox.Show(ret);
                Form.nowScore.Focus();
            }
        }

        /// <summary>
        /// Same submission and result codes as doConfirm, but success shows no message. Instead the
        /// form is closed and the Action attached to the pressed Galbenia Button is executed, then
        /// DoOk is called.
        /// </summary>
        internal void doConfirmPrint(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string ret = CheckScore(data);
            if (ret == "success")
            {
                Service.AutoDisableOwningForm = true;
                Service.VIPScoreToMoney(data, delegate(int ret1)
                {
                    if (ret1 == 0)
                    {
                        Form.Close();
                        (sender as Button).Action.Execute();
                        Form.DoOk();
                    }
                    else if (ret1 == -1)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查系统是否开帐或者在月结存及开帐日期之前。");
                        Form.Close();
                    }
                    else if (ret1 == -2)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡余额不足，负储值操作失败。");
                        Form.Close();
                    }
                    else if (ret1 == -3)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查该卡是否停用，挂失，过期，废除等。");
                        Form.Close();
                    }
                    else if (ret1 == -4)
                    {
                        MessageBox.Show(data["cardno"].ToString() + "号卡积分转储值失败，请检查该卡所属卡类型的状态、是否允许储值等信息。");
                        Form.Close();
                    }
                    else if (ret1 == -6)
                    {
                        MessageBox.Show("试用版到期,不能执行积分转储值操作。");
                        Form.Close();
                    }
                    else if (ret1 == -7)
                    {
                        MessageBox.Show("程序版本错误,不能执行积分转储值操作。");
                        Form.Close();
                    }
                });
            }
            else
            {
                MessageBox.Show(ret);
                Form.nowScore.Focus();
            }
        }
        public VipScoreToMoneyAction(VipScoreToMoneyForm form)
            : base(form)
        {
        }

        public VipScoreToMoneyAction()
        {
        }

        #region PageAction成员

        protected override VipScoreToMoneyForm CreateForm()
        {
            return GamlReader.LoadForm<VipScoreToMoneyForm>("Vip/VipScoreToMoney.gaml");
        }

        #endregion
    }
}
