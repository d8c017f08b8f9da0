/*
 * Drives the year-end closing page. It fills and checks a grid of accounting periods, steps the
 * user through three panels, and then sends the form data with the checked periods to the service.
 * Three period modes are chosen by the SE, SS and ZD options: twelve calendar months; twelve
 * months plus a one-day period 13 on December 31; or a list the user edits, which has a delete
 * column. surebuttonclick fills the period field that doYearEnd sends. ShowIsBackup calls it
 * first, then chains backup, confirmation dialogs and the service call through callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class YearEndAction : PageAction<YearEndForm, YearEndServiceProxy>
    {
        #region 变量
        /// <summary>
        /// Holds the rows accepted by surebuttonclick, each stamped with year, starting month and
        /// mode flags; doYearEnd sends it as the period parameter.
        /// </summary>
        private IHashObjectList period = new HashObjectList();
        #endregion
        #region 方法

        public override void Initialize()
        {
            base.Initialize();
            // The delete column is only for removing rows, so clicking its header must not append
            // a new row.
            RowDeleteColumn col = this.Form.grid.FindColumn("deleteColumn") as RowDeleteColumn;
            col.AllowAppendRowByClickHeader = false;
            col.Caption = "";
            this.Form.dobalance.IsChecked = true;
            this.Form.unfinishedinvoice.IsEnabled = false;
            this.Form.chkcompleterequestbill.IsChecked = true;

            IHashObject data = this.ServerContext["data"] as IHashObject;
            // A server-supplied isnature of 1 locks the page to natural months: it disables the
            // other two modes and caps the grid at 12 rows. int.Parse throws if the value is not
            // numeric.
            if (int.Parse(data["isnature"].ToString()) == 1)
            {
                this.Form.isnaturecheckbox.IsChecked = true;
                this.Form.SE.IsChecked = true;
                this.Form.SS.IsEnabled = false;
                this.Form.ZD.IsEnabled = false;
                this.Form.grid.Columns["deleteColumn"].IsVisible = false;
                this.Form.grid.MaxRowCount = 12;
            }
            else
            {
                // Otherwise an isdynamic of "1" restores the user-defined mode with its delete
                // column. Any other value, including a missing one, falls back to the 13-period
                // mode.
                if (data["isdynamic"] != null && data["isdynamic"].ToString() == "1")
                {
                    this.Form.ZD.IsChecked = true;
                    this.Form.grid.Columns["deleteColumn"].IsVisible = true;
                }
                else
                {
                    this.Form.SS.IsChecked = true;
                    this.Form.grid.Columns["deleteColumn"].IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Handles the natural-month checkbox. When it is checked, SE mode is forced and SEclick
        /// regenerates the twelve monthly rows. The SS and ZD options are read-only exactly while
        /// the checkbox is checked.
        /// </summary>
        public void onclick(object sender, EventArgs e)
        {
            if (this.Form.SE.IsChecked == false)
                this.Form.SE.IsChecked = this.Form.isnaturecheckbox.IsChecked == true ? true : false;
            if (this.Form.isnaturecheckbox.IsChecked == true)
                this.SEclick(sender, e);
            this.Form.SS.IsReadOnly = this.Form.isnaturecheckbox.IsChecked == true ? true : false;
            this.Form.ZD.IsReadOnly = this.Form.isnaturecheckbox.IsChecked == true ? true : false;
        }

        public void ZDclick(object sender, EventArgs e)
        {
            this.Form.grid.Columns["deleteColumn"].IsVisible = true;
            // Unbinding first drops the generated rows before a single blank period 1 row is bound
            // for the user to extend.
            this.Form.grid.DataSource = null;
            IList data = new HashObjectList() as IList;
            HashObject item = new HashObject();
            item["fperiod"] = 1;
            item["fbegin"] = "";
            item["fend"] = "";
            data.Add(item);
            this.Form.grid.DataSource = data;
        }

        public void SSclick(object sender, EventArgs e)
        {
            this.Form.grid.Columns["deleteColumn"].IsVisible = false;
            this.GetSource(2);
        }

        public void SEclick(object sender, EventArgs e)
        {
            this.Form.isnaturecheckbox.IsChecked = true;
            this.Form.SS.IsReadOnly = true;
            this.Form.ZD.IsReadOnly = true;
            this.Form.grid.MaxRowCount = 12;
            this.Form.grid.Columns["deleteColumn"].IsVisible = false;
            this.GetSource(1);
        }

        /// <summary>
        /// Blocks editing of row index 12 when it holds period 13 outside the user-defined mode. In
        /// user-defined mode, editing an empty row past the first seeds it with fperiod = row index
        /// + 1, e.g. row index 3 gets period 4.
        /// </summary>
        public void OnCellBeignEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data != null)
            {
                if (data.GetValue<int>("fperiod") == 13 && e.RowIndex == 12 &&
                    !this.Form.ZD.IsChecked)
                    e.Cancel = true;
            }

            if (data == null && this.Form.grid.SelectedRowIndex > 0 && this.Form.ZD.IsChecked)
            {
                data = new HashObject();
                data["fperiod"] = e.RowIndex + 1;
                this.Form.grid.ModifyRowData(e.RowIndex, data, true);
            }
        }

        /// <summary>
        /// 校验期间设置并保存到期间列表
        /// </summary>
        public void surebuttonclick()
        {
            // Year and starting month are parsed from text boxes; non-numeric input throws before
            // any grid check.
            int year = int.Parse(this.Form.fyear.Text);
            int month = int.Parse(this.Form.fmonth.Text);
            IList listdata = this.Form.grid.SaveData();
            UIUtils.CheckError(listdata == null || listdata.Count == 0, "期间设置不能为空!");
            // The starting month must fall within the defined periods, e.g. month 8 with only 6
            // rows is rejected.
            UIUtils.CheckError(listdata.Count < month, "启用期间大于所设期间数,请调整");
            HashObjectList list = new HashObjectList();
            HashObject data = null;
            for (int i = 0; i < listdata.Count; i++)
            {
                data = (HashObject)listdata[i];
                UIUtils.CheckError(!(data.ContainsKey("fperiod") && data["fperiod"] != null) || data["fperiod"].ToString() == "",
                    string.Format("第{0}行没有填写会计期间，请填写", i + 1));
                // Each row's period must equal its 1-based position, so periods run 1, 2, 3 with
                // no gaps or reordering.
                UIUtils.CheckError(data.GetValue<int>("fperiod") > i + 1 || data.GetValue<int>("fperiod") < i + 1,
                    string.Format("第{0}行会计期间不正确，应为{0}", i + 1));
                UIUtils.CheckError(!(data.ContainsKey("fbegin") && data["fbegin"] != null) || data["fbegin"].ToString() == "",
                    string.Format("第{0}行没有选择开始时间，请选择", i + 1));
                UIUtils.CheckError(!(data.ContainsKey("fend") && data["fend"] != null) || data["fend"].ToString() == "",
                    string.Format("第{0}行没有选择结束时间，请选择", i + 1));
                // Outside user-defined mode, every period except the 13th must end strictly after
                // it begins. Period 13 is a single day with begin equal to end, so it is exempt.
                if (i + 1 != 13 && !this.Form.ZD.IsChecked)
                    UIUtils.CheckError(data.GetValue<DateTime>("fend") <= data.GetValue<DateTime>("fbegin"),
                        string.Format("第{0}行结束时间不能小于或等于开始时间，请选择", i + 1));
                // User-defined mode allows one-day periods, so only an end before the begin fails.
                if (this.Form.ZD.IsChecked)
                    UIUtils.CheckError(data.GetValue<DateTime>("fend") < data.GetValue<DateTime>("fbegin"),
                        string.Format("第{0}行结束时间不能小于开始时间，请选择", i + 1));
                // Checks continuity with the next row: its begin must equal this row's end plus
                // one day, e.g. an end of 31 Jan needs the next begin on 1 Feb. Outside
                // user-defined mode the last adjacent pair is skipped; with 13 rows that pair is
                // periods 12 and 13, whose generated dates are not contiguous. In user-defined
                // mode every pair is checked.
                if ((i + 2 < listdata.Count && !this.Form.ZD.IsChecked) || (i + 2 <= listdata.Count && this.Form.ZD.IsChecked))
                {
                    DateTime end = data.GetValue<DateTime>("fend");
                    end = end.AddDays(1);
                    UIUtils.CheckError(!end.Equals(((HashObject)listdata[i + 1]).GetValue<DateTime>("fbegin")),
                        string.Format("第{0}行的开始时间不等于{1}行的结束时间加一天，不正确，请重新选择", i + 2, i + 1));
                }
                // Every row carries the year, starting month and mode flags alongside its dates.
                data["Fyear"] = year;
                data["FMonth"] = month;
                data["Isnature"] = this.Form.SE.IsChecked ? 1 : 0;
                data["isdynamic"] = this.Form.ZD.IsChecked ? 1 : 0;
                list.Add(data);
            }
            this.period = list;
        }

        /// <summary>
        /// 按年度生成期间数据，type为2时增加第13期
        /// </summary>
        public void GetSource(int type)
        {
            // Builds one row per month of the year in fyear. Each row ends on the first of the
            // next month minus one day, e.g. February 2024 ends on the 29th. Type 2 appends period
            // 13 as a one-day period on December 31; any other type yields only twelve rows.
            this.Form.grid.DataSource.Clear();
            int year = int.Parse(this.Form.fyear.Text);
            IList list = new HashObjectList();
            HashObject data = null;
            for (int month = 1; month < 13; month++)
            {
                data = new HashObject();
                DateTime begin = new DateTime(year, month, 1);
                data["fperiod"] = month;
                data["fbegin"] = begin;
                data["fend"] = begin.AddMonths(1).AddDays(-1);
                list.Add(data);
            }
            if (type == 2)
            {
                data = new HashObject();
                data["fperiod"] = 13;
                data["fbegin"] = new DateTime(year, 12, 31);
                data["fend"] = new DateTime(year, 12, 31);
                list.Add(data);
            }
            this.Form.grid.DataSource = list;
        }

        /// <summary>
        /// Re-entry guard: while the refresh confirmation is open, further change events return at
        /// once. The callback resets it to zero whatever the answer.
        /// </summary>
        int count = 0;
        public void ChangeData(object sender, EventArgs e)
        {
            if (count > 0)
                return;
            count++;
            MessageBox.Confirm("期间数据将被刷新，确定刷新?",
                result =>
                {
                    count = 0;
                    if (result)
                    {
                        // A confirmed refresh rebuilds the grid for the active mode. In
                        // user-defined mode the rows are kept, and only their dates are moved into
                        // the newly entered year.
                        if (this.Form.SE.IsChecked)
                            GetSource(1);
                        else if (this.Form.SS.IsChecked)
                            GetSource(2);
                        else if (this.Form.ZD.IsChecked)
                        {
                            IList listdata = this.Form.grid.SaveData();

                            int year = int.Parse(this.Form.fyear.Text);
                            IList list = new HashObjectList();
                            foreach (HashObject data in listdata)
                            {
                                if (data.ContainsKey("fbegin") && data["fbegin"] != null &&
                                    data["fbegin"].ToString() != "")
                                {
                                    // Shifting by the year difference keeps month and day, e.g.
                                    // 2023-03-01 with fyear 2025 becomes 2025-03-01. AddYears maps
                                    // 29 February to 28 February when the target year is not a
                                    // leap year.
                                    data["fbegin"] = DateTime.Parse(data["fbegin"].ToString()).AddYears(year - DateTime.Parse(data["fbegin"].ToString()).Year) as object;
                                }
                                if (data.ContainsKey("fend") && data["fend"] != null &&
                                    data["fend"].ToString() != "")
                                {
                                    data["fend"] = DateTime.Parse(data["fend"].ToString()).AddYears(year - DateTime.Parse(data["fend"].ToString()).Year) as object;
                                }
                                list.Add(data);
                            }
                            this.Form.grid.DataSource = list;
                        }
                    }
                });
        }

        public void doDeleted(object sender, EventArgs e)
        {
            // If a delete leaves the grid empty, a period 1 row is inserted, so the grid is not
            // left with zero rows.
            IList data = this.Form.grid.SaveData();
            if (data.Count == 0)
            {
                IHashObject obj = new HashObject();
                obj["fperiod"] = 1;
                this.Form.grid.ModifyRowData(0, obj, true);
            }
        }

        public void doStart___(object sender, EventArgs e)
        {
            // Chains confirmations through nested callbacks: the backup reminder, a cost-price
            // warning only when IfAverageCostPrice is 1, and a final prompt that calls doYearEnd.
            int ifAverageCostPrice = Convert.ToInt32(this.Form.IfAverageCostPrice.Value);

            MessageBoxConfirm.ConfirmOk("请您确定已备份好数据库、程序，并开始年结存吗？", delegate()
            {
                if (ifAverageCostPrice == 1)
                {
                    MessageBoxConfirm.ConfirmOk("您的系统采用了“各成本均价一致”的配置，容易造成系统不稳定，出现明细账和总账对不上等原因。\n\n因此在进行年结存或系统重建后，系统将会把该功能关闭。如果您还想继续使用该功能，请与厂家联系。我们的联系方式是：000-12345678", delegate()
                    {
                        MessageBoxConfirm.ConfirmOk("确定现在正式开始年结存吗？", delegate()
                        {
                            this.doYearEnd();
                        });
                    });
                }else
                {
                    MessageBoxConfirm.ConfirmOk("确定现在正式开始年结存吗？", delegate()
                    {
                        this.doYearEnd();
                    });
                }
            });


        }

        public void doStart(object sender, EventArgs e)
        {
            // Start button entry point; the whole flow continues from ShowIsBackup.
            ShowIsBackup();
        }

        /// <summary>
        /// 开始年结
        /// </summary>
        private void StartYearEnd()
        {
            // The prompts are passed to MultiConfirmFrame.Run in order, with doYearEnd as its
            // completion callback. The average-cost warning is added as the middle prompt only
            // when IfAverageCostPrice is 1.
            int ifAverageCostPrice = Convert.ToInt32(this.Form.IfAverageCostPrice.Value);

            if (ifAverageCostPrice == 1)
            {
                MultiConfirmFrame.Run(new string[] { "请您确定已备份好数据库、程序，并开始年结存吗？",
                    "您的系统采用了“各成本均价一致”的配置，容易造成系统不稳定，出现明细账和总账对不上等原因。\n\n因此在进行年结存或系统重建后，系统将会把该功能关闭。如果您还想继续使用该功能，请与厂家联系。我们的联系方式是：000-12345678",
                    "确定现在正式开始年结存吗？" }, doYearEnd);
            }
            else
            {
                MultiConfirmFrame.Run(new string[] { "请您确定已备份好数据库、程序，并开始年结存吗？",
                    "确定现在正式开始年结存吗？" }, doYearEnd);
            }
        }
        /// <summary>
        /// 显示是否备份的确认窗口
        /// </summary>
        private void ShowIsBackup()
        {
            // The periods are checked and stored first, so every later path to doYearEnd sends the
            // grid as it is now.
            surebuttonclick();
            MessageBox.Confirm("为了保证数据安全，建议您备份产品数据库。点击“确定”将进行备份处理，执行时间稍长。",
                result =>
                {
                    if (result)
                    {
                        // When the web and data servers are separate, backup can't run from here.
                        // The user confirms once, and the year-end starts without StartYearEnd's
                        // prompts.
                        if (!this.Service.IsWebHostSepre())
                        {
                            BackupData();
                        }
                        else
                        {
                            MessageBoxConfirm.ConfirmOk("您的Web服务器和数据服务器是分离的，需要到运维平台中进行手动备份！确定现在正式开始年结存吗？", delegate()
                            {
                                doYearEnd();
                            });
                        }                        
                    }
                    else
                    {
                        // Declining the backup still goes through the confirmation sequence.
                        StartYearEnd();
                    }
                });
        }
        private void BackupData()
        {
            this.Service.ShowWaiting(this.Form, "请稍候数据库正在备份...");
            // The callback receives the backup name. Only a non-empty name continues to
            // StartYearEnd, so a null or empty result ends the flow here.
            this.Service.backupData(result =>
            {
                if (!string.IsNullOrEmpty(result))
                {
                    MessageBox.Show(string.Format("数据库备份成功！名称为{0}", result), () =>
                    {
                        StartYearEnd();
                    });
                }
            });
        }
        /// <summary>
        /// 具体执行年结存操作。
        /// </summary>
        private void doYearEnd()
        {
            // The form data gets the stored periods added under period. The result code chooses
            // the message: 0 or more is success and calls ClearStartOk; -2 means opening balances
            // are still being set up; any other value is shown with its number.
            IHashObject param = Form.SaveData(false, true);
            param["period"] = this.period;
            this.Service.ShowWaiting(this.Form, "正在年结存");
            this.Service.DoYearEnd(param, result =>
            {
                if (result >= 0)
                {
                    // ClearStartOk is given an empty callback, so nothing waits on its outcome.
                    Service.ClearStartOk(r=>{});
                    new MessageBoxDelegate().doMessageBoxDelegateOk("年结存完成！", this.Form);
                }
                else if (result == -2)
                    new MessageBoxDelegate().doMessageBoxDelegateOk("系统处于期初建账，正等待系统开账,不能年结！", this.Form);
                else
                    new MessageBoxDelegate().doMessageBoxDelegateOk(string.Format("发生未知错误！{0}", Convert.ToString(result)), this.Form);
            });
        }

        /// <summary>
        /// This option and clearOrder exclude each other: checking this one unchecks clearOrder.
        /// </summary>
        public void doCompleteOrder(object sender, EventArgs e)
        {
            if ((sender as CheckBox).IsChecked)
            {
                Form.clearOrder.IsChecked = false;
            }
        }
        /// <summary>
        /// Mirror of doCompleteOrder: checking this option unchecks clearCompleteOrder.
        /// </summary>
        public void doOrder(object sender, EventArgs e)
        {
            if ((sender as CheckBox).IsChecked)
            {
                Form.clearCompleteOrder.IsChecked = false;
            }
        }

        public void SetAcPeriod(object sender, EventArgs e)
        {

        }

        public void DoDownStep(object sender, EventArgs e)
        {
            // Leaving the first step with bill-based carry-forward is refused when the service
            // reports unfinished or overpaid receipts or payments.
            if (this.Form.dobill.IsChecked == true)
                UIUtils.CheckError(this.Service.CheckExistUnfinished(), "系统存在未结算完成的收/付款单据或者超额收/付款的单据\n不能选择“按单据进行结转”这种方式！");
            // The wizard has panels tb1 to tb3. Each step handler shows one panel plus the buttons
            // that lead from it; for panel 2 these are back to panel 1 and forward to panel 3.
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = true;
            this.Form.tb3.IsVisible = false;
            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = true;
            this.Form.btnDownStep1.IsVisible = true;
            this.Form.btnUpStep2.IsVisible = false;
            this.Form.btnYearEnd.IsVisible = false;
        }

        public void DoUpStep1(object sender, EventArgs e)
        {
            this.Form.tb1.IsVisible = true;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = false;
            this.Form.btnDownStep.IsVisible = true;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = false;
            this.Form.btnYearEnd.IsVisible = false;
        }

        public void DoDownStep1(object sender, EventArgs e)
        {
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = true;
            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = true;
            this.Form.btnYearEnd.IsVisible = true;
        }

        public void DoUpStep2(object sender, EventArgs e)
        {
            // Same layout as DoDownStep, but without the unfinished-bill check.
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = true;
            this.Form.tb3.IsVisible = false;
            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = true;
            this.Form.btnDownStep1.IsVisible = true;
            this.Form.btnUpStep2.IsVisible = false;
            this.Form.btnYearEnd.IsVisible = false;
        }

        public void DoModeChange(object sender, EventArgs e)
        {
            // Balance mode forces unfinishedinvoice off and disabled. Bill mode only re-enables it
            // and leaves its checked state to the user.
            if (this.Form.dobalance.IsChecked)
            {
                this.Form.unfinishedinvoice.IsChecked = false;
                this.Form.unfinishedinvoice.IsEnabled = false;
            }

            if (this.Form.dobill.IsChecked)
            {
                this.Form.unfinishedinvoice.IsEnabled = true;
            }
        }

        /// <summary>
        /// After a begin date changes, rewrites that row and every row below it as consecutive
        /// months from the new date. The first row keeps the entered day and later rows start on
        /// the 1st, e.g. 15 Mar 2025 gives 15 Mar to 31 Mar, then 1 Apr to 30 Apr.
        /// </summary>
        public void doChangeBegin(object sender, ColumnChangeEventArgs e)
        {
            IHashObject oldrow = e.RowData as HashObject;
            if (oldrow == null || oldrow.Count <= 0)
            {
                return;
            }
            // Parse or date errors are swallowed, and rows already rewritten stay as they are.
            try
            {
                DateTime d = DateTime.Parse(oldrow["fbegin"].ToString());
                for (int i = e.RowIndex; i < this.Form.grid.RowCount; i++)
                {
                    oldrow = new HashObject();
                    oldrow["fperiod"] = i + 1;
                    // Outside user-defined mode, period 13 ends the loop as a one-day period on
                    // the day before the current month start, e.g. d = 1 Jan 2026 gives 31 Dec
                    // 2025.
                    if (i + 1 == 13 && !this.Form.ZD.IsChecked)
                    {
                        oldrow["fbegin"] = new DateTime(d.Year, d.Month, 1).AddDays(-1);
                        oldrow["fend"] = new DateTime(d.Year, d.Month, 1).AddDays(-1);
                        this.Form.grid.ModifyRowData(i, oldrow);
                        break;
                    }
                    oldrow["fbegin"] = d;
                    // December is handled on its own because d.Month + 1 would be 13, which
                    // DateTime rejects.
                    if (d.Month == 12)
                        oldrow["fend"] = new DateTime(d.Year + 1, 1, 1).AddDays(-1);
                    else
                        oldrow["fend"] = new DateTime(d.Year, d.Month + 1, 1).AddDays(-1);
                    this.Form.grid.ModifyRowData(i, oldrow);
                    if (d.Month == 12)
                        d = new DateTime(d.Year + 1, 1, 1);
                    else
                        d = new DateTime(d.Year, d.Month + 1, 1);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 构造函数

        public YearEndAction(YearEndForm form)
            : base(form)
        {
        }

        public YearEndAction()
        {
        }
        #endregion 构造函数

        /// <summary>
        /// 创建窗体
        /// </summary>
        protected override YearEndForm CreateForm()
        {
            return GamlReader.LoadForm<YearEndForm>("Service/YearEnd.gaml");
        }
    }
}
