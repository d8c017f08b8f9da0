/*
 * Drives the two buttons of the account-opening form: opening the books and returning them to the
 * opening state. The buttons are enabled from the server context flag "IsInitOver". Opening runs
 * as a chain of steps, each started from the previous one's callback or confirmation. The chain
 * goes from the optional accounting-period confirmation, to the decimal-place check, to the
 * fixed-asset date and draft/balance confirmations, and then to InitOver. Cancelling any
 * confirmation ends the chain without saving. Returning to the opening state is one synchronous
 * SetInitOver(0, 0) call, and its return code picks the message shown.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Finance;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using CarpaClient.Common;
using System.Windows;

namespace CarpaClient.Base
{
    public class InitOverAction : PageAction<InitOverForm, InitOverServiceProxy>
    {
        public InitOverAction(InitOverForm form) : base(form) { }

        public InitOverAction() : base() { }

        int iCheck = 0;
        int iCheckFlag = 1;

        protected override InitOverForm CreateForm()
        {
            return GamlReader.LoadForm<InitOverForm>("Base/InitOver.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            InitPage();
        }

        #region 开账

        /// <summary>
        /// In finance mode, opening continues only from the Ok event of the accounting-period
        /// confirmation form, so SaveinitOver is not reached unless that form is confirmed. Without
        /// finance mode, opening goes straight to SaveinitOver.
        /// </summary>
        internal void DoInitOverClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (SysData.FINANCE)
            {
                FrmAcOverPeriodOkAction action = new FrmAcOverPeriodOkAction();
                action.ExecuteModal();
                action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
                {
                    SaveinitOver();
                };
            }
            else
            {
                SaveinitOver();
            }
        }

        private void SaveinitOver()
        {
            // A negative "result" means the database holds values whose decimal places differ from
            // the configuration. The user must then agree to round them through CutDecimal before
            // the chain goes on. Any other result skips rounding.
            Service.IsPointChange((IHashObject returnObj) =>
            {
                if (returnObj.GetValue<int>("result") < 0)
                {
                    GraspMessageBox.Confirm("数据库中存在小数位数跟配置不一致，将按照配置对数据进行四舍五入处理！",
                        (bool OnOk) =>
                        {
                            if (OnOk)
                            {
                                // The parameters are all strings. Only the "cmode" value differs
                                // from the "0"/"1" settings, and they are passed to CutDecimal as
                                // they stand.
                                IHashObject param = new HashObject();
                                param["cmode"] = "K";
                                param["ditqty"] = "0";
                                param["ditprice"] = "0";
                                param["dittotal"] = "0";
                                param["ditdiscount"] = "0";
                                param["tablename"] = "1";
                                Service.CutDecimal(param, (retObj) =>
                                {
                                    // Result -44 names a table through "tablename" and stops
                                    // opening. Any other non-zero result is reported as a database
                                    // failure. Only 0 continues to CheckFixedInitOver.
                                    if (retObj.GetValue<int>("result") == -44)
                                    {
                                        AppUtilsClient.ShowReturnMessage(retObj.GetValue<int>("tablename"), "不能开账！");
                                        return;
                                    }
                                    if (retObj.GetValue<int>("result") != 0)
                                    {
                                        GraspMessageBox.Show("数据库操作失败！");
                                        return;
                                    }
                                    CheckFixedInitOver();
                                });
                            }
                        }
                    );
                }
                else
                {
                    CheckFixedInitOver();
                }
            });
        }

        #endregion

        #region 反开账

        /// <summary>
        /// The server answers synchronously. For 0 and for every listed refusal code except -1, the
        /// form closes when the message is dismissed. For -1 the form stays open so the user can
        /// retry. A code not listed shows no message at all.
        /// </summary>
        internal void DoUnInitOverClick(object sender, EventArgs e)
        {
            int iReturn = 0;
            AppUtilsClient.CheckActiveThrowMessage();
            iReturn = 0;
            iReturn = SetInitOver(0, 0);
            switch (iReturn)
            {
                case 0:
                    GraspMessageBox.Show("系统恢复到期初状态，可以继续修改期初！", delegate
                    {
                        Form.Close();
                    });
                    break;
                case -1:
                    GraspMessageBox.Show("操作数据库失败，请稍后重试！");
                    break;
                case -3:
                    GraspMessageBox.Show("已经有了过账单据或订单收付了订金，不能回到期初！",
                      delegate
                      {
                          Form.Close();
                      });
                    break;
                case -6:
                    GraspMessageBox.Show("已经有使用了【会员储值】科目结算的零售单或零售退货单，不能回到期初！",
                      delegate
                      {
                          Form.Close();
                      });
                    break;
                case -11:
                    GraspMessageBox.Show("已经使用了多年账年结存，不能回到期初！",
                    delegate
                    {
                        Form.Close();
                    });
                    break;
                case -7:
                    GraspMessageBox.Show("固定资产已有变更数据，不能回到期初！",
                    delegate
                    {
                        Form.Close();
                    });
                    break;
                case -8:
                    GraspMessageBox.Show("固定资产已有工作量数据，不能回到期初！",
                    delegate
                    {
                        Form.Close();
                    });
                    break;
            }

            // Runs whatever the outcome, so the button states are refreshed from the server
            // context. The log entry is also written for refused or unlisted results.
            Initialize();
            BusinessComm.WriteLog("反开账", "执行", "", 0);
        }

        #endregion

        /// <summary>
        /// Only without finance mode, and only when fixed assets have a maximum date, the user must
        /// confirm. Documents dated on or before that date can no longer be entered after opening.
        /// For example, with a date of 2020-03-31, bills dated on or before it would be blocked.
        /// Declining ends the chain.
        /// </summary>
        private void CheckFixedInitOver()
        {
            string fdate = GetFixedMaxDate();
            if (!SysData.FINANCE && !string.IsNullOrEmpty(fdate))
            {
                GraspMessageBox.Confirm("固定资产最大日期为" + fdate + ",开账后将不能开日期小于等于该日期的单据，请确认是否继续开账？",
                    (bool OnOk) =>
                    {
                        if (OnOk)
                        {
                            CheckBalanceInitOver();
                        }
                    }
                );
            }
            else
            {
                CheckBalanceInitOver();
            }
        }

        /// <summary>
        /// 会计启用时提示未过账的单据是否计入当期
        /// </summary>
        private void CheckBalanceInitOver()
        {
            // In finance mode with at least one draft document outside the current period, the
            // user first confirms the period. Then the balance check runs. When CheckBalance
            // reports an imbalance, a second confirmation asks to book the difference to paid-in
            // capital before InitOver.
            if (SysData.FINANCE && GetBakDataCount() > 0)
            {
                GraspMessageBox.Confirm("有草稿单据不在当前会计期间，请检查开账期间是否正确，开账后将不能修改开账期间！",
                    (bool OnOk) =>
                    {
                        if (OnOk)
                        {
                            if (CheckBalance())
                            {
                                GraspMessageBox.Confirm("资产不等于负债加所有者权益，是否将差额计入实收资本并开账？",
                                    (bool OnOk2) =>
                                    {
                                        if (OnOk2)
                                        {
                                            InitOver();
                                        }
                                    });
                            }
                            else
                            {
                                InitOver();
                            }
                        }
                    }
                );
            }
            else if (CheckBalance())
            {
                GraspMessageBox.Confirm("资产不等于负债加所有者权益，是否将差额计入实收资本并开账？",
                    (bool OnOk2) =>
                    {
                        if (OnOk2)
                        {
                            InitOver();
                        }
                    });
            }
            else
            {
                InitOver();
            }
        }

        /// <summary>
        /// True means the server's balance check returned -1. The callers treat this as assets not
        /// equalling liabilities plus owner's equity.
        /// </summary>
        private bool CheckBalance()
        {
            return Service.CheckBalance() == -1;
        }

        private bool CheckBakData()
        {
            return Service.CheckBakData();
        }

        private int GetBakDataCount()
        {
            return Service.GetBakDataCount();
        }

        private string GetFixedMaxDate()
        {
            return Service.GetFixedMaxDate();
        }

        /// <summary>
        /// Packs both arguments under "overtype" and "check" for the server. Opening uses overtype
        /// 1 and returning uses 0. The check flag is 1 on the first opening attempt and 0 on the
        /// retry after the -11 dialog.
        /// </summary>
        private int SetInitOver(int overType, int checkFlag)
        {

            HashObject data = new HashObject();
            data.SetValue("overtype", overType);
            data.SetValue("check", checkFlag);
            return Service.SetInitOver(data);
        }

        private void InitOver()
        {
            // The opening balances are computed on the server before the opening flag is set.
            Service.ComIniBalance();
            int iReturn = SetInitOver(1, 1);
            string sMessage = GetMessage(iReturn);
            switch (iReturn)
            {
                // On success, closing, reinitialising and logging happen only after the message is
                // dismissed.
                case 0:
                    GraspMessageBox.Show(sMessage, delegate
                    {
                        Form.Close();
                        Initialize();
                        BusinessComm.WriteLog("开账", "执行", "", 0);
                    });
                    break;
                // GetMessage has no text for -11. Instead, a modal check form is shown with this
                // page's parameters, and confirming it retries the opening with check flag 0. A
                // second failure shows its mapped text, or an empty message.
                case -11:
                    FrmCheckIniAtypeShowAction checkIniAtypeShowAction = new FrmCheckIniAtypeShowAction();
                    checkIniAtypeShowAction.PageParams = PageParams;
                    checkIniAtypeShowAction.ExecuteModal();
                    checkIniAtypeShowAction.Form.Ok += (object sender, System.ComponentModel.CancelEventArgs e) =>
                    {
                        int iReturn1 = SetInitOver(1, 0);
                        string sMessage1 = GetMessage(iReturn1);
                        if (iReturn1 == 0)
                        {
                            GraspMessageBox.Show(sMessage1, delegate
                            {
                                Form.Close();
                                Initialize();
                                BusinessComm.WriteLog("开账", "执行", "", 0);
                            });
                        }
                        else
                        {
                            GraspMessageBox.Show(sMessage1);
                        }
                    };
                    break;
                // Codes without a mapping in GetMessage, such as -3 or -4, display an empty
                // message.
                default:
                    GraspMessageBox.Show(sMessage);
                    break;
            }
        }

        /// <summary>
        /// 根据返回值获取提示语
        /// </summary>
        /// <param name="iNum">返回值</param>
        /// <returns>提示语</returns>
        private string GetMessage(int iNum)
        {
            string sReturn = string.Empty;
            switch (iNum)
            {
                case 0:
                    sReturn = "系统期初建账已经结束，可以开始过账了！";
                    break;
                case -1:
                    sReturn = "操作数据库失败，请稍后重试！";
                    break;
                case -2:
                    sReturn = "系统已经开账，可以作账了，不能再开账！";
                    break;
                case -5:
                    sReturn = "期初数据中存在负库存或价格异常的非加权平均法商品,请先处理后再开账！";
                    break;
                case -6:
                    sReturn = "期初数据中库存数量和序列号数量不相等,请先处理后再开账！";
                    break;
                case -7:
                    sReturn = "期初数据中明细码数量不相等,请先处理后再开账！";
                    break;
                case -8:
                    sReturn = "期初库存中的大码商品存在数量不为零总件数为零,请先处理后再开账！";
                    break;
                case -9:
                    sReturn = "期初库存中的大码商品存在数量为零总件数不为零,请先处理后再开账！";
                    break;
                case -10:
                    sReturn = "财务期初数据试算不平，不能开账！";
                    break;
                case -12:
                    sReturn = "固定资产卡片数据不完整，请先完善后再开账！";
                    break;
                case -13:
                    sReturn = "已有固定资产期初，开账日期必须在固定资产入账日期之后！";
                    break;
                case -14:
                    sReturn = "商品期初库存口味明细不对，请调整后再开账！";
                    break;
                case -15:
                    sReturn = "商品实物期初库存口味明细不对，请调整后再开账！";
                    break;
                case -106:
                    sReturn = "实物期初数据中库存数量和序列号数量不相等,请先处理后再开账！";
                    break;
                case -107:
                    sReturn = "实物期初数据中明细码数量不相等,请先处理后再开账！";
                    break;
                case -108:
                    sReturn = "实物期初库存中的大码商品存在数量不为零总件数为零,请先处理后再开账！";
                    break;
                case -109:
                    sReturn = "实物期初库存中的大码商品存在数量为零总件数不为零,请先处理后再开账！";
                    break;
                default:
                    sReturn = string.Empty;
                    break;
            }
            return sReturn;
        }

        /// <summary>
        /// "0" enables only opening and "1" enables only the return to the opening state. Any other
        /// value disables both buttons.
        /// </summary>
        private void InitPage()
        {
            string sInitOver = ServerContext["IsInitOver"].ToString();
            Form.InitOver.IsEnabled = (sInitOver == "0" ? true : false);
            Form.UnInitOver.IsEnabled = (sInitOver == "1" ? true : false);
        }

        private void OnInfoClose()
        {
            Form.Close();
        }
    }
}
