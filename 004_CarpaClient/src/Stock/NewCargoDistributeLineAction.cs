/*
 * Drives a paged stock distribution detail report. Initialize hides the show-zero button and
 * clears each column's footer replacement text before every grid data bind. The show-zero and
 * hide-zero handlers refresh the grid with the showzeroqty flag and, once the refresh calls back,
 * swap which of the two buttons is visible. Other handlers filter through a FilterTraveler keyed
 * on ptype, show row tips, confirm a full-report print, refresh on a unit change and open the
 * distribution input dialog.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stat;
using System;
using System.Windows.Browser;
using Carpa.Collections;
using System.Windows;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存分布明细表
    /// </summary>
    public class NewCargoDistributeLineAction : ReportBasePager<NewCargoDistributeLineForm, NewCargoDistributeLineServiceProxy>
    {
        public NewCargoDistributeLineAction(NewCargoDistributeLineForm form)
            : base(form)
        {
        }

        public NewCargoDistributeLineAction()
        {
        }

        protected override NewCargoDistributeLineForm CreateForm()
        {
            return GamlReader.LoadForm<NewCargoDistributeLineForm>("Stock/NewCargoDistributeLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // After each refresh, the two zero-quantity handlers show one of btnHiddenZero and
            // btnShowZero and hide the other; here at start only btnShowZero is hidden.
            this.Form.btnShowZero.IsVisible = false;
            this.Form.grid.BeforeDataBind += new EventHandler(grid_BeforeDataBind);
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_PRINT;
        }
        #region Action Method

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            CarpaClient.SetTipLineTraveler setTipLine = new CarpaClient.SetTipLineTraveler();
            setTipLine.Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
        }

        public void doQuery(object sender, EventArgs e)
        {
            FilterTraveler filter = new FilterTraveler("ptype");
            filter.Filter(this.Form.grid);
        }
       
        /// <summary>
        /// 显示零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryStr = new HashObject();
            queryStr["showzeroqty"] = "1";
            // The button swap runs in the callback passed to Refresh, not right after the call, so
            // the buttons change only when the refresh with showzeroqty 1 reports back.
            Form.grid.Pager.Refresh(queryStr, delegate()
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }
        /// <summary>
        /// 隐藏零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject queryStr = new HashObject();
            queryStr["showzeroqty"] = "0";
            Form.grid.Pager.Refresh(queryStr, delegate()
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden button makes this do nothing; otherwise the button's own action runs only
            // when the user confirms the large-print warning.
            if (!(sender as Button).IsVisible)
                return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate()
            {
                (sender as Button).Action.Execute();
            });
        }

        private void grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Setting FooterReplaceText to null before every bind drops any footer replacement a
            // column had, whatever set it.
            foreach (Column col in (sender as XWGrid).Columns)
                col.FooterReplaceText = null;
        }

        #endregion
        #region change
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The unit selector's value is added to the saved form data as unitconvert;
            // Value.ToString() needs Value to be non-null.
            data["unitconvert"] = Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(data);
        }

        #endregion
        protected override void SetContrlVisbileBySystem()
        {
            base.SetContrlVisbileBySystem();
            //根据基础值设置是否显示数量（小类）
            if (!isShowMulUnit)
            {
                this.Form.grid.FindColumn("sumnqty").IsVisible = false;
                this.Form.grid.FindColumn("ufullname").IsVisible = false;
            }

        }

        internal void DoSelect(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // The dialog receives only notre = 1 and none of this page's parameters, and this
            // method does not read its result.
            param["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputAction));
            action.PageParams = param;
            action.ExecuteModal();

        }
    }
}
