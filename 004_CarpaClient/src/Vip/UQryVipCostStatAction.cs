/*
 * Sets up a VIP cost statistics query page. It narrows the card-type selector by branch rules,
 * then narrows the card-number selector once a card type is picked, and refreshes the result grid
 * with the form's values. Initialize must run first: it attaches the card-type change handler and
 * shows the load button only when AppUtils.IsVipICCard is true. The load handler reads a card
 * code, resolves it to an id through the service, and writes both into the card-number field.
 */
using System;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Vip.Proxy;

namespace CarpaClient.Vip
{
    public class UQryVipCostStatAction : PageAction<UQryVipCostStatForm, UQryVipCostStatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // IsJmOperator users see only card types bound to their own branch. Other users see
            // types bound to any branch that FN_GetPowerRangeBCList returns for their user id.
            if (AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " And EXISTS (SELECT CardTypeId FROM  dbo.VipCardbound WHERE BranchId = '" + SqlText(AppUtils.branchid) + "' AND CardTypeId = OtypeId)");
            }
            else SelectorUtils.SetSelectorSqlForWhere(Form.sOtype, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + SqlText(AppUtils.UserID) + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            Form.sOtype.Change += new EventHandler(sOtype_Change);
            Form.btnLoad.IsVisible = AppUtils.IsVipICCard;
        }

        void sOtype_Change(object sender, EventArgs e)
        {
            long cardTypeId;
            // An empty or non-numeric selection leaves the card-number filter as it was. Because
            // the value is parsed into a long, only digits are formatted into the SQL.
            if (!long.TryParse(Convert.ToString(Form.sOtype.Value), out cardTypeId)) return;
            if (AppUtils.IsJmOperator)
                SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = {0} AND HandOutDept = '{1}'", cardTypeId, SqlText(AppUtils.branchid)));
            else SelectorUtils.SetSelectorSqlForWhere(Form.vipcardno, string.Format("AND CardTypeId = {0}", cardTypeId));

        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null comes back as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject queryValues = Form.SaveData(); ;
            // The grid is not refreshed when the start date is later than the end date.
            if (Convert.ToDateTime(queryValues.GetValue<string>("startdate", "")) > Convert.ToDateTime(queryValues.GetValue<string>("enddate", "")))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            Form.grid.Pager.Refresh(queryValues);
        }

        internal void btnLoadClick(object sender, EventArgs e)
        {
            string cardcode = AppUtils.GetVipCardCode();
            // An empty card code ends the method with no message. An unknown card produces an
            // error message instead.
            if (string.IsNullOrEmpty(cardcode)) return;
            string vipcardid = Service.VipCardId(cardcode);
            if (string.IsNullOrEmpty(vipcardid))
            {
                MessageBox.Show("错误：不存在此卡！");
                return;
            }
            // Both the control and the DataController get the id and the code, so the shown text
            // and the saved form data agree.
            Form.vipcardno.Value = vipcardid;
            Form.vipcardno.Text = cardcode;
            Form.DataController.SetValue(Form.vipcardno.DataField, vipcardid);
            Form.DataController.SetValue(Form.vipcardno.DisplayField, cardcode);
        }

        public UQryVipCostStatAction(UQryVipCostStatForm form) : base(form) { }
        public UQryVipCostStatAction() { }

        protected override UQryVipCostStatForm CreateForm()
        {
            return GamlReader.LoadForm<UQryVipCostStatForm>("Vip/UQryVipCostStat.gaml");
        }

    }
}
