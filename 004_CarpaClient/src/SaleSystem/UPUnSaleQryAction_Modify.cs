/*
 * Handles one statistics button and two drill-down buttons. doStat checks the date range and then
 * refreshes the grid's pager with the form's data. doShowLine and doShowCSMX each open a different
 * page action in MDI with the form's current data as its parameters. Those two make no date check.
 * Initialize adds nothing to the base.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaClient.Controls;

using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public partial class UPUnSaleQryAction : PageAction<UPUnSaleQryForm, UPUnSaleQryServiceProxy>
    {
        /// <summary>
        /// 方法[Initialize]，初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 方法[doStat]，统计
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {

            // Each date is checked separately so the message names the missing one. The comparison
            // below then runs only on two non-null values.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Only a start date later than the end date is rejected. Equal dates pass, so a
            // single-day range is allowed.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject objData = Form.SaveData();
            // The pager sends objData as the query parameters and reloads the grid.
            Form.grid.Pager.Refresh(objData);
        }

        internal void doShowLine(object sender, System.EventArgs e)
        {
            PageAction pa = new UPUnSaleQryForLineAction();
            // Both drill-down handlers pass the form's unvalidated current data, so the opened
            // page gets whatever dates are entered, even empty ones.
            IHashObject objParams = Form.SaveData();
            pa.PageParams = objParams;
            pa.ExecuteMDI();
        }

        internal void doShowCSMX(object sender, System.EventArgs e)
        {
            PageAction pa = new UPUnSaleQryForDetailAction();
            IHashObject objParams = Form.SaveData();
            pa.PageParams = objParams;
            pa.ExecuteMDI();
        }
    }
}
