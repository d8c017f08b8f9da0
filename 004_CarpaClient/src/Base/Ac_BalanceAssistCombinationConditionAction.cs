/*
 * A condition dialog for a multi-dimension balance query. The year list and the start and end
 * period lists are built from Service.GetFyearOrFperiod for the current user and the selected
 * accounting unit. FyearChange must run before FperiodChange, because the periods depend on the
 * chosen year, so Initialize, doStypeChange and scheme binding call them in that order.
 * PeriodChange keeps the start period no later than the end period. doSubmit checks the year and
 * the unit type, optionally saves the input as the default scheme, opens the result page unless
 * "notre" is given, and closes the dialog.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SelectScheme;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    /// <summary>
    /// 余额表核算多维查询
    /// </summary>
    public class Ac_BalanceAssistCombinationConditionAction : ReportBasePager<Ac_BalanceAssistCombinationConditionForm,
        Ac_BalanceAssistCombinationConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            FyearChange();
            FperiodChange();
        }

        #region 功能按钮

        /// <summary>
        /// 表格方案-确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSubmit(object sender, EventArgs e)
        {
            // Reports an error when no year is chosen.
            UIUtils.CheckError(Form.Fyear.Text == "", "请选择年度！");
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject myData = Form.SaveData(false, true);

            // The service is asked whether the chosen stypeid is self-verifying; if so an error is
            // reported.
            if (Service.IsSelfVerify(myData.GetValue<string>("stypeid"))) UIUtils.CheckError(true, "请选择非独立核算单位！");

            // Any "notre" key, whatever its value, stops the result page from opening.
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(Ac_BalanceAssistCombinationAction));
                // The result page receives a fresh SaveData call with its default arguments, not
                // myData.
                pageAction.PageParams = Form.SaveData();
                pageAction.ExecuteMDI();
            }

            // The dialog closes with OK in both cases.
            Form.DoOk();
        }

        public void PeriodChange(object sender, EventArgs e)
        {

            DropDownEdit o = (DropDownEdit)sender;

            // When one end of the range is changed while the other is empty, the empty end copies
            // it.
            if (o.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (o.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {

                // When both ends are filled they are compared as ints, e.g. start 5 and end 3 set
                // the end to 5. The error is reported only when the end was the field edited; a
                // changed start silently raises the end.
                if (Form.FPeriodStart.Text == string.Empty || Form.FPeriodEnd.Text == string.Empty) return;
                if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError(((DropDownEdit)sender).Name == "FPeriodEnd", "结束期不能小于起始期！");
                }
            }
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {

            base.doBeforeSchemeDataBind(e);

            // When a saved scheme carries a unit, it is applied and both lists are rebuilt before
            // any saved year is applied.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.Stype.Value = e.DataSource["stypeid"];
                FyearChange();

                FperiodChange();
            }
            // A saved year then rebuilds only the period lists for that year.
            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("ascidsnidname"))
            {
                // Semicolons in ascidsnidname are shown as slashes.
                e.DataSource["ascidsnidname"] = e.DataSource["ascidsnidname"].ToString().Replace(";", "/");
            }
        }

        /// <summary>
        /// 核算类别变更cleartext
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void StypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Changing the unit clears the chosen assist combination in both its text and its
            // value.
            Form.Acs.Text = string.Empty;
            Form.Acs.Value = string.Empty;
        }
        /// <summary>
        /// 核算单位变更相应年度信息
        /// </summary>
        private void FyearChange()
        {
            IHashObject data = new HashObject();
            // Type 0 asks for the year range of this user and unit, with no year given.
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.Stype.Value;
            data["type"] = 0;
            data["fyear"] = null;
            int fyearBegin = 0;
            int fyearEnd = 0;
            IHashObject result = Service.GetFyearOrFperiod(data);
            fyearBegin = result.GetValue<int>("minfyear");
            fyearEnd = result.GetValue<int>("maxfyear");
            ListItem item;
            // DataSource is set to null before the year items are added.
            Form.Fyear.DataSource = null;
            // One item is added for each year from minfyear to maxfyear inclusive; its value is an
            // int and its text the same number as a string.
            for (int i = fyearBegin; i <= fyearEnd; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.Fyear.Items.Add(item);
            }
            // The service's "fyear" becomes the selected year.
            Form.Fyear.Value = result.GetValue<int>("fyear");
        }
        /// <summary>
        /// 核算单位、年度变更后 更细开始期与结束期信息
        /// </summary>
        private void FperiodChange()
        {

            // Without a chosen year, the period lists are left as they are.
            if (Form.Fyear.Value == null) return;
            IHashObject data = new HashObject();
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.Stype.Value;
            // Type 1 asks for the period range of the chosen year.
            data["type"] = 1;
            data["fyear"] = Form.Fyear.Value;
            int fperiodBegin = 0;
            int fperiodEnd = 0;
            IHashObject result = Service.GetFyearOrFperiod(data);
            fperiodBegin = result.GetValue<int>("minfperiod");
            fperiodEnd = result.GetValue<int>("maxfperiod");
            ListItem item;
            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;
            for (int i = fperiodBegin; i <= fperiodEnd; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.FPeriodStart.Items.Add(item);
                // The same ListItem instance is added to both the start and the end lists.
                Form.FPeriodEnd.Items.Add(item);
            }
            // The default period is turned into a list index, e.g. minfperiod 1, maxfperiod 12 and
            // fperiod 4 give index 3, so both lists show "4".
            int selected = result.GetValue<int>("fperiod") - fperiodBegin;
            Form.FPeriodStart.SelectedIndex = selected;
            Form.FPeriodEnd.SelectedIndex = selected;
        }
        /// <summary>
        /// 核算单位变更方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStypeChange(object sender, EventArgs e)
        {
            // A new unit changes the available years, so the years are rebuilt before the periods.
            FyearChange();
            FperiodChange();
        }
        /// <summary>
        /// 年度变更方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFyearChange(object sender, EventArgs e)
        {
            // Only the periods depend on the year, so the year list is kept.
            FperiodChange();
        }

        #endregion
        public Ac_BalanceAssistCombinationConditionAction() : base() { }

        public Ac_BalanceAssistCombinationConditionAction(Ac_BalanceAssistCombinationConditionForm form)
            : base(form)
        {
        }

        protected override Ac_BalanceAssistCombinationConditionForm CreateForm()
        {
            // The form layout is loaded from the named gaml resource.
            Ac_BalanceAssistCombinationConditionForm form = GamlReader.LoadForm<Ac_BalanceAssistCombinationConditionForm>("Base/Ac_BalanceAssistCombinationCondition.gaml");
            return form;
        }
    }
}
