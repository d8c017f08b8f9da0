/*
 * Converts a VIP card's loyalty points into stored value (balance) on an edit form. Initialize
 * reads the card record and the card type's conversion rules, validates the card and fills the
 * form. OnChangeDealIntegral previews the converted amount as points are typed. When the form
 * closes after OK, DoClosing runs CheckData, which reloads the card and re-derives the amount,
 * then SaveData, which submits the conversion. The conversion rules loaded at start are shared by
 * the preview and the check, and both use GetCTF.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other.VipCard
{
    public class VipDealIntegralStoreEditAction : PageAction<VipDealIntegralStoreEditForm, VipDealIntegralStoreEditServiceProxy>
    {

        #region 变量

        /// <summary>
        /// Card record from the server context, replaced by a fresh server read in CheckData, so
        /// SaveData takes the account id from the latest copy.
        /// </summary>
        private IHashObject vipInfo = null;
        /// <summary>
        /// Conversion rules for the card type. GetCTF walks them in list order.
        /// </summary>
        private IList cdsCardTypeCTF = null;
        private int cardid = 0;
        private int ctsIntegral_CUR = 0;
        private int ctsTotal_CUR = 0;

        /// <summary>
        /// Set to 1 by DoOK and 0 by DoCancle. DoClosing sets it to -1 while it handles the OK
        /// close, so only a close that follows OK is checked and saved.
        /// </summary>
        private Int32 buttonFlag = 0;

        #endregion


        public VipDealIntegralStoreEditAction() : base ()
        {

        }

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The card id is read here and sent unchanged to the reload and save calls.
            cardid = base.PageParams.GetValue<int>("cardid");
            vipInfo = new HashObject();
            vipInfo = ServerContext["vipinfo"] as IHashObject;
            cdsCardTypeCTF = ServerContext["cdsCardTypeCTF"] as IList;

            Form.limit.Value = OperatorLimit.CardIntegralEdit;
            Form.limittype.Value = OperatorLimit.Report;
            // Supplies the form's current values as the print report's master data.
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
            InitForm();
        }
        void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Declares the three master fields the report may bind to. The data keys below must
            // match these field names.
            e.AddMasterField("处理日期", "dealdate", true);
            e.AddMasterField("兑换储值", "dealstore", true);
            e.AddMasterField("兑换后储值", "storelast", true);
            // Builds a new master object when the report has none. Otherwise it overwrites the
            // same keys in the object the report passed in.
            if (e.Data == null)
            {
                IHashObject masterObj = new HashObject();
                masterObj["dealdate"] = Form.DealDate.Text;
                masterObj["dealstore"] = Form.DealStore.Text;
                masterObj["storelast"] = Form.StoreLast.Text;
                e.Data = masterObj;
            }
            else
            {
                e.Data["dealdate"] = Form.DealDate.Text;
                e.Data["dealstore"] = Form.DealStore.Text;
                e.Data["storelast"] = Form.StoreLast.Text;

            }
        }

        /// <summary>
        /// Each check reports its message when its condition holds. The order matters: the null
        /// check comes before any field of the card record is read.
        /// </summary>
        private bool InitForm()
        {
            UIUtils.CheckError(vipInfo == null, "会员卡不存在！");
            UIUtils.CheckError(vipInfo.GetValue<int>("lssave", 0) != 1, "该会员卡没有储值功能，无法使用该功能。");
            UIUtils.CheckError(vipInfo.GetValue<int>("cardstate", 0) != 0, "会员卡状态不是‘使用’，不能使用。");
            UIUtils.CheckError(cdsCardTypeCTF.Count <= 0, "会员所属卡类型，没有积分转储值设置,不能使用。");

            // Fills the card fields first and then the bill defaults.
            SetFormVipInfo(vipInfo);
            SetFormDataBill(vipInfo);
            //冻结小类时，只有管理员可以修改业务员
            if (SysCon.NotAllowEtype && UserInfo.UserID != "00000")
            {
                Form.Etype.IsReadOnly = true;
            }
            //写操作日志
            BusinessComm.WriteLog(Form.Title, "进入", "", 0);
            return true;
        }

        private void SetFormDataBill(IHashObject vipObj)
        {
            // Defaults are set only in mode "A". In that mode the administrator id "00000" starts
            // with an empty employee, any other user starts as themselves, and the date is the
            // login date.
            if (PageParams.GetValue<string>("FormMode", string.Empty) == "A")
            {
                if (UserInfo.UserID == "00000")
                {
                    FunAppc.SetControlEditTypeId(Form, Form.Etype, string.Empty, string.Empty);
                }
                else
                {
                    FunAppc.SetControlEditTypeId(Form, Form.Etype, UserInfo.UserID, UserInfo.UserName);
                }
                Form.DealDate.Text = Convert.ToDateTime(UserInfo.LoginDate).ToShortDateString();
            }
        }

        private void SetFormVipInfo(IHashObject vipObj)
        {
            Form.CardId.Value = vipObj.GetValue<int>("cardid");
            Form.Cardno.Text = vipObj.GetValue<string>("cardno", string.Empty);
            Form.CardTypeName.Text = vipObj.GetValue<string>("cardtypename", string.Empty);
            Form.HolderName.Text = vipObj.GetValue<string>("holdername", string.Empty);
            Form.HolderID.Text = vipObj.GetValue<string>("holderid", string.Empty);
            Form.HolderTel.Text = vipObj.GetValue<string>("holdertel", string.Empty);
            Form.NowIntegralQty.Text = vipObj.GetValue<string>("nowintegralqty", string.Empty); ;
            // Usable points are current points minus used points. For example, 500 − 200 gives
            // 300. This field is the base for the preview and the limit check.
            Form.CanUsed.Text = (vipObj.GetValue<int>("nowintegralqty", 0) - vipObj.GetValue<int>("usedintegral", 0)).ToString();
            Form.CurSave.Text = FormatData.FormatTotal(Convert.ToDecimal(vipObj.GetValue<string>("cursave", "0"))).ToString();

            RefreshHintAndCTS(vipObj);
            SetImage();
        }

        private void RefreshHintAndCTS(IHashObject vipObj)
        {
            // The hint shows the raw ctsintegral and ctstotal values from the card record. This is
            // the same method CheckData calls to refresh the hint after the rules change.
            Form.Hint.Text = "会员积分每" + vipObj.GetValue<string>("ctsintegral", "0") + "分，可换取储值金额" + vipObj.GetValue<string>("ctstotal", "0") + "元";
            ctsIntegral_CUR = vipObj.GetValue<int>("ctsintegral", 0);
            ctsTotal_CUR = vipObj.GetValue<int>("ctstotal", 0);
        }

        private void SetImage()
        {
            // The photo is looked up by the card id taken from the page parameters.
            Form.ImagePhoto.Url = UpLoadImage.GetImageUrl("T_VIPGlyph", "cardid", PageParams.GetValue<string>("cardid", string.Empty));
        }
        #endregion

        #region 保存
        /// <summary>
        /// Failure is shown in a message box from the service reply, not through msg. The
        /// notifications run only on success, and the log entry is written either way.
        /// </summary>
        private bool SaveData(out String msg)
        {
            msg = String.Empty;
            IHashObject objectParm = Form.SaveData();
            objectParm["vchtype"] = 125;
            objectParm["cardid"] = cardid;
            // The points and amount are sent as typed and displayed. CheckData has already
            // compared the amount with a fresh conversion.
            objectParm["dealintegral"] = FormatData.StringToInt32(Form.DealIntegral.Text, 0);
            objectParm["dealstore"] = FormatData.FormatTotal(Convert.ToDecimal(Form.DealStore.Text));
            objectParm["inputno"] = UserInfo.UserID;
            objectParm["atypeid"] = vipInfo.GetValue<string>("atypeid", "0");
            objectParm["etypeid"] = Form.Etype.Value;
            objectParm["dealdate"] = Convert.ToDateTime(UserInfo.LoginDate).ToShortDateString();
            objectParm["dealwhat"] = "积分转储值";
            objectParm["comment"] = Form.Coment.Text;
            objectParm["msg"] = "";
            objectParm["retvchcode"] = "0";
            objectParm["MacAddress"] = AppUtilsClient.MacAddress;

            //提交数据
            IHashObject iho = Service.DoSave(objectParm);

            bool result = true;
            // Any nonzero "ret" in the reply means the save failed. The reply's "return.msg" is
            // shown, with a generic message if it is absent.
            if (iho.GetValue<int>("ret", 0) != 0)
            {
                result = false;
                CarpaClient.GraspMessageBox.Show(iho.GetValue<String>("return.msg", "操作失败!"), "提示");
            }
            if (result)
            {
                //短信提示
                DDCommon.AutoSendMessage(4, 0, 0, Form.Cardno.Text, Form.DealIntegral.Text, Form.DealStore.Text, "", "");
                // The notification calls run only when the save succeeded.
                SMS.SMSCommon.AutoSendSMS(4, 0, 0, Form.Cardno.Text, Form.DealIntegral.Text, Form.DealStore.Text, "", "");
                WeiXinPublic.WxPublicMessageCommon.SendTemplateMessage(4, Form.Cardno.Text, 0, 0, Form.DealIntegral.Text, Form.DealStore.Text, "", "");
            }
            //写操作日志
            BusinessComm.WriteLog(Form.Title, "保存", "", 0);
            return result;
        }

        /// <summary>
        /// Applies the rules in list order. Each rule takes as many whole multiples of its point
        /// size as remain, adds its amount once per multiple, and passes the rest on to the next
        /// rule. Example: with rules 100→5 and then 30→1, an entry of 250 gives 2×5 with 50 left,
        /// then 1×1 with 20 left, for 11. A leftover smaller than every rule earns nothing. Rules
        /// whose point size is zero or less are skipped, and a negative entry yields 0.
        /// </summary>
        private double GetCTF(int dealIntegral)
        {
            double totalftf = 0;
            int ctsintegral = 0;
            double ctstotal = 0;
            foreach (IHashObject iho in cdsCardTypeCTF)
            {
                ctsintegral = iho.GetValue<int>("ctsintegral", 0);
                ctstotal = iho.GetValue<double>("ctstotal", 0);
                if (ctsintegral > 0)
                {
                    while (dealIntegral >= ctsintegral)
                    {
                        totalftf = totalftf + ctstotal;
                        dealIntegral = dealIntegral - ctsintegral;
                    }
                }
            }
            return totalftf;
        }

        #endregion

        #region 检查操作数据
        /// <summary>
        /// The server validates the chosen employee first. Then the card is reloaded, its point and
        /// balance fields on the form are refreshed, and the entry is checked against the fresh
        /// data. Any failure puts the reason in msg and returns false.
        /// </summary>
        private bool CheckData(out String msg)
        {
            msg = "";
            IHashObject parameters = new HashObject();
            parameters["etype.typeid"] = Form.Etype.Value;
            IHashObject returnValue = Service.CheckData(parameters);
            if (!returnValue.GetValue<bool>("return.check"))
            {
                msg = returnValue.GetValue<string>("return.msg");
                // Only the "etype" code moves focus, to the employee field. Other codes just
                // return the message.
                switch (returnValue.GetValue<string>("return.code"))
                {
                    case "etype":
                        if (Form.Etype.CanFocus)
                            Form.Etype.Focus();
                        break;
                }
                return false;
            }

            //重新从数据库中获取储值信息，为属性进行赋值
            vipInfo = Service.GetVipInfo(cardid);
            if (vipInfo == null)
            {
                msg = "操作失败，该卡可能已经被删除！";
                return false;
            }
            if (vipInfo.GetValue<int>("lsintegral") != 1)
            {
                msg = "不是积分卡，不能操作！";
                return false;
            }
            // The displayed points are refreshed from the reloaded card, so the limit checks below
            // use current values and not the ones loaded at start.
            Form.NowIntegralQty.Text = vipInfo.GetValue<string>("nowintegralqty", string.Empty); ;
            Form.CanUsed.Text = (vipInfo.GetValue<int>("nowintegralqty", 0) - vipInfo.GetValue<int>("usedintegral", 0)).ToString();
            Form.CurSave.Text = FormatData.FormatTotal(Convert.ToDecimal(vipInfo.GetValue<string>("cursave", "0"))).ToString();

            int dealintegral = 0, useintegral = 0;
            decimal curStoreAdd = 0;
            //防止两人同时使用一张卡时
            double dblFT = GetCTF(FormatData.ObjToInt32(Form.DealIntegral.Value, 0));
            // The stored value shown on the form must equal a fresh conversion of the entered
            // points by the loaded rules. On mismatch the hint is refreshed from the reloaded card
            // and the entry is reset to 0, so the user must re-enter it. The fresh conversion is
            // formatted the same way as the displayed amount before comparing.
            if (FormatData.FormatTotal(Convert.ToDecimal(dblFT)) != FormatData.StringToTotal(Form.DealStore.Text.Trim(), 0))
            {
                msg = "积分兑换储值规则改变，重新操作！";
                RefreshHintAndCTS(vipInfo);
                Form.DealIntegral.Text = "0";
                Form.DealIntegral.Focus();
                return false;
            }

            // Example: usable 300 and entry 250 give 50 left and pass. An entry of 350 gives −50
            // and is rejected below.
            dealintegral = FormatData.StringToInt32(Form.DealIntegral.Text, 0);
            useintegral = FormatData.StringToInt32(Form.CanUsed.Text, 0) - dealintegral;
            // The balance after the change, used only when points are being taken back (a negative
            // entry).
            curStoreAdd = FormatData.StringToTotal(Form.CurSave.Text, 0) + FormatData.StringToTotal(Form.DealStore.Text, 0);

            //判断合法性
            if (Form.DealStore.Text == string.Empty || FormatData.StringToTotal(Form.DealStore.Text, 0) == 0)
            {
                msg = "兑换储值不能为零。";
                return false;
            }
            if (cdsCardTypeCTF.Count <= 0)
            {
                msg = "积分转储值设置错误，设置积分或金额为零。";
                return false;
            }

            if (dealintegral == 0)
            {
                msg = "本次兑换积分不能为零。";
                Form.DealIntegral.Focus();
                return false;
            }
            //大于0代表处理，小于代表收回，大于0时积分允许是负数，小于0时会员储值允许为负数
            if (dealintegral > 0)
            {
                if (useintegral < 0)
                {
                    msg = "会员卡的可用积分不够处理。";
                    Form.DealIntegral.Focus();
                    return false;
                }
            }
            else
            {
                if (curStoreAdd < 0)
                {
                    msg = "会员卡的储值余额不够处理。";
                    Form.DealIntegral.Focus();
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// 点击图片时，流统图片浏览
        /// </summary>
        internal void OnImageClick(object sender, System.EventArgs e)
        {
            UpLoadImage.ViewImage(PageParams.GetValue<String>("filename", String.Empty), Form.ImagePhoto.Url);
        }

        //打印按钮是按钮是确定保存的作用
        internal void DoOK(object sender, System.EventArgs e)
        {
            buttonFlag = 1;
        }

        internal void DoCancle(object sender, System.EventArgs e)
        {
            buttonFlag = 0;
        }

        /// <summary>
        /// Recomputes the preview on each change. Points left = usable − entered. Amount =
        /// GetCTF(entered). Balance after = current balance + amount. Example: with usable 300 and
        /// the rule 100→5, an entry of 250 shows 50 points left and 10.
        /// </summary>
        internal void OnChangeDealIntegral(object sender, System.EventArgs e)
        {
            int integralLast = 0;   //领用后可用积分
            int dealIntegral = FormatData.StringToInt32(Form.DealIntegral.Text, 0);
            integralLast = Convert.ToInt32(Form.CanUsed.Value) - dealIntegral;
            Form.IntegralLast.Text = integralLast.ToString();
            double dealStore = GetCTF((int)(dealIntegral));
            if (dealStore == 0)
            {
                Form.DealStore.Text = "0";
                Form.StoreLast.Text = FormatData.StringToTotal(Form.CurSave.Text.Trim(), 0).ToString();   //领用后储值
            }
            Form.DealStore.Text = FormatData.FormatTotal(Convert.ToDecimal(dealStore)).ToString();
            Form.StoreLast.Text = FormatData.FormatTotal(FormatData.StringToDecimal(Form.CurSave.Text, 0) + (decimal)dealStore).ToString();
        }

        /// <summary>
        /// Handles only a close that follows OK. Setting the flag to -1 first makes any later
        /// closing event, such as the one from Form.Close in the message callback, skip the check
        /// and the save. A failed check cancels the close so the user can correct the entry.
        /// </summary>
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (buttonFlag == 1)
            {
                buttonFlag = -1;
                String msg = String.Empty;
                if (!CheckData(out msg))
                {
                    UIUtils.CheckError(!String.IsNullOrEmpty(msg), msg);
                    e.Cancel = true;
                    return;
                }
                if (this.SaveData(out msg))
                {

                    // The close is cancelled here. The form closes only after the user dismisses
                    // the success message.
                    e.Cancel = true;
                    string msgTip = "已经成功将" + Form.DealIntegral.Text + "积分，转换成" + Form.DealStore.Text + "元储值。";
                    GraspMessageBox.Show(msgTip, new MessageBoxShowClosedHandler(
                        delegate
                        {
                            // 关闭表单
                            this.Form.Close(true);
                        }
                    ));

                }

            }
            //写操作日志
            BusinessComm.WriteLog(Form.Title, "退出", "", 0);
        }


        /// <summary>
        /// 打印
        /// </summary>
        internal void DoPrint(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelp(object sender, System.EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            helpOcx.UseHelpChm("积分转储值");
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public VipDealIntegralStoreEditAction(VipDealIntegralStoreEditForm form)
            : base(form)
        {

        }

        /// <summary>
        /// Builds the form from its GAML layout.
        /// </summary>
        protected override VipDealIntegralStoreEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipDealIntegralStoreEditForm>("Other/VipCard/VipDealIntegralStoreEdit.gaml");
        }

    }
}
