/*
 * Drives the historical price query page. Setup hides the branch (stype) controls when branches
 * are off and masks prices without permission. While loading, the grid layout is chosen from the
 * ntype page parameter, and once loaded the branch box is cleared if no branch was passed in. A
 * query takes the pager's existing parameters, overwrites six filter keys from the form and
 * refreshes the pager; hovering and the show-bill action open tips and the audited bill for the
 * grid.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 历史价格查询Action
    /// </summary>
    public class HistoryBjKcXjAction : PageAction<HistoryBjKcXjForm, HistoryBjKcXjServiceProxy>
    {
        #region Action 生命周期

        public override void Initialize()
        {
            base.Initialize();
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;

            // Without the base-unit price permission the price column shows "****" in place of the
            // value; an empty replacement text leaves the real price visible.
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE ? "" : "****";
        }

        #endregion

        #region 按钮事件

        public void doQuery(object sender, EventArgs e)
        {
            IHashObject parameter = Form.SaveData();
            // Starting from a clone keeps whatever other keys the pager already holds, and only
            // the six filters below are overwritten.
            IHashObject queryParameter = Form.grid.Pager.QueryParams.Clone();
            queryParameter["ptypeid"] = parameter["ptypeid"];
            queryParameter["startdate"] = parameter["startdate"];
            queryParameter["enddate"] = parameter["enddate"];
            // The form field is named orderState but the query parameter is ordertype.
            queryParameter["ordertype"] = parameter["orderState"];
            queryParameter["btypeid"] = parameter["btypeid"];
            queryParameter["stypeid"] = parameter["stypeid"];

            Form.grid.Pager.Refresh(queryParameter);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        #endregion

        #region 鼠标移动效果

        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        #endregion  

        public void doFormLoading(object sender, EventArgs e)
        {
            // ntype "bj" selects grid configuration 1; any other value selects 2.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "bj" ? 1 : 2;
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // When no stypeid arrives in the page parameters, the branch selector is cleared, both
            // its stored value and its displayed text.
            if (string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
            {
                Form.stypeFullName.Value = "";
                Form.stypeFullName.Text = "";
            }
        }

        #region 构造函数及 相关方法
        public HistoryBjKcXjAction(HistoryBjKcXjForm form)
            : base(form)
        {
        }

        public HistoryBjKcXjAction()
            : base()
        {
        }

        protected override HistoryBjKcXjForm CreateForm()
        {
            return GamlReader.LoadForm<HistoryBjKcXjForm>("QP/Stat/HistoryBjKcXj.gaml");
        }
        #endregion

        
    }
}
