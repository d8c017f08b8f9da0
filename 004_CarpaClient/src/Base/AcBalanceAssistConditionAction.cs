/*
 * Collects conditions for an assisting-accounting balance report and opens that report. The fiscal
 * year list and the start and end period lists are loaded from GetFyearOrFperiod for the current
 * user and selected unit. The year must be loaded first, because the period load reads the
 * selected year. Handlers keep the period range ordered, lock the level while the checkbox is
 * ticked, and map the chosen category to the detail selector's type. Saved schemes restore these
 * controls in the same order. doSubmit validates the input, optionally saves the scheme, and opens
 * AcBalanceAssistAction with the collected data unless a "notre" parameter is present.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Account;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Base
{
    /// <summary>
    /// This action is used to handle the "/Base/AcBalanceAssist/AcBalanceAssistCondition" PageAction.
    /// </summary>
    public class AcBalanceAssistConditionAction : ReportBasePager<AcBalanceAssistConditionForm, AcBalanceAssistConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The year list is filled first because FperiodChange reads the selected year and
            // returns without loading while it is null.
            FyearChange();

            FperiodChange();            
        }
        private void FyearChange()
        {
            // Request type 0 asks for the year range; fyear is sent as null since no year is
            // chosen yet.
            HashObject data = new HashObject();
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.Stype.Value;
            data["type"] = 0;
            data["fyear"] = null;
            int minyear = 0; int maxyear = 0;
            ListItem li;
            var res=Service.GetFyearOrFperiod(data);
            minyear = res.GetValue<int>("minfyear");
            maxyear = res.GetValue<int>("maxfyear");
            Form.Fyear.DataSource = null;
            // Example: minfyear 2019 and maxfyear 2021 add the items 2019, 2020 and 2021; if the
            // minimum exceeds the maximum, no item is added.
            for (int i = minyear; i <= maxyear; i++)
            {
                li = new ListItem();
                li.Value = i;
                li.Text = i.ToString();
                Form.Fyear.Items.Add(li);
            }
            Form.Fyear.Value = res.GetValue<int>("fyear");
        }

        private void FperiodChange()
        {
            if (Form.Fyear.Value == null) return;
            HashObject data = new HashObject();
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.Stype.Value;
            // Request type 1 asks for the period range within the selected year.
            data["type"] = 1;
            data["fyear"] = Form.Fyear.Value;
            int minperiod = 0; int maxperiod = 0;
            ListItem li;
            var res=Service.GetFyearOrFperiod(data);
            minperiod = res.GetValue<int>("minfperiod");
            maxperiod = res.GetValue<int>("maxfperiod");
            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;
            for (int i = minperiod; i <= maxperiod; i++)
            {
                li = new ListItem();
                li.Value = i;
                li.Text = i.ToString();
                Form.FPeriodStart.Items.Add(li);
                // The same ListItem instance is added to both the start list and the end list.
                Form.FPeriodEnd.Items.Add(li);
            }
            // Items run upward from minperiod, so index equals period minus minperiod. For
            // example, min 1 and current 5 select index 4 in both lists, giving a one-period
            // default range.
            var currentIndex = res.GetValue<int>("fperiod") - minperiod;
            Form.FPeriodStart.SelectedIndex = currentIndex;
            Form.FPeriodEnd.SelectedIndex = currentIndex;
        }

        /// <summary>报表体统方法，验证数据是否符合规则，符合则初始化客体对象</summary>
        ///<param name="e">执行时间参数<see cref="EventArgs"/></param>
        public void doSubmit(object sender, EventArgs e)
        {
            // A blank year is the error condition checked first, before any scheme is saved or the
            // service is called.
            UIUtils.CheckError(Form.Fyear.Text == "", "请选择年度！");
            if (UserConfig.saveinput)
            {
                // When the user configuration keeps input, the current conditions are registered
                // as the default scheme before submitting.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            Carpa.Collections.IHashObject data = Form.SaveData(false, true);

            // A unit for which IsSelfVerify returns true is passed to CheckError; the unit id is
            // read from the saved data's stypeid.
            if (Service.IsSelfVerify(data.GetValue<string>("stypeid"))) UIUtils.CheckError(true, "请选择非独立核算单位！");
            // The displayed unit text is stored under cname next to the id.
            data["cname"] = Form.ddCid.Text;

            // A "notre" parameter skips opening the report, but DoOk still runs.
            if (!PageParams.ContainsKey("notre"))
            {
                // The report action is created through ObjectFactory, receives the collected
                // conditions as its PageParams, and opens as an MDI page.
                var action = ObjectFactory.Create<PageAction>(typeof(AcBalanceAssistAction));
                action.PageParams = data;
                action.ExecuteMDI();
            }

            Form.DoOk();
        }
        /// <summary>
        /// 下拉框的值改变查询年度下拉框的显示内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PeriodChange(object sender, EventArgs e)
        {
            var source = (DropDownEdit)sender;
            // When one end is picked while the other is blank, the blank end copies it; picking
            // start 3 with no end sets the end to 3.
            if (source.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (source.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                // Both texts must be present before they are parsed as integers.
                if (Form.FPeriodStart.Text == string.Empty || Form.FPeriodEnd.Text == string.Empty)
                    return;
                int from = Convert.ToInt32(Form.FPeriodStart.Text);
                int FTo = Convert.ToInt32(Form.FPeriodEnd.Text);

                // Example: start 6 and end 4 set the end to 6. CheckError receives a true
                // condition only when the end list raised the event, so moving the start past the
                // end just moves the end along.
                if (from > FTo)
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError(((DropDownEdit)sender).Name == "FPeriodEnd", "结束期不能小于起始期！");
                }
            }
        }





        /// <summary>
        /// 确定复选框置为不可用，并选中末级科目控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CheckAll(object sender, EventArgs e)
        {

            // While the box is ticked, level 9 is forced and locked; unticking unlocks the level
            // and resets it to 1.
            if (Form.LevealCheck.IsChecked)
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


        protected override void doBeforeSchemeDataBind(SelectScheme.SchemeAppEventArgs e)
        {

            base.doBeforeSchemeDataBind(e);
            // A scheme that names a unit rebuilds both the year and period lists for that unit
            // before the scheme's own year is applied.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.Stype.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }

            if (e.DataSource.ContainsKey("fyear"))
            {
                // The scheme's year then replaces the server default, and the periods are reloaded
                // for that year.
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
            // The saved checkbox is compared with the string "True"; in that case the scheme's
            // level is overwritten with 9 and locked, as in CheckAll.
            if (e.DataSource.ContainsKey("levealcheck") && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else

                Form.Leveal.IsEnabled = true;
            // The detail selector is enabled only when the scheme holds a non-empty category.
            if (e.DataSource.ContainsKey("ascids") && e.DataSource.GetValue<string>("ascids") != string.Empty)
                Form.AscIdsDetail.IsEnabled = true;
            else
                Form.AscIdsDetail.IsEnabled = false;
        }
        /// <summary>模块过滤代码设置，查询年度单击事件</summary>
        ///<param name="sender">触发事件对象</param>
        ///<param name="e">执行时间参数<see cref="EventArgs"/></param>
        public void doStypeChange(object sender, EventArgs e)
        {

            // Changing the unit clears the category and detail selections, then reloads the years
            // and periods for the new unit.
            Form.AscIds.Text = "";
            Form.AscIds.Value = "";
            Form.AscIdsDetail.Text = "";
            Form.AscIdsDetail.Value = "";
            FyearChange();
            FperiodChange();

        }
        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        internal void doAacategorytypeChange(object sender, EventArgs e)
        {
            int dtype;
            SelectorEdit aacategorytype = sender as SelectorEdit;
            // An empty category clears and disables the detail selector.
            if (aacategorytype.Value.ToString() == "")
            {
                Form.AscIdsDetail.Value = "";
                Form.AscIdsDetail.Text = "";
                Form.AscIdsDetail.IsEnabled = false;
            }
            else
            {
                dtype = Convert.ToInt32(aacategorytype.Value);
                string[] resultType = new string[] { "rmstype", "rmdtype", "rmetype", "rmbtype" };
                // Categories 1 to 4 index resultType at value minus 1, so 2 gives rmdtype. Values
                // above 4 use the custom item selector, with the category value passed in Tag.
                if (dtype > 4)
                {
                    Form.AscIdsDetail.TypeName = "assistcheckitemsdetail";
                    Form.AscIdsDetail.Tag = aacategorytype.Value;//后台用于传参
                    Form.AscIdsDetail.Params = "type=2";//自定义受控字段项选择器参数
                }
                else
                {
                    Form.AscIdsDetail.TypeName = resultType[dtype - 1];
                    if (Form.AscIdsDetail.TypeName.Equals("rmstype"))
                    {
                        // Only the rmstype selector gets the extra durl parameter.
                        Form.AscIdsDetail.Params = "durl=AcBalanceStypeItem.gaml";
                    }
                }

                Form.AscIdsDetail.IsEnabled = true;
            }


        }

        public void doDataBind(object sender, EventArgs e)
        {
            // An empty AscIds value leaves the detail selector unchanged; unlike
            // doAacategorytypeChange, this method never changes IsEnabled.
            if (Form.AscIds.Value.ToString() == "")
            {
            }
            else
            {
                int dtype = Convert.ToInt32(Form.AscIds.Value);
                string[] resultType = new string[] { "rmstype", "rmdtype", "rmetype", "rmbtype", "tebankaccount" };
                if (dtype > 4)
                {
                    Form.AscIdsDetail.TypeName = "assistcheckitemsdetail";
                    // Here Tag receives the converted int, whereas doAacategorytypeChange stores
                    // the raw selector value.
                    Form.AscIdsDetail.Tag = dtype;//后台用于传参
                    Form.AscIdsDetail.Params = "type=2";//自定义受控字段项选择器参数
                }
                else
                    Form.AscIdsDetail.TypeName = resultType[dtype - 1];
                if (Form.AscIdsDetail.TypeName.Equals("rmstype"))
                {
                    Form.AscIdsDetail.Params = "durl=AcBalanceStypeItem.gaml";
                }
            }
        }
        /// <summary>
        /// Create the form
        /// </summary>
        public AcBalanceAssistConditionAction(AcBalanceAssistConditionForm form) : base(form) { }
        public AcBalanceAssistConditionAction() : base() { }
        protected override AcBalanceAssistConditionForm CreateForm()
        {
            return GamlReader.LoadForm<AcBalanceAssistConditionForm>("Base/AcBalanceAssistCondition.gaml");
        }
    }
}
