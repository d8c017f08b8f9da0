/*
 * Shows a statistics grid that the user filters by product, date range, order state, customer and
 * store. It opens the source bill of a row, shows row tooltips, and hides or masks columns by
 * system setting and permission.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using Carpa.Net;

namespace CarpaClient.QP.Stat
{
	public class StatVkInfoAction : PageAction<StatVkInfoForm, CarpaServer.QP.Stat.Proxy.StatVkInfoServiceProxy>
	{
        public StatVkInfoAction(StatVkInfoForm form) : base(form)
        {
        }

        public StatVkInfoAction()
        {
        }

        protected override StatVkInfoForm CreateForm()
        {
            return GamlReader.LoadForm<StatVkInfoForm>("QP/Stat/StatVkInfo.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
            // The store picker and the stypeid column are shown only when SysData.IfSType is set.
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // Unit prices show as "****" when the user lacks the base-unit-price permission.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE ? "" : "****";
		}

        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject getHash = Form.SaveData();
            // The pager's existing query is cloned so that keys the form does not supply survive.
            // Only the six fields below are overwritten.
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["ptypeid"] = getHash["ptypeid"];
            param["startdate"] = getHash["startdate"];
            param["enddate"] = getHash["enddate"];
            // The form's orderState value is sent under the key ordertype.
            param["ordertype"] = getHash["orderState"];
            param["btypeid"] = getHash["btypeid"];
            param["stypeid"] = getHash["stypeid"];
            Form.grid.Pager.Refresh(param);
        }

        /// <summary>
        /// 关联单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        //双击事件行不触发doLoaded方法，特解决此问题，手写方法。
        public void doFormLoaded(object sender, EventArgs e)
        {
            // When no store id was passed in, the store picker is cleared in both Value and Text
            // so that no leftover store is shown.
            if (string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
            {
                Form.stypeFullName.Value = "";
                Form.stypeFullName.Text = "";
            }
        }
	}
}
