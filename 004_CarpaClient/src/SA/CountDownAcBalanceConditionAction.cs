/*
 * Runs the condition dialog for the CountDownAcBalance report. It checks the scheme, the start and
 * end year and period, the branch (stype) and the currency, then opens the report page with the
 * form's data. Changing the scheme, loading the cross-year scheme selector, binding saved scheme
 * data and the base's cross-year hook all go through InitialData. That method clears the dependent
 * selectors and reloads the year lists from the service for the chosen scheme. Year handlers keep
 * the end year no earlier than the start year.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaServer.SA.Proxy;
using CarpaClient.SelectScheme;
using CarpaClient.Plug;

namespace CarpaClient.SA
{
    public class CountDownAcBalanceConditionAction : ReportBasePager<CountDownAcBalanceConditionForm, CountDownAcBalanceConditionServiceProxy>
    {
        public CountDownAcBalanceConditionAction(CountDownAcBalanceConditionForm form)
            : base(form)
        {
        }

        public CountDownAcBalanceConditionAction()
        {
        }

        protected override CountDownAcBalanceConditionForm CreateForm()
        {
            return GamlReader.LoadForm<CountDownAcBalanceConditionForm>("SA/CountDownAcBalanceCondition.gaml");
        }

        #region 根据跨期情况进行确定期间的设置
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Set before base.Initialize runs, so the base already sees it during initialization.
            IsBeyondYear = true;
            base.Initialize();
            //分支机构必填
            if (Form.StypePanel.IsVisible)
            {
                Form.Stype.Required = true;
            }
        }

        protected override void doLoadBeyondYearAfter()
        {
            IHashObject par = new HashObject();
            // Passes the cross-year scheme's id, as doSelectorLoaded does, so the year lists match
            // that scheme when the base calls this hook.
            par["schemeid"] = Form.BeyondYearScheme.Value;
            InitialData(par);
        }
        #endregion


        #region  UI方法

        public void doSubmit(object sender, EventArgs e)
        {
            IHashObject pagerArgs = Form.SaveData(false, true);
            UIUtils.CheckError(pagerArgs.GetValue<string>("schemeid") == "", "请选择查询方案!");
            UIUtils.CheckError(pagerArgs.GetValue<string>("sfyear") == "", "请选择查询开始年度!");
            UIUtils.CheckError(pagerArgs.GetValue<string>("sfperiod") == "", "请选择查询开始期间!");
            UIUtils.CheckError(pagerArgs.GetValue<string>("efyear") == "", "请选择查询结束年度!");
            UIUtils.CheckError(pagerArgs.GetValue<string>("efperiod") == "", "请选择查询结束期间!");

            // The start must not come after the end. For example, year 5 period 12 to year 6
            // period 1 passes because the years differ, while year 6 period 5 to year 6 period 3
            // fails the next check.
            UIUtils.CheckError(pagerArgs.GetValue<int>("sfyear") > pagerArgs.GetValue<int>("efyear"), "查询结束年度不能够小于开始年度！");
            UIUtils.CheckError(pagerArgs.GetValue<int>("sfyear") == pagerArgs.GetValue<int>("efyear") && pagerArgs.GetValue<int>("sfperiod") > pagerArgs.GetValue<int>("efperiod"), "查询结束年度和开始年度相同时结束期间不能小于开始期间！");

            // Stype is demanded only while its panel is visible, the same condition under which
            // Initialize marks it Required.
            UIUtils.CheckError(Form.StypePanel.IsVisible && pagerArgs.GetValue<string>("stypeid") == "", "请选择分支机构!");
            UIUtils.CheckError(pagerArgs.GetValue<string>("cid") == "", "请选择币种!");

            if (UserConfig.saveinput)
            {
                IsBeyondYear = true;
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // A notre page parameter suppresses opening the report. Otherwise a
            // CountDownAcBalanceAction gets the form's saved data as its page parameters and is
            // opened as an MDI page.
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(CountDownAcBalanceAction));
                pageAction.PageParams = Form.SaveData();
                pageAction.ExecuteMDI();
            }
            Form.DoOk();
        }

        /// <summary>
        /// 自动取最大期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFyearChange(object sender, EventArgs e)
        {
            // One handler serves both year selectors, and the sender's Name tells which one
            // changed. If start is 6 and end is changed to 5, start is reset to 5 and an error is
            // raised. If start was the one changed, end is silently raised to match.
            DropDownEdit edit = (DropDownEdit)sender;
            if (Form.SFyear.Text != "" && Form.EFyear.Text != "")
            {
                if (edit.Name == "EFyear")
                {
                    if (Convert.ToInt32(Form.SFyear.Text) > Convert.ToInt32(Form.EFyear.Text))
                    {
                        Form.SFyear.Text = Form.EFyear.Text;
                        UIUtils.CheckError(true, "结束期不能小于起始期!");
                    }
                }
                else
                {
                    if (Convert.ToInt32(Form.SFyear.Text) > Convert.ToInt32(Form.EFyear.Text))
                    {
                        Form.EFyear.Text = Form.SFyear.Text; 
                    }
                }
            }
        }

        public void CheckAll(object sender, EventArgs e)
        {
            // When checked, Leveal is fixed at 9 and locked; when unchecked, it is unlocked and
            // reset to 1.
            if (Form.LevealCheck.IsChecked == true)
            {
                Form.Leveal.Value = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
            {
                Form.Leveal.IsEnabled = true;
                Form.Leveal.Value = 1;
            }
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            IHashObject para = e.DataSource;
            // Null data means there is nothing to restore, so the selectors and year lists are
            // left unchanged.
            if (para == null)
                return;
            // Saved data holds the checkbox as the string True. When it is set, the bound leveal
            // value is forced to 9 to match CheckAll before the year lists are reloaded from the
            // same data.
            if (para.ContainsKey("levealcheck") && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
            {
                Form.Leveal.IsEnabled = true;
            }
            InitialData(e.DataSource);
        }

        public void doStypeChange(object sender, EventArgs e)
        {
        }
        #endregion

        #region 其它方法
        public void doFyearChange(object sender, EventArgs e)
        {
        }
        #region 获得前期年度
        internal void SFYearChange(object sender, EventArgs e)
        {
            // When the end year is below the start year, both Text and Value of the end selector
            // are copied from the start.
            IHashObject par = Form.SaveData(true, true);
            if (par.GetValue<int>("efyear") < par.GetValue<int>("sfyear"))
            {
                Form.EFyear.Text = Form.SFyear.Text;
                Form.EFyear.Value = Form.SFyear.Value;
            }
        }
        #endregion

        internal void doSchemeChange(object sender, EventArgs e)
        {
            IHashObject para = Form.SaveData(true, true);
            IHashObject par = new HashObject();
            // Only schemeid is passed on, so the year lookup depends on the scheme alone.
            par["schemeid"] = para["schemeid"];
            InitialData(par);
        }

        private void InitialData(IHashObject par)
        {
            // Stype, atype and currency are emptied so that no choice made before the scheme
            // change stays selected. The service's single list then feeds both year selectors.
            Form.SFyear.DataSource = null;
            Form.EFyear.DataSource = null;
            Form.Stype.Text = "";
            Form.Stype.Value = "";
            Form.Atype.Text = "";
            Form.Atype.Value = "";
            Form.Cid.Text = "";
            Form.Cid.Value = "";

            IList fyears = Service.GetAllFyear(par);
            Form.SFyear.DataSource = fyears;
            Form.EFyear.DataSource = fyears;
        }
        #endregion

        #region 加载跨期方案的查询时间
        internal void doSelectorLoaded(object sender, SelectorLoadedEventArgs e)
        {
            // Without a chosen cross-year scheme there is nothing to load, so the year lists stay
            // as they are.
            if (Form.BeyondYearScheme.Value == null || Form.BeyondYearScheme.Value == "")
                return;
            //加载跨期方案的年度和期间
            IHashObject par = new HashObject();
            par["schemeid"] = Form.BeyondYearScheme.Value;
            InitialData(par);
        }
        #endregion
    }
}
