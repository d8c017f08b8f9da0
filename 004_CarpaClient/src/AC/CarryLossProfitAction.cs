/*
 * Drives the form that carries profit and loss forward at period end. Initialize sets the guidance
 * text, shows the branch selector only when branch accounting is on, and enables the posting box
 * from a permission. When a branch is picked, DoChange asks the service to check the branch
 * periods; the resulting ignoreFlag then decides, through SetControlsEnable and doChoose, whether
 * the voucher fields and OK can be used. DoSave sends the form data plus check-date and carry-type
 * flags, then closes the form, optionally posts the created vouchers, and opens them or reports
 * completion. doCkPostAccount unchecks and locks the posting box when voucher settings or
 * permissions rule out automatic posting.
 */
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.AC.Proxy;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaClient;
using Carpa.Net;
using CarpaClient.Utils;

namespace CarpaClient.AC
{
    /// <summary>
    /// Page action tying the carry-forward form to CarryLossProfitServiceProxy; every handler below
    /// reads and writes controls on the shared Form.
    /// </summary>
    public class CarryLossProfitAction : PageAction<CarryLossProfitForm, CarryLossProfitServiceProxy>
    {
        #region CarryLossProfitAction构造方法
        public CarryLossProfitAction(CarryLossProfitForm form) : base(form) { }
        public CarryLossProfitAction() { }
        #endregion
        #region 创建UI实体
        protected override CarryLossProfitForm CreateForm()
        {
            return GamlReader.LoadForm<CarryLossProfitForm>("AC/CarryLossProfit.gaml");
        }
        #endregion
        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
            Form.tips.Text = "<以前年度损益调整>科目对应结转至利润分配科目，其它损益类科目对应结转至\n<本年利润>科目，请确认系统设置的本年利润科目与利润分配科目";
            Form.explain.Text = "结转本期损益";
            // With branch accounting off, the selector stays hidden and doChoose enables OK
            // without waiting for a branch check.
            Form.stype.IsVisible = SysData.IfSType;
            // The automatic posting box starts enabled only with LIMIT_VOUCH_SEARCH_AUDIT;
            // doCkPostAccount can lock it later.
            Form.ckPostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_AUDIT;
        }
        #endregion
        #region doChoose
        public void doChoose(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            string name = cb.Name;
            // cb3 excludes cb1 and cb2. OK stays enabled only while at least one of the three is
            // checked and the chosen branches passed their period checks (or branches are off).
            if ((name == "cb1" || name == "cb2") && cb.IsChecked)
            {
                Form.cb3.IsChecked = false;
            }
            if (name == "cb3" && cb.IsChecked)
            {
                Form.cb1.IsChecked = false;
                Form.cb2.IsChecked = false;
            }
            if (!Form.cb1.IsChecked && !Form.cb2.IsChecked && !Form.cb3.IsChecked)
            {
                Form.okbtn.IsEnabled = false;
            }
            else
            {
                // ignoreFlag turns true only after DoChange accepts the branch choice, so with
                // branches on, OK waits for that check. Example: IfSType true and no branch picked
                // yet gives false even with cb1 checked.
                Form.okbtn.IsEnabled = ignoreFlag || !SysData.IfSType;
            }
            // The carry option sent is the Tag of the box last clicked, or of a box still checked
            // when that click unchecked it.
            if (cb.IsChecked)
                Form.cb.Value = Convert.ToInt32(cb.Tag);
            else if (Form.cb1.IsChecked)
                Form.cb.Value = Convert.ToInt32(Form.cb1.Tag);
            else if (Form.cb2.IsChecked)
                Form.cb.Value = Convert.ToInt32(Form.cb2.Tag);

        }
        #endregion
        #region 辅助核算
        /// <summary>
        /// The auxiliary list can be edited only while its box is checked; DoSave sends ascids as
        /// "0" when the box is clear.
        /// </summary>
        public void doAssitChoose(object sender, EventArgs e)
        {
            bool check = Form.assitcb.IsChecked;
            if (check)
                Form.assitlist.IsEnabled = true;
            else
                Form.assitlist.IsEnabled = false;
        }
        #endregion
        #region 保存数据
        public void DoSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            if (!Form.assitcb.IsChecked)
            {
                // An unchecked auxiliary box overrides the list, so any selection left in the
                // disabled list is not sent.
                data["ascids"] = "0";
            }
            // DoChange hides the voucher date when the user accepts per-branch period-end dates
            // and shows it when the service returns one date, so 1 means a single date was set.
            data["checkdate"] = Form.voucherdate.IsVisible ? 1 : 0;
            data["carrytype"] = Form.CarryType.IsChecked ? 1 : 0;
            Service.ShowWaiting(Form, "结转进行中，请稍候……");
            // The timeout is raised before Save so the carry-forward call gets more time than the
            // default.
            Service.Timeout = 99999;
            Service.Save(data, result =>
            {
                // The form closes before the result is read, so posting, the voucher page or the
                // message all appear after the dialog is gone.
                Form.Close();
                var list = result["voucherList"] as IList;
                // The created voucher ids come back as a comma-separated string; outer commas are
                // stripped (",12,15," becomes "12,15") before they are used as billids.
                String completevoucherbillnumberids = result.GetValue<String>("completevoucherbillnumberids", "").Trim(new char[] { ',' });
                if (Form.ckPostAccount.IsChecked)
                {
                    IHashObject postdata = new HashObject();
                    postdata["operatorid"] = UserInfo.UserID;//操作员ID
                    postdata["billids"] = completevoucherbillnumberids;//单据ID
                    // Posting uses the same completed voucher ids, with the current user as
                    // operator.
                    Service.doPostAccount(postdata);
                }
                // A non-empty voucher list opens in the voucher page; an empty one only shows the
                // completion message.
                if (list.Count > 0)
                {
                    VoucherCreate.OpenVoucherPage(list, null, null, 2);

                }
                else
                {
                    MessageBox.Show("结转操作完成！");
                }
            });
        }
        #endregion
        #region 	自动调整损益凭证日期
        /// <summary>
        /// Set only in DoChange once the selected branches pass the period checks; read by doChoose
        /// and SetControlsEnable to gate OK and the voucher fields.
        /// </summary>
        private bool ignoreFlag = false;
        public void DoChange(object sender, EventArgs e)
        {
            // Reset first so each new branch choice must pass the checks again; an empty choice
            // returns with the flag false and the controls left as they were.
            ignoreFlag = false;
            String stype = (String)Form.stype.Value;
            if (stype.Trim().Equals(""))
                return;
            // A non-empty result names branches with no start period; the choice is then rejected,
            // cleared, and the controls disabled because ignoreFlag is false.
            String noPeriodSTypeNames = Service.CheckCurrentDate(stype);
            if (noPeriodSTypeNames != "")
            {
                MessageBox.Show("存在【" + noPeriodSTypeNames + "】分支机构没有设置启用期间，请重新选择！");
                Form.stype.Text = "";
                SetControlsEnable();
            }
            else
            {
                // A date comes back when the branches share one period; an empty result leads to
                // the question about using each branch's own period-end date.
                String noPeriod = Service.CheckSTypesPeriod(stype);
                if (noPeriod.Equals(""))
                {
                    // Only if the confirmation runs its action are the controls enabled with the
                    // date hidden; otherwise ignoreFlag stays false.
                    MessageBoxConfirm.ConfirmOk("当前选择的分支机构不在同一会计期间，是否按照各分支机构所在期间最后一天的日期生成凭证", () =>
                    {
                        Form.voucherdate.IsVisible = false;
                        ignoreFlag = true;
                        SetControlsEnable();
                    });
                }
                else
                {
                    // One shared period: the returned date fills the voucher date field, shown as
                    // both value and text.
                    Form.voucherdate.IsVisible = true;
                    Form.voucherdate.Value = noPeriod;
                    Form.voucherdate.Text = noPeriod;
                    ignoreFlag = true;
                    SetControlsEnable();
                }
                SetControlsEnable();
            }

        }
        /// <summary>
        /// Switches the voucher date, name, explanation, auxiliary box and OK on or off together
        /// from ignoreFlag; doChoose may turn OK off again when no carry box is checked.
        /// </summary>
        private void SetControlsEnable()
        {
            Form.voucherdate.IsEnabled = ignoreFlag;
            Form.vouchername.IsEnabled = ignoreFlag;
            Form.explain.IsEnabled = ignoreFlag;
            Form.assitcb.IsEnabled = ignoreFlag;
            Form.okbtn.IsEnabled = ignoreFlag;
        }
        #endregion

        #region		记账前检查
        /// <summary>
        /// Each blocking setting unchecks and disables the posting box and shows its own error, so
        /// several messages can appear in turn; after Initialize, nothing in this class re-enables
        /// the box.
        /// </summary>
        internal void doCkPostAccount(object sender, EventArgs e)
        {
            if (Form.ckPostAccount.IsChecked)
            {
                bool vouchercheckflag = SysData.Acvhrchk;//凭证记账前必须审核
                bool vouchertellflag = SysData.Actellerchk;//凭证记账前必须复核
                bool ckanddoflag = SysData.Acallowthesame;//凭证审核人与制单人可为同一人
                bool nobatch = SysData.Acnobatchchk;//禁止成批审核
                if (vouchercheckflag)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因【系统配置-财务参数】配置了【凭证记账前必须审核】," +
                        "\n\n系统无法完成自动记账过程，请手工处理损益凭证的审核、记账过程！");
                }
                // The next three checks apply only when audit is required: batch audit banned,
                // creator and auditor may not be the same person, or the user lacks audit
                // permission.
                if (vouchercheckflag && nobatch)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因【系统配置-财务参数】配置了【禁止成批审核凭证】," +
                        "\n\n系统无法完成自动记账过程，请手工处理损益凭证的审核、记账过程！");
                }
                if (vouchercheckflag && !ckanddoflag)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因【系统配置-财务参数】没有配置【凭证审核人与制单人可为同一人】," +
                        "\n\n系统无法完成自动记账过程，请手工处理损益凭证的审核、记账过程！");
                }
                if (vouchercheckflag && !Limit.LIMIT_VOUCH_SEARCH_CHECK)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因无会计凭证的审核权限," +
                        "\n\n系统无法完成自动记账过程，请手工处理损益凭证的审核、记账过程！");
                }
                // A recheck requirement blocks posting by itself; the check after it adds a second
                // message when recheck permission is also missing.
                if (vouchertellflag)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因【系统配置-财务参数】配置了【凭证记账前必须复核】," +
                        "\n\n系统无法完成自动记账过程，请手工处理损益凭证的复核、记账过程！");
                }
                if (vouchertellflag && !Limit.LIMIT_VOUCH_SEARCH_RECHECK)
                {
                    Form.ckPostAccount.IsChecked = false;
                    Form.ckPostAccount.IsEnabled = false;
                    UIUtils.CheckError(true, "因无会计凭证的复核权限，系统无法完成" +
                        "\n\n自动复核记账过程，请手工处理损益凭证的复核、记账过账！");
                }
            }
        }
        #endregion
    }
}
