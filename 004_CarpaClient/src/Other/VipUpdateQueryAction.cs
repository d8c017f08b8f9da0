/*
 * Runs a member-card upgrade from the row selected in a query form's grid. DoUpdate reads the card
 * id from that row and sends it to the service's GetHighLimit call, passing a zero return value
 * through silently. It then fetches upgrade info with GetUpdateInfo and checks expiry, eligibility
 * and card state. It asks the user to confirm, and only on OK calls VipToUpdate with the operator
 * and card id, mapping any non-zero result to an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaClient;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Other
{
    public class VipUpdateQueryAction : PageAction<VipUpdateQueryForm, CarpaServer.Other.Proxy.VipUpdateQueryServiceProxy>
    {
        public VipUpdateQueryAction(VipUpdateQueryForm form)
            : base(form)
        {
        }

        public VipUpdateQueryAction()
        {
        }

        /// <summary>
        /// Builds the form from the Other/VipUpdateQuery.gaml layout when no form was passed to the
        /// constructor.
        /// </summary>
        protected override VipUpdateQueryForm CreateForm()
        {
            return GamlReader.LoadForm<VipUpdateQueryForm>("Other/VipUpdateQuery.gaml");
        }

        #region PURE初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region  ADD 更新


        /// <summary>
        /// 会员卡升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUpdate(object sender, EventArgs e)
        {
            string sCardId = string.Empty;
            string sToName = string.Empty;

            #region 判断最高消费

            sToName = string.Empty;

            //判断页面是否为空
            if (Form.MainGrid.SelectedRowData == null)
            {
                return;
            }
            // A selected row with one field or none is treated as empty, and nothing happens.
            if (Form.MainGrid.SelectedRowData.Count <= 1)
            {
                return;
            }

            // A missing cardid falls back to the empty string, so the next check ends the method.
            sCardId = Form.MainGrid.SelectedRowData.GetValue<string>("cardid", string.Empty).ToString();
            if (string.IsNullOrEmpty(sCardId))
            {
                return;
            }

            sToName = Form.MainGrid.SelectedRowData.GetValue<string>("tovipcardname", string.Empty).ToString();

            Decimal DTotal;
            Decimal DLimitTotal;

            //默认
            DTotal = 0;
            DLimitTotal = 0;

            IHashObject iHash = new HashObject();
            iHash["vipcardid"] = sCardId;
            // All three amounts go to GetHighLimit as zero, so only the card id varies between
            // calls.
            iHash["dtotal"] = DTotal;
            iHash["dlimittotal"] = DLimitTotal;
            iHash["dsumtotal"] = 0; 

            //读取最高限额信息
            IHashObject iHObj = Service.GetHighLimit(iHash);

            int iRes = iHObj.GetValue<int>("returnValue");

            if (iRes != 0)
            {
                string sRcaption = string.Empty;
                // Codes -1, -2 and -3 all map to the same text; any other non-zero code leaves
                // sRcaption empty but still calls CheckError with true.
                switch (iRes)
                {
                    case -1:
                        sRcaption = "该会员卡已经超出其最高消费限额！";
                        break;
                    case -2:
                        sRcaption = "该会员卡已经超出其最高消费限额！";
                        break;
                    case -3:
                        sRcaption = "该会员卡已经超出其最高消费限额！";
                        break;
                }

                UIUtils.CheckError(true, sRcaption);
            }

            #endregion

            #region 升级查询

            bool bFlag;
            int iSave;
            decimal dCurSave;
            int iPrepaymentFlag;
            bFlag = false;
            iSave = 0;
            dCurSave = 0;
            iPrepaymentFlag = 0;

            //读取升级信息
            IList RetList = Service.GetUpdateInfo(Convert.ToInt32(sCardId));

            // Only the first returned row is used; an empty list leaves bFlag false and the method
            // returns.
            if (RetList.Count > 0)
            {
                HashObject itemHO = RetList[0] as HashObject;

                string vaildate = itemHO["validdate"].ToString();

                // The stored validdate string is parsed and compared with the local current time.
                if (Convert.ToDateTime(vaildate) < DateTime.Now)
                {
                    UIUtils.CheckError(true, "该会员卡有效期已过！");
                }

                sToName = itemHO["tovipcardname"].ToString();

                iSave = Convert.ToInt32(itemHO["lssave"].ToString());
                dCurSave = Convert.ToDecimal(itemHO["cursave"].ToString());
                iPrepaymentFlag = Convert.ToInt32(itemHO["toviplssave"].ToString());


                //满足升级条件

                if (iSave != 1 || iPrepaymentFlag == 1 || dCurSave == 0)
                {
                    bFlag = true;
                }
            }

            if (!bFlag)
            {
                return;
            }

            #endregion

            #region 升级操作
            // RetList[0] is read only after bFlag is true, which needs a non-empty RetList.
            int cardstate = Convert.ToInt32(((HashObject)RetList[0])["cardstate"].ToString());

            if (cardstate == 1 || cardstate == 2)
            {
                UIUtils.CheckError(true, "该卡已经停用或者挂失！");
            }

            string aShowMsg = "您的会员卡达到升级条件，可以升级到<" + sToName + ">类型，是否需要进行升级？";

            // Given the eligibility test, this case means the card held stored value but its
            // balance is zero. The user is therefore warned that the target type drops stored
            // value.
            if (iSave == 1 && iPrepaymentFlag != 1)
            {
                aShowMsg = "您的会员卡达到升级条件，即将升级到的<" + sToName + ">类型不支持储值功能，是否需要进行升级？";
            }
            // The callback runs after the user answers and reuses the captured aShowMsg and
            // sCardId. Cancelling does nothing further.
            GraspMessageBox.Confirm(aShowMsg, (bool Onok) =>
                {
                    if (Onok)
                    {
                        HashObject HParas = new HashObject();

                        HParas["OperatorID"] = UserInfo.UserID;
                        HParas["CardID"] = sCardId;

                        //升级事件
                        int iFlag = Service.VipToUpdate(HParas);

                        if (iFlag != 0)
                        {
                            // -6 is reported as an expired card; every other non-zero result is
                            // reported as a changed upgrade rule.
                            if (iFlag == (-6))
                            {
                                aShowMsg = "该会员卡有效期已过！";
                            }else
                            {
                                aShowMsg = "升级卡错误，卡类型升级规则已经改变，请检查数据！";
                            }
                        }

                        // Shown only for non-zero codes; -6 and other non-zero codes replace the
                        // confirmation text with an error.
                        UIUtils.CheckError(iFlag != 0, aShowMsg);
                    }
                });

            #endregion
            return;
        }

        #endregion
    }//class
}//namespace
