/*
 * Runs a balance query dialog in which the unit (Stype), year and start/end period drop-downs are
 * filled from ranges the service returns. Initialize fills the years and then the periods. A Stype
 * change refills both lists, and a year change refills only the periods. When a saved scheme is
 * applied, its unit, level and year are restored and the lists are refilled in the same order. On
 * submit the dialog opens the Ac_BalanceAction report with the form data, unless PageParams holds
 * "notre", and then closes.
 */
using System;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using Carpa;
using CarpaClient.Plug;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    public class Ac_BalanceQueryConditionAction : ReportBasePager<Ac_BalanceQueryConditionForm, Ac_BalanceQueryConditionServiceProxy>
    {
        public Ac_BalanceQueryConditionAction(Ac_BalanceQueryConditionForm form)
            : base(form)
        {
        }

        public Ac_BalanceQueryConditionAction()
        {
        }

        protected override Ac_BalanceQueryConditionForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_BalanceQueryConditionForm>("Base/Ac_BalanceQueryCondition.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The order matters: FperiodChange reads the Fyear value that FyearChange sets, and it
            // returns early while that value is null.
            FyearChange();
            FperiodChange();
        }

        private void FyearChange()
        {
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.Stype.Value;
            // Type 0 asks for the year range, so fyear is left null. FperiodChange sends type 1
            // along with the chosen year.
            param["type"] = 0;
            param["fyear"] = null;
            int minyear = 0;
            int year = 0;
            ListItem listitem;
            IHashObject info = Service.GetFyearOrFperiod(param);
            minyear = info.GetValue<int>("minfyear");
            year = info.GetValue<int>("maxfyear");
            Form.Fyear.DataSource = null;
            // One item is added per year, with both minfyear and maxfyear included. If the minimum
            // exceeds the maximum, no items are added.
            for (int i = minyear; i <= year; i++)
            {
                listitem = new ListItem();
                listitem.Value = i;
                listitem.Text = i.ToString();
                Form.Fyear.Items.Add(listitem);
            }
            // The year the service returns in fyear becomes the selected year.
            Form.Fyear.Value = info.GetValue<int>("fyear");
        }
         
        private void FperiodChange()
        {
            if (Form.Fyear.Value == null)
                return;
            IHashObject param = new HashObject();
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = Form.Stype.Value;
            param["type"] = 1;
            param["fyear"] = Form.Fyear.Value;
            int minperiod = 0;
            int period = 0;
            ListItem listItem;
            IHashObject info = Service.GetFyearOrFperiod(param);
            minperiod = info.GetValue<int>("minfperiod");
            period = info.GetValue<int>("maxfperiod");
            Form.FPeriodStart.DataSource =null;
            Form.FPeriodEnd.DataSource = null;
            // The same ListItem instance is added to both the start list and the end list.
            for (int i = minperiod; i <= period; i++)
            {
                listItem = new ListItem();
                listItem.Value = i;
                listItem.Text = i.ToString();
                Form.FPeriodStart.Items.Add(listItem);
                Form.FPeriodEnd.Items.Add(listItem);
            }
            // The index is the offset from the first period. For example, minperiod 1 and fperiod
            // 4 give index 3, the item for period 4, and both drop-downs start on it.
            int sindex = (info.GetValue<int>("fperiod")-minperiod);
            Form.FPeriodStart.SelectedIndex = sindex; 
            Form.FPeriodEnd.SelectedIndex = sindex;
        }

        public void doSubmit(object sender, EventArgs e)
        {
            // An empty year text is rejected before anything is saved or opened.
            UIUtils.CheckError( Form.Fyear.Text == "", "请选择年度！");
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With "notre" in PageParams, no report opens and the dialog only closes.
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_BalanceAction));
                action.PageParams = Form.SaveData(false, true);
                action.ExecuteMDI();
            }
            Form.DoOk();
        }

        public void PeriodChange(object sender, EventArgs e)
        {
            DropDownEdit dc = (DropDownEdit)sender; 
            // If one period is left empty, it copies the one just changed. When both are set, a
            // start larger than the end moves the end up, so start 5 and end 3 gives end 5. The
            // error is raised only when the user changed the end.
            if (dc.Name.Equals("FPeriodStart") && string.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {
                Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (dc.Name.Equals("FPeriodEnd") && string.IsNullOrEmpty(Form.FPeriodStart.Text))
            {
                Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                if (Form.FPeriodStart.Text == string.Empty || Form.FPeriodEnd.Text == string.Empty)
                {
                    return;
                }
                else if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError((((DropDownEdit)sender).Name == "FPeriodEnd"), "结束期不能小于起始期！");
                }
            }
        }

        public void CheckAll(object sender, EventArgs e)
        {
            if (Form.LevealCheck.IsChecked)
            {
                // Checking "all levels" fixes Leveal at 9 and locks it. Unchecking resets it to 1.
                Form.Leveal.Value = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
            {
                Form.Leveal.IsEnabled = true;
                Form.Leveal.Value = 1;
            }
        }
        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // The saved levealcheck value is compared as the string "True".
            if (e.DataSource.ContainsKey("levealcheck") && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else
            {
                Form.Leveal.IsEnabled = true;
            }

            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                // The unit is restored first, with years and periods refilled, and only then is
                // the saved year applied and the periods refilled for it.
                Form.Stype.Value = e.DataSource["stypeid"];
                FyearChange();
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("fyear"))
            {
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }

        }

        public void doStypeChange(object sender, EventArgs e)
        {
            FyearChange();
            FperiodChange();
        }
        public void doFyearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        internal void doShowQueryButton(object sender, EventArgs e)
        {
            // The arrow text follows the panel's visibility after the toggle.
            Form.hpIsShowQuery.IsVisible = !Form.hpIsShowQuery.IsVisible;
            Form.ShowQueryButton.Text = Form.hpIsShowQuery.IsVisible ? "︾" : "︽";
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            // The query panel starts hidden when the form loads.
            Form.hpIsShowQuery.IsVisible = false;
        }
    }
}
