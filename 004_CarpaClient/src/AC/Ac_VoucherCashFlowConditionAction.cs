/*
 * Drives the condition dialog for the voucher cash-flow report. It fills the year list and the
 * from/to period lists from Service.GetFyearOrFperiod, and switches between a period range and a
 * date range. It checks the chosen range, then passes the collected conditions on. FyearChange
 * must run before FperiodChange, because FperiodChange reads the selected year and does nothing
 * when there is none. On confirm, a "notre" page parameter of 1 closes the dialog with DoOk. Any
 * other value hands the conditions, with a new Ac_VoucherCashFlowAction, to doExecuteMdiClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.SelectScheme;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.AC
{
    public class Ac_VoucherCashFlowConditionAction : ReportBasePager<Ac_VoucherCashFlowConditionForm, Ac_VoucherCashFlowConditionServiceProxy>
    {
    
      
        public override void Initialize()
        {
            base.Initialize();         
            // Both dates start at SysData.CruDate, so the initial date range covers a single day.
            this.Form.startDate.Text = SysData.CruDate;
            this.Form.endDate.Text = SysData.CruDate;
            // The order matters: FyearChange builds the year list and selects a year, and
            // FperiodChange then reads that year to build the period lists.
            this.FyearChange();
            this.FperiodChange();
            // Enables the controls for whichever mode radio the form loaded with; if neither radio
            // is checked, the enabled states stay as the form defines them.
            if (this.Form.rdoTime.IsChecked)
                this.ColumnEnabled(true);
            else if (this.Form.rdoDate.IsChecked)
                this.ColumnEnabled(false);
        }

        /// <summary>
        /// Runs before a saved scheme's values are bound, so the lists are rebuilt first and the
        /// saved branch, year and mode have matching items to land on.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);

            if (e.DataSource.ContainsKey("rdotime") && Convert.ToBoolean(e.DataSource["rdotime"]))
                ColumnEnabled(true);
            else if (e.DataSource.ContainsKey("rdodate") && Convert.ToBoolean(e.DataSource["rdodate"]))
                ColumnEnabled(false);
            // A saved branch changes which years and periods the server returns, so both lists are
            // rebuilt before any saved year is applied.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                this.Form.stypeid.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            // The saved year is applied after the branch-driven rebuild, and the periods are
            // rebuilt again for that year.
            if (e.DataSource.ContainsKey("fyear"))
            {
                this.Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }
       
        /// <summary>
        /// 年度切换时重新绑定期间
        /// </summary>
        private void FyearChange()
        {
            // Request type 0 asks for the year range, and fyear stays null because no year is
            // chosen yet.
            HashObject hash = new HashObject();
            hash["etypeid"] = UserInfo.UserID;
            hash["stypeid"] = this.Form.stypeid.Value;
            hash["type"] = 0;
            hash["fyear"] = null;
            int minfyear = 0;
            int maxfyear = 0;
            ListItem item;

             // The reply carries minfyear and maxfyear for the list bounds, and fyear for the year
             // to select.
             IHashObject hahser = Service.GetFyearOrFperiod(hash);
             minfyear = hahser.GetValue<int>("minfyear");
             maxfyear = hahser.GetValue<int>("maxfyear");

            this.Form.Fyear.DataSource = null;
            // Adds one item per year, inclusive at both ends; for example, min 2022 and max 2024
            // give 2022, 2023 and 2024.
            for (int i = minfyear; i <= maxfyear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text =i.ToString();
                this.Form.Fyear.Items.Add(item);
            }

            //绑定选中的年度
            this.Form.Fyear.Value = hahser.GetValue<int>("fyear");
        }
        /// <summary> 
        /// 年度中有期初会计期间为0导致判断错误问题解决
        ///当前会计期间获取错误问题
        /// </summary> 
        private void FperiodChange()
        {
            // Without a selected year there is nothing to ask periods for, so the period lists are
            // left as they are.
            if (this.Form.Fyear.Value == null) return;
            HashObject hash = new HashObject();
            hash["etypeid"] = UserInfo.UserID;
            hash["stypeid"] = this.Form.stypeid.Value;
            // Request type 1 asks for the period range of the selected year.
            hash["type"] = 1;
            hash["fyear"] = this.Form.Fyear.Value;
            int minfperiod = 0;
            int maxfperiod = 0;
            ListItem item;

            IHashObject hahser = Service.GetFyearOrFperiod(hash);
            minfperiod = hahser.GetValue<int>("minfperiod");
            maxfperiod = hahser.GetValue<int>("maxfperiod");

            this.Form.dropFrom.DataSource = null;
            this.Form.dropTo.DataSource = null;
            // The from and to lists get the same period numbers, from min to max inclusive.
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                this.Form.dropFrom.Items.Add(item);
                this.Form.dropTo.Items.Add(item);
            }
            // SelectedIndex is a list position, not a period number, so the minimum is subtracted;
            // for example, fperiod 3 with minfperiod 0 gives index 3, and with minfperiod 1 gives
            // index 2.
            int num = hahser.GetValue<int>("fperiod")-minfperiod;
            this.Form.dropFrom.SelectedIndex = num;
            this.Form.dropTo.SelectedIndex = num;
        }
        /// <summary>
        /// 按期选中切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void rdoQCheck(object sender, EventArgs e)
        {
            // Period mode enables the period drop-downs and disables the date pickers.
            this.ColumnEnabled(true);
        }
        /// <summary>
        /// 按日期选中切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void rdoDCheck(object sender, EventArgs e)
        {
            this.ColumnEnabled(false);
        }
        /// <summary>
        /// 根据选中推进是否可选择
        /// </summary>
        /// <param name="enabled">是否可选</param>
        private void ColumnEnabled(bool enabled)
        {
            // The two modes exclude each other: true enables only the period range, and false
            // enables only the date range.
            this.Form.dropFrom.IsEnabled = enabled;
            this.Form.dropTo.IsEnabled = enabled;
            this.Form.startDate.IsEnabled = !enabled;
            this.Form.endDate.IsEnabled = !enabled;

            
        }
        /// <summary>
        /// 期间开始默认选中操作 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQStarChange(object sender, EventArgs e)
        {
            // When the start period moves past the end period, the end moves up to match without a
            // message; nothing is checked while the end is empty.
            if (this.Form.dropTo.Value != null && this.Form.dropTo.Value.ToString() != "")
            {
                if (this.Form.dropFrom.SelectedIndex > this.Form.dropTo.SelectedIndex)
                {
                    this.Form.dropTo.SelectedIndex = this.Form.dropFrom.SelectedIndex;
                }
            }
        }
        /// <summary>
        /// 期间结束默认选中操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQEndChange(object sender, EventArgs e)
        {
            // Comparing SelectedIndex works as period order because the lists are built in
            // ascending order; an end before the start is warned about and reset to the start.
            if (this.Form.dropTo.Value != null && this.Form.dropTo.Value.ToString() != "")
            {
                if (this.Form.dropFrom.SelectedIndex > this.Form.dropTo.SelectedIndex)
                {
                    Galbenia.Windows.Common.MessageBox.Show("结束期间不能小于开始期间");
                    this.Form.dropTo.SelectedIndex = this.Form.dropFrom.SelectedIndex;
                }
            }
        }
        /// <summary>
        /// 日期结束默认选中操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDChange(object sender, EventArgs e)
        {
            // The dates are compared only when both are filled; after the warning, the end date is
            // replaced by the start date.
            if (this.Form.endDate.Value != null && this.Form.endDate.Value.ToString() != "")
            {
                if (this.Form.startDate.Text != "" && DateTime.Parse(this.Form.startDate.Text) > DateTime.Parse(this.Form.endDate.Text))
                {
                    Galbenia.Windows.Common.MessageBox.Show("结束时间不能小于开始时间");
                    this.Form.endDate.Text = this.Form.startDate.Text;
                }
            }
        }
        //确定 对条件的判断
        public void doConfirm(object sender, EventArgs e)
        {

            // The branch is required only while its field is visible.
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.stypeid.Text) && this.Form.stypeisvisible.IsVisible, "请选择分支机构");
            // This is the same date check as in doDChange, but here it also returns, so no query
            // is made.
            if (this.Form.endDate.Value != null && this.Form.endDate.Value.ToString() != "")
            {
                if (this.Form.startDate.Text!="" && DateTime.Parse(this.Form.startDate.Text) > DateTime.Parse(this.Form.endDate.Text))
                {
                    Galbenia.Windows.Common.MessageBox.Show("凭证结束时间不能小于开始时间");
                    this.Form.endDate.Text = this.Form.startDate.Text;
                    return;
                }
            }
            UIUtils.CheckError(this.Form.Fyear.Text == "", "请选择年度！");
            //根据选期初始选项卡判断
            UIUtils.CheckError((this.Form.rdoTime.IsChecked) && (string.IsNullOrEmpty(this.Form.dropFrom.Text) || string.IsNullOrEmpty(this.Form.dropFrom.Text)), "请选择\"期间\"！");
            // SaveData collects the form's values, and the keys set below are added to or
            // overwrite that hash.
            IHashObject hash = this.Form.SaveData(false, true);
            // Dates are sent as yyyy-MM-dd, and an empty date field is sent as an empty string.
            hash["startbilldate"] = this.Form.startDate.Text == "" ? "" : DateTime.Parse(this.Form.startDate.Text).ToString("yyyy-MM-dd");
            hash["endbilldate"] = this.Form.endDate.Text == "" ? "" : DateTime.Parse(this.Form.endDate.Text).ToString("yyyy-MM-dd");
            // datechoose is 0 in period mode and 1 whenever rdoTime is not checked.
            hash["datechoose"] = this.Form.rdoTime.IsChecked ? 0 : 1;
            hash["shownotpost"] = this.Form.ckShowNotPost.IsChecked ? 1 : 0;
            // appoint is 1 for already appointed, 0 for not appointed and -1 for all; if none of
            // the three is checked, this code sets no value.
            if (this.Form.rdoAlreadyAppoint.IsChecked)
                hash["appoint"] = 1;
            else if (this.Form.rdoNoAppoint.IsChecked)
                hash["appoint"] = 0;
            else if (this.Form.rdoAll.IsChecked)
                hash["appoint"] = -1;

            // When UserConfig.saveinput is on, the current conditions are registered as the
            // default scheme before the dialog is left.
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // With notre equal to 1, the dialog just closes through DoOk; the conditions built
            // above are not passed on in this branch.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
             
            }
            else
            {
                ActionFormEvent aEvent = new ActionFormEvent();
                // Otherwise the new cash-flow action, the condition hash and this form are handed
                // to doExecuteMdiClose.
                aEvent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(Ac_VoucherCashFlowAction)), hash, this.Form);
            }
        }
        /// <summary>
        /// 账套选择时进行年度期间绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStypeChange(object sender, EventArgs e)
        {
            //根据所选账套切换年度与期间
            FyearChange();
            FperiodChange();
        }
        /// <summary>
        /// 年度选择切换重新绑定期间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFyearChange(object sender, EventArgs e)
        {
            // A year change affects only the periods, so the year list is not rebuilt.
            FperiodChange();
        }

        public void doDateChange(object sender, EventArgs e)
        {
            // This expects a year to be selected; int.Parse reads it from Fyear.Value.
            int year = int.Parse(this.Form.Fyear.Value.ToString());
            DateEdit d = sender as DateEdit;
            // The sender is the date editor that changed, and its date must fall in the selected
            // year; for example, 2023-05-01 with year 2024 is rejected.
            UIUtils.CheckError(d.Text != "" && (DateTime.Parse(d.Text).Year != year), "选择时间跟选中年度不在同一年，请确认！");
            // When both dates are filled, the start must not be later than the end.
            UIUtils.CheckError((this.Form.startDate.Text != "" && this.Form.endDate.Text != "") && (DateTime.Parse(this.Form.startDate.Text) > DateTime.Parse(this.Form.endDate.Text)), "凭证结束日期不能小于开始日期，请确认！");
        }
        /// <summary>
        /// 构造函数，注册表单及事件
        /// </summary>
        /// <param name="form">表单</param>
        public Ac_VoucherCashFlowConditionAction(Ac_VoucherCashFlowConditionForm form)
            : base(form)
        {
           
        }

        /// <summary>
        /// 构造函数，自动创建表单对象，注册事件
        /// </summary>
        public Ac_VoucherCashFlowConditionAction()
        {
       
        }

        protected override Ac_VoucherCashFlowConditionForm CreateForm()
        {
            // The form layout is loaded from the AC gaml file.
            return GamlReader.LoadForm<Ac_VoucherCashFlowConditionForm>("AC/Ac_VoucherCashFlowCondition.gaml");
        }

    }
}
