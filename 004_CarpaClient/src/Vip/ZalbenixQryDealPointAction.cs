/*
 * Sets up a VIP card query page. Initialize limits the card selector by operator kind and shows
 * the card-reader button only for IC cards. doStat checks the date order before refreshing the
 * grid, and btnLoadClick fills the card selector from a card read in. SqlQuote doubles single
 * quotes in values put into selector filters.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Vip.Proxy;
using Carpa.Collections;
using System.Collections.Generic;

namespace CarpaClient.Vip
{
    public class ZalbenixQryDealPointAction : PageAction<ZalbenixQryDealPointForm, ZalbenixQryDealPointServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            //根据不同的情况设置查询条件
            if (AppUtils.IsJmOperator)
            {
                // Jm operators see only cards whose HandOutDept equals their branch id; others see
                // cards whose type's BranchID starts with "00001" and is bound to a branch
                // returned by FN_GetPowerRangeBCList for the user. Both filters are appended to
                // the selector's own query and refer to its alias A.
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, " AND " + string.Format("HandOutDept = '{0}'", SqlQuote(AppUtils.branchid)));
            }
            else
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, " and EXISTS (SELECT B.OrderID FROM VipCardTypes B INNER JOIN VipCardbound C ON C.CardTypeId = B.OrderID INNER JOIN FN_GetPowerRangeBCList('" + SqlQuote(AppUtils.UserID) + "','') D  ON D.branchid = C.BranchId WHERE B.BranchID LIKE '00001%' AND C.CardTypeID = A.CardTypeID )");
            }
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");         
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        private static string SqlQuote(object value)
        {
            // Null becomes an empty string; for example, ab'c becomes ab''c.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 选取完会员以后，带出该会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;
            System.Collections.IList values = objReturn.GetValue<System.Collections.IList>("returndata");
            string strId = "";
            // Each item overwrites strId, so the message shows the last item's vctypeid, or an
            // empty string when the list is empty.
            foreach (IHashObject item in values)
            {
                strId = item.GetValue<string>("vctypeid");
            }

            MessageBox.Show(strId);
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject condition = Form.SaveData();
            // Equal start and end dates pass; only a start after the end stops the query.
            if (Convert.ToDateTime(condition.GetValue<string>("startdate", "")) > Convert.ToDateTime(condition.GetValue<string>("enddate", "")))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            //点击统计显示组件进行数据查询
           Form.grid.Pager.Refresh(condition);
        }


        internal void btnLoadClick(object sender, EventArgs e)
        {         
            string vipcode = AppUtils.GetVipCardCode();
            // An empty code ends the click without a message, while a code the service cannot
            // resolve to an id shows one.
            if (string.IsNullOrEmpty(vipcode)) return;
            var vipid = this.Service.VipCardId(vipcode);
            if (string.IsNullOrEmpty(vipid))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }

            // The id and code go both into the control and into the DataController fields, so the
            // bound data that Form.SaveData later reads matches what the control shows.
            this.Form.vipcardno.Value = vipid;
            this.Form.vipcardno.Text = vipcode;
            this.Form.DataController.SetValue(Form.vipcardno.DataField, vipid);
            this.Form.DataController.SetValue(Form.vipcardno.DisplayField, vipcode);
        }

        public ZalbenixQryDealPointAction(ZalbenixQryDealPointForm form)
            : base(form)
        { }
        public ZalbenixQryDealPointAction()
        { }

        protected override ZalbenixQryDealPointForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixQryDealPointForm>("Vip/ZalbenixQryDealPoint.gaml");
        }
    }
}
