/*
 * Drives the order-alarm page: it fills the alarm-type radio list from the user's sale and
 * purchase permissions, then loads the selected kind of order alarm from the service for the typed
 * number of days. The label of the selected item decides which service call runs and which binder
 * class fills the grid. Delay, reset, cancel and Enter-in-the-days-box handlers all end by calling
 * DoOrderChange again with the type list, so the grid is reloaded with the current type and day
 * count after each change.
 */
namespace CarpaClient.PersonalHomePage {
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Vch;
    using CarpaServer.PersonalHomePage.Proxy;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;


    public class OrderAlarmAction : PageAction<OrderAlarmForm, OrderAlarmServiceProxy> {

        public OrderAlarmAction(OrderAlarmForm form) : base(form) {
        }

        public OrderAlarmAction() {
        }

        protected override OrderAlarmForm CreateForm() {
            return GamlReader.LoadForm<OrderAlarmForm>("PersonalHomePage/OrderAlarm.gaml");
        }

        /// <summary>
        /// 初始化输入操作
        ///</summary>
        public override void Initialize() {
            base.Initialize();
            // The type list must be built before DoOrderChange below, because that method reads
            // the selected entry out of ListItems.
            checkBoxAlermListLimt();
           this.Form.orderGrid.FindColumn("sfullname").IsVisible = SysData.IfSType;

            DoOrderChange(this.Form.alermType, null);
            Size size = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            // Keeps the grid 260 pixels narrower than the host area.
            this.Form.orderGrid.Width = size.Width - 260;
        }

        /// <summary>
        /// 判断报警类型选择列表权限
        /// </summary>
        private void checkBoxAlermListLimt() {
            Dictionary<string, bool> limits = new Dictionary<string, bool>();
            limits.Add("销售订单报警", Limit.LIMIT_SALE_ORDER_ALERM);
            limits.Add("采购订单报警", Limit.LIMIT_BUY_ORDER_ALERM);
            string listItems = ReturnListItems(limits);
            if (listItems.Length > 0) {
                // Drops the trailing comma that ReturnListItems leaves after the last entry.
                this.Form.alermType.ListItems = listItems.Substring(0, listItems.Length - 1);
            }
        }

        /// <summary>
        /// 构建可选择类型
        /// </summary>
        private string ReturnListItems(Dictionary<string, bool> items) {
            if (items == null) return "";
            int i = 0;
            string listItmes = "";
            foreach (var item in items) {
                if (item.Value == false) { continue; }
                listItmes += i.ToString() + "=" + item.Key + ",";
                i++;
            }
            return listItmes;
        }

        /// <summary>
        /// 切换订单报警
        /// </summary>
        internal void DoOrderChange(object sender, EventArgs e) {
            // Takes the entry at SelectedIndex from the comma-separated list, e.g. index 1 of
            // "0=销售订单报警,1=采购订单报警" gives "1=采购订单报警", and result[1] is the label matched below.
            string sValue = ((RadioButtonList)sender).ListItems.Split(',')[((RadioButtonList)sender).SelectedIndex];
            string[] result = sValue.Split('=');
            // An empty days box is treated as 0 days.
            int alermDay=(this.Form.alermDay.Value==null)?0:Convert.ToInt32(this.Form.alermDay.Value);
            switch (result[1]) {
                case "采购订单报警":
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.BuyOrderAlerm(alermDay, list =>
                    {
                        BuyorderAlerm lm = new BuyorderAlerm(this);
                        lm.SetDatasource = list;
                        lm.DataSourceBinding();
                    });
                    break;
                // Any label other than the purchase one, including the sale label, loads
                // sale-order alarms.
                default:
                    Service.ShowWaiting(this.Form, "请稍候...");
                    Service.SaleOrderAlerm(alermDay, list =>
                    {
                        SaleorderAlerm lm = new SaleorderAlerm(this);
                        lm.SetDatasource = list;
                        lm.DataSourceBinding();
                    });
                    break;

            }

        }

        /// <summary>
        /// 提前预警
        /// </summary>
        internal void DoDelayAlert(object sender, EventArgs e) {

            // Delay handling is done by J_SaleOrderAlertBaseAction against this grid; the callback
            // reloads the alarms once it finishes.
            ObjectFactory.Create<J_SaleOrderAlertBaseAction>(typeof(J_SaleOrderAlertBaseAction)).DelayAlertFun(sender, e, this.Form.orderGrid, () => { DoOrderChange(this.Form.alermType, null); });
        }

        /// <summary>
        /// 复位预警
        /// </summary>
        internal void doResetAlert(object sender, EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ResetAlertBaseAction));
            // Index 0 is sent as "sale" and every other index as "buy"; the remaining filters are
            // blank.
            action.PageParams["type"] = this.Form.alermType.SelectedIndex == 0 ? "sale" : "buy";
            action.PageParams["stypeid"] = "";
            action.PageParams["startdate"] = "";
            action.PageParams["enddate"] = "";
            action.PageParams["reachdate"] = "";
            action.PageParams["dealbtypeid"] = "";
            action.PageParams["etypeid"] = "";
            action.PageParams["ktypeid"] = "";
            action.PageParams["billCode"] = "";
            action.ExecuteModal(Form);
            // Reloads the alarms when the modal reset form closes.
            action.Form.Closed += new EventHandler((s1, e1) => { DoOrderChange(this.Form.alermType, null); });
        }

        /// <summary>
        /// 取消订单预警
        /// </summary>
        internal void doCancelAlert(object sender, EventArgs e) {
            IHashObject data = this.Form.orderGrid.SelectedRowData;
            // Does nothing when no grid row is selected.
            if (data == null) return;
            IHashObject condition = new HashObject();
            condition["billnumberid"] = data["billnumberid"];
            int alermDay = (this.Form.alermDay.Value == null) ? 0 : Convert.ToInt32(this.Form.alermDay.Value);
            new J_SaleOrderAlertBaseServiceProxy().CancelAlertSave(condition, result =>
            {
                Galbenia.Windows.Common.MessageBox.Show("订单【" + data["billcode"].ToString() + "】" + result["msg"].ToString(), () =>
                {
                    // The list is reloaded only when the service returns re = 0, after the user
                    // closes the message.
                    if (result.GetValue<int>("re") == 0) {
                        DoOrderChange(this.Form.alermType, null);
                    }
                });
            });
        }

        /// <summary>
        /// Pressing Enter in the days box reloads the current alarm type with the new day count.
        /// </summary>
        internal void DoAlermDayEnterPress(object sender, EnterPressEventArgs e) {

            DoOrderChange(this.Form.alermType, e);
        }
    }
}
