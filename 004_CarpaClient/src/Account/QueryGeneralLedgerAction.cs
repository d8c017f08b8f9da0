/*
 * Collects general ledger query input. It fills the fiscal year list and the start and end period
 * lists from GetFyearOrFperiod for the current user and unit. FyearChange must run before
 * FperiodChange, because the periods are fetched for Form.Fyear.Value. A unit change goes through
 * the asynchronous GetCurrentPeroidDate. If the unit has periods, the lists are rebuilt; if not,
 * the periods and unit are cleared and a message is shown. Loading a saved scheme re-runs the same
 * rebuild. On confirm, the form data opens GeneralLedgerAction unless notre is present.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.SelectScheme;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class QueryGeneralLedgerAction : ReportBasePager<QueryGeneralLedgerForm, QueryGeneralLedgerServiceProxy>
    {        
        public override void Initialize()
        {
            base.Initialize();
            // When produceName is "V3", the unit selector is hidden.
            if (AppUtilsClient.produceName == "V3")
                Form.StypeId.IsVisible = false;
            // The year must be loaded first, because FperiodChange reads Form.Fyear.Value and
            // returns early when it is null.
            FyearChange();
            FperiodChange();            
        }
        /// <summary>
        /// 会计年改变
        /// </summary>
        private void FyearChange()
        {
            IHashObject data = new HashObject();
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.StypeId.Value;
            // A type of 0 with a null fyear asks the service for the year range and the current
            // year.
            data["type"] = 0;
            data["fyear"] = null;
            int minfyear = 0,maxfyear = 0;
            ListItem item;
            var fyearOrperiod = Service.GetFyearOrFperiod(data);
            minfyear = fyearOrperiod.GetValue<int>("minfyear");
            maxfyear = fyearOrperiod.GetValue<int>("maxfyear");
            Form.Fyear.DataSource = null;
            // Adds one item per year from minfyear to maxfyear inclusive; for example, 2019 to
            // 2021 gives three items. If maxfyear is below minfyear, no items are added.
            for (int i = minfyear; i <= maxfyear; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.Fyear.Items.Add(item);
            }
            // Selects the current year reported by the service.
            Form.Fyear.Value = fyearOrperiod.GetValue<int>("fyear");
        }
        /// <summary>
        /// 会计期间改变
        /// </summary>
        private void FperiodChange()
        {
            // Without a selected year, no period request is made and both period lists stay as
            // they were.
            if (Form.Fyear.Value == null) return ;
            IHashObject data = new HashObject();
            data["etypeid"] = UserInfo.UserID;
            data["stypeid"] = Form.StypeId.Value;
            // A type of 1 asks for the period range and current period of the given fyear.
            data["type"] = 1;
            data["fyear"] = Form.Fyear.Value;

            int minfperiod = 0, maxfperiod = 0,fperiod=0;
            ListItem item;
                        
            var fyearOrperiod = Service.GetFyearOrFperiod(data);
            minfperiod = fyearOrperiod.GetValue<int>("minfperiod");
            maxfperiod = fyearOrperiod.GetValue<int>("maxfperiod");

            Form.FPeriodStart.DataSource = null;
            Form.FPeriodEnd.DataSource = null;
            for (int i = minfperiod; i <= maxfperiod; i++)
            {
                item = new ListItem();
                item.Value = i;
                item.Text = i.ToString();
                Form.FPeriodStart.Items.Add(item);
                // The same ListItem is added to both lists, so start and end offer identical
                // periods.
                Form.FPeriodEnd.Items.Add(item);
            }
            // SelectedIndex is an offset from minfperiod. For example, minfperiod 1 and fperiod 4
            // give index 3, which selects period 4 in both lists.
            fperiod = fyearOrperiod.GetValue<int>("fperiod") - minfperiod;
            Form.FPeriodStart.SelectedIndex = fperiod;
            Form.FPeriodEnd.SelectedIndex = fperiod;
          
        }
        #region url:QueryGeneralLedgerAction/CheckAll 全选
        public void CheckAll(object sender, EventArgs e)
        {
            // When ticked, Leveal is locked at "9"; when unticked, it is editable and reset to
            // "1".
            Form.Leveal.IsEnabled = !Form.LevealCheck.IsChecked;
            Form.Leveal.Text = Form.LevealCheck.IsChecked ? "9" : "1";
        }
        #endregion
        #region url:QueryGeneralLedgerAction/PeriodChange 会计期间
        public void PeriodChange(object sender, EventArgs e)
        {
            var control = sender as DropDownEdit;
            // When one end is picked while the other is empty, the empty end takes the same
            // period.
            if (control.Name.Equals("FPeriodStart") && String.IsNullOrEmpty(Form.FPeriodEnd.Text))
            {                
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
            }
            else if (control.Name.Equals("FPeriodEnd") && String.IsNullOrEmpty(Form.FPeriodStart.Text))
            {                
                    Form.FPeriodStart.Text = Form.FPeriodEnd.Text;
            }
            else
            {
                // Moving the start past the end pulls the end up silently; for example, start 5
                // with end 3 sets end to 5.
                if (control.Name.Equals("FPeriodStart") && Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                else if (Convert.ToInt32(Form.FPeriodStart.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
                {
                    // When the end is moved below the start, the end is reset to the start and the
                    // error message is raised.
                    Form.FPeriodEnd.Text = Form.FPeriodStart.Text;
                    UIUtils.CheckError(true, "结束期不能小于起始期！");
                }
            }
            
        }
        #endregion
        #region url:QueryGeneralLedgerAction/doConfirm 确认        
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);            
            // If IsSelfVerify returns true for the chosen stypeid, CheckError receives true with
            // the independent-unit message.
            if (Service.IsSelfVerify(data.GetValue<string>("stypeid")))
                UIUtils.CheckError(true, "请选择独立核算单位！");
           
            // The input is saved as the default scheme before the notre check, so this also
            // happens when no ledger page opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (!PageParams.ContainsKey("notre"))
            {
                // FormParams is cleared before the ledger page opens.
                FormParams.Clear();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(GeneralLedgerAction));
                // The ledger page receives the year under both year and fyear.
                data["year"] = data["fyear"];
                action.PageParams = data;
                action.ExecuteMDI();
              
            }

        }
        #endregion
        #region url:QueryGeneralLedgerAction/doBeforeSchemeDataBind 方案数据绑定        
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            
            // A saved levealcheck of "True" forces leveal to 9 and locks the field; any other case
            // unlocks it.
            if (e.DataSource.ContainsKey("levealcheck") && e.DataSource.GetValue<string>("levealcheck").Equals("True"))
            {
                e.DataSource["leveal"] = 9;
                Form.Leveal.IsEnabled = false;
            }
            else Form.Leveal.IsEnabled = true;
            // A saved unit rebuilds the year list and then the periods for that unit.
            if (e.DataSource.ContainsKey("stypeid") && e.DataSource["stypeid"] != "")
            {
                Form.StypeId.Value = e.DataSource["stypeid"];
                //核算单位改变
                FyearChange();
                FperiodChange();
            }
            if (e.DataSource.ContainsKey("fyear"))
            {
                // A saved year replaces the year chosen above, and its periods are rebuilt.
                Form.Fyear.Value = e.DataSource["fyear"];
                FperiodChange();
            }
        }
        #endregion
        #region url:QueryGeneralLedgerAction/doStypeChange 核算单位改变
        public void doStypeChange(object sender, EventArgs e)
        {
            // The result arrives asynchronously in CurrentPeriodLoaded; the lists are not touched
            // until then.
            Service.GetCurrentPeroidDate((string)Form.StypeId.Value, new WebServiceSucceedEventHandler<IHashObject>(this.CurrentPeriodLoaded));
        }
        #endregion
        #region url:QueryGeneralLedgerAction/doYearChange 会计年改变
        public void doYearChange(object sender, EventArgs e)
        {
            FperiodChange();
        }

        #endregion

        #region 构造

        public QueryGeneralLedgerAction(QueryGeneralLedgerForm form)
            : base(form)
        {
        }

        public QueryGeneralLedgerAction()
        {
        }

        #endregion
        #region 窗体

        protected override QueryGeneralLedgerForm CreateForm()
        {
            return GamlReader.LoadForm<QueryGeneralLedgerForm>("Account/QueryGeneralLedger.gaml");
        }

        #endregion

        private void CurrentPeriodLoaded(IHashObject data)
        {
            // If ishasperiod is 1, the year and period lists are rebuilt for the new unit;
            // otherwise both periods and the unit text are cleared, and the service's msg is
            // shown.
            if (data.GetValue<int>("ishasperiod") == 1)
            {
                FyearChange();
                FperiodChange();
            }
            else
            {
                Form.FPeriodStart.Text = "";
                Form.FPeriodEnd.Text = "";
                Galbenia.Windows.Common.MessageBox.Show(data.GetValue<string>("msg"));
                Form.StypeId.Text = "";
            }
        }
    }
}
