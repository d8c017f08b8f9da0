/*
 * Runs the period-end exchange adjustment page: each row's new rate is checked before moving from
 * the first panel to the next, three check boxes set the adjustment choice, and confirming sends
 * the form to the server's Adjust call. In branch mode, DoChange asks the server whether the
 * selected branches have starting periods and share one period. The ignoreFlag it sets decides
 * whether the voucher fields and the OK button are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.AC
{
    public class TerminalAdjustAction : PageAction<TerminalAdjustForm, TerminalAdjustServiceProxy>
    {
        /// <summary>
        /// True once the selected branches pass the checks in DoChange; SetControlsEnable and
        /// doClick read it.
        /// </summary>
        private bool ignoreFlag = false;
        public override void Initialize()
        {
            base.Initialize();
            base.Form.summaryedit.Text = "期末调汇";
            base.Form.stype.IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 下一步
        /// </summary>
        public void doNext(Object sender, EventArgs e)
        {
            // Each row needs a positive new rate; a missing value reads as 0 and fails, and the
            // first failing row stops the step with the panels unchanged.
            IList detail = base.Form.grid.SaveData();
            foreach (IHashObject item in detail)
            {
                if (item.GetValue<decimal>("newrate", 0) <= 0)
                {
                    MessageBox.Show("未填写调整汇率或汇率为0！");
                    return;
                }
            }
            base.Form.first.IsVisible = false;
            base.Form.next.IsVisible = true;
        }
        /// <summary>
        /// 上一步
        /// </summary>
        public void doFirst(Object sender, EventArgs e)
        {
            base.Form.first.IsVisible = true;
            base.Form.next.IsVisible = false;
        }
        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public void doClick(Object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            string name = checkBox.Name;
            // cb1 and cb2 may be checked together, but either one clears cb3, and checking cb3
            // clears both.
            if ((name == "cb1" || name == "cb2") && checkBox.IsChecked)
            {
                base.Form.cb3.IsChecked = false;
            }
            if (name == "cb3"&&checkBox.IsChecked)
            {
                base.Form.cb1.IsChecked = false;
                base.Form.cb2.IsChecked = false;
            }
            // OK needs at least one box checked; in branch mode it also needs ignoreFlag, so
            // checking cb1 before the branches are validated keeps OK disabled.
            if (!base.Form.cb1.IsChecked && !base.Form.cb2.IsChecked && !base.Form.cb3.IsChecked)
            {
                base.Form.okbtn.IsEnabled = false;
            }
            else
            {
                base.Form.okbtn.IsEnabled = ignoreFlag || !SysData.IfSType;
            }
            // The choice sent to the server is the Tag of the box clicked last, or of a box still
            // checked when that click unchecked it.
            if (checkBox.IsChecked)
                base.Form.cb.Value = Convert.ToInt32(checkBox.Tag);
            else if (base.Form.cb1.IsChecked)
                base.Form.cb.Value = Convert.ToInt32(base.Form.cb1.Tag);
            else if (base.Form.cb2.IsChecked)
                base.Form.cb.Value = Convert.ToInt32(base.Form.cb2.Tag);

        }
        /// <summary>
        /// 确认
        /// </summary>
        public void doConfirm(Object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false, true);
            data["choice"] = base.Form.cb.Value;
            // Sends 1 when the single voucher date is shown; DoChange hides that field when the
            // branches are in different periods, giving 0.
            data["checkdate"] = base.Form.voucherdate.IsVisible ? 1 : 0;
            base.Service.ShowWaiting(base.Form, "请稍候……");
            base.Service.Adjust(data, delegate(IList result)
            {
                // An empty result means there is nothing more to show, so the page closes after
                // the message; otherwise it closes at once and the returned entries open in the
                // voucher page with the submitted data.
                if (result.Count == 0)
                {
                    MessageBox.Show("调汇操作完成！", delegate()
                    {
                        base.Form.Close();
                    });
                }
                else
                {
                    base.Form.Close();
                    VoucherCreate.OpenVoucherPage(result, null, data, 3);
                }
            });
        }
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject item = (IHashObject)e.RowData;
            // Rows without a data object cannot be edited.
            if (item == null)
                e.Cancel = true;
        }
        /// <summary>
        /// 分支机构改变触发的方法
        /// </summary>
        public void DoChange(object sender, EventArgs e)
        {
            // Each branch change starts out invalid; an empty selection returns before any control
            // is touched.
            ignoreFlag = false;
            string stype = (string)base.Form.stype.Value;
            if (stype.Trim().Equals(""))
                return;
            string sName = base.Service.CheckCurrentDate(stype);
            // A non-empty name means some branch has no starting period set; the selection is
            // cleared and the controls are disabled.
            if (sName != "")
            {
                MessageBox.Show("存在【" + sName + "】分支机构没有设置启用期间，请重新选择！");
                base.Form.stype.Text = "";
                SetControlsEnable();
                return;
            }
            string time = base.Service.CheckSTypesPeriod(stype);
            // An empty date means the branches are in different periods; the flag is set only if
            // the user accepts each branch's own period-end date.
            if (time.Equals(""))
            {
                MessageBoxConfirm.ConfirmOk("当前选择的分支机构不在同一会计期间，是否按照各分支机构所在期间最后一天的日期生成凭证", (delegate
                {
                    base.Form.voucherdate.IsVisible = false;
                    ignoreFlag = true;
                    SetControlsEnable();
                }));
            }
            else
            {
                // All branches share one period, so its date becomes the voucher date.
                base.Form.voucherdate.IsVisible = true;
                base.Form.voucherdate.Value = time;
                base.Form.voucherdate.Text = time;
                ignoreFlag = true;
                SetControlsEnable();
            }
            // If the confirm callback has not run yet, this leaves the controls disabled until it
            // does.
            SetControlsEnable();
        }
        /// <summary>
        /// Applies ignoreFlag to the voucher date, voucher name, summary and OK button together, so
        /// an invalid branch choice also disables OK.
        /// </summary>
        private void SetControlsEnable()
        {
            base.Form.voucherdate.IsEnabled = ignoreFlag;
            base.Form.vouchername.IsEnabled = ignoreFlag;
            base.Form.summaryedit.IsEnabled = ignoreFlag;
            base.Form.okbtn.IsEnabled = ignoreFlag;
        }
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public TerminalAdjustAction(TerminalAdjustForm form)
            : base(form)
        {
        }
        public TerminalAdjustAction()
        { 
        }
        #endregion

        #region PageAction 成员
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override TerminalAdjustForm CreateForm()
        {
            return GamlReader.LoadForm<TerminalAdjustForm>("AC/TerminalAdjust.gaml");
        }
        #endregion

    }
}
