/*
 * Runs a paged stock distribution report on a multi-header grid with a separate customer pager.
 * Initialize hides the show-zero button, hooks BeforeDataBind to reset footer text, and hides the
 * sort button when no sortable quantity or cost column is visible to the user. Query, hide or show
 * zero, unit change and sort each refresh the grid's pager with different parameters. Some of
 * those parameters are also kept in PageParams, where the sort refresh picks them up.
 * Double-clicking a row opens an item search dialog for that product.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Stock
{
    public class StockDistributingLineAction : ReportBasePager<StockDistributingLineForm, StockDistributingLineServiceProxy>
	{
        public StockDistributingLineAction(StockDistributingLineForm form)
            : base(form)
        {
        }

        public StockDistributingLineAction()
        {
        }

        protected override StockDistributingLineForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributingLineForm>("Stock/StockDistributingLine.gaml");
        }

        #region 初始化页面
        public override void Initialize()
        {
            base.Initialize();
            // The hide and show zero buttons start in this state, and the two zero handlers swap
            // them after each refresh.
            this.Form.btnShowZero.IsVisible = false;
            // The handler clears any blank footer set by doSummaryLoaded, so a later bind that has
            // rows shows normal footers again.
            this.Form.grid.BeforeDataBind += new EventHandler(grid_BeforeDataBind);

            // The sort button stays only if a quantity column is visible, or a cost column is
            // visible and the user has LIMIT_CHECKCOSTPRICE. For example, a visible nqty column
            // keeps the button even without cost rights.
            if (!this.Form.grid.Columns["总计账面库存"].IsVisible && !this.Form.grid.Columns["nqty"].IsVisible
                &&  (!this.Form.grid.Columns["总计成本均价"].IsVisible || !Limit.LIMIT_CHECKCOSTPRICE)            //权限控制总计成本均价和总成本金额，均为不可见时，不能排序
                && (!this.Form.grid.Columns["总计成本金额"].IsVisible || !Limit.LIMIT_CHECKCOSTPRICE)
                )         
            {
                this.Form.btnorderby.IsVisible = false;
            }
        }
        #endregion

        #region 报表功能导入/导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT;
        }
        #endregion

        #region 查询事件
        public void doQuery(object sender, EventArgs e)
        {
            // The filter helper calls RefreshByFilterRange back with the code, name and entry code
            // it gathered.
            CommonHelper.GetBaseFilterRange("ptype", RefreshByFilterRange);
        }

        private void RefreshByFilterRange(string usercode, string fullname, string entrycode)
        {
            // The pager's current query is cloned and the filter is written into the clone. The
            // filter also goes into PageParams, so the sort refresh, which uses PageParams, keeps
            // it.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["usercode"] = usercode;
            queryParams["fullname"] = fullname;
            queryParams["entrycode"] = entrycode;
            this.PageParams["usercode"] = usercode;
            this.PageParams["fullname"] = fullname;
            this.PageParams["entrycode"] = entrycode;
            this.Form.grid.Pager.Refresh(queryParams);
        }
        #endregion

        #region 当前页
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // Passes the grid and the intBpageNo key to the shared pager-index handler.
            new MultiHeadPagerEvent().doPagerIndexChanged((sender as DataPager), "intBpageNo", this.Form.grid);
        }
        #endregion

        #region 页面加载事件
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, this.Form.pgCustomer);

            // With no rows, every footer is set to a single space instead of its usual text.
            if (!(((sender as XWGrid).SaveData() as ICollection).Count > 0))
            {               
                foreach (Column column in (sender as XWGrid).Columns)
                {
                    column.FooterReplaceText = " ";
                }
            }
        }
        #endregion

        void grid_BeforeDataBind(object sender, EventArgs e)
        {

            foreach (Column column in (sender as XWGrid).Columns)
            {
                column.FooterReplaceText = null;
            }

        }

        #region  隐藏零
        public void doHiddenZeroQty(object sender, EventArgs e)
        {           
            IHashObject queryParams = new HashObject();
            // This refresh sends only showzeroqty, and the buttons are swapped only once the
            // refresh callback runs.
            queryParams["showzeroqty"] = "1";

            //如果当前商品库有分页使用Refresh()函数进行商品库查询
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }
        #endregion

        #region 显示零
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            queryParams["showzeroqty"] = "0";

            //如果当前商品库有分页使用Refresh()函数进行商品库查询
            this.Form.grid.Pager.Refresh(queryParams, () =>
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }
        #endregion

        #region 全品报表

        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // An invisible button does nothing; otherwise the button's own action runs only after
            // the user confirms the warning.
            if ((sender as Button).IsVisible == false) return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate()
                {
                    ((((Button)sender)).Action as IAction).Execute();
                });
        }
        #endregion

        /// <summary>
        /// 设置查询条件
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // Without AllowXiWa, the typeid column shows only the listed product fields.
            if ((this.Form.grid).AllowXiWa == false)
                (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }

        public void doonchange(object sender, EventArgs e)
        {
            // Refreshes with the whole form's data plus the selected unit under unitconvert.
            IHashObject aobj = this.Form.SaveData();
            aobj["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(aobj);
        }

        internal void doorderyby(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributingSortingAction));
            action.ExecuteModal();
            // On OK, the sort taken from the dialog and the current unit are stored in PageParams,
            // so they persist, and the grid is refreshed with PageParams.
            action.Form.Ok += delegate(object sendSort, CancelEventArgs eSort)
            {
                IHashObject sortParams = action.Form.PageParams;
                this.PageParams["unitconvert"] = (this.Form.unit.Value).ToString();
                this.PageParams["sort"] = sortParams["sort"];
                this.Form.grid.Pager.Refresh(this.PageParams);
            };
        }

       


        #region 列表双击二级查看
        internal void doSelectFreeItem(object sender, EventArgs e)
        {
            // Without a selected row no dialog opens.
            if (this.Form.grid.SelectedRowData == null)
                return;

            PageAction itemsCosts = ObjectFactory.Create<PageAction>(typeof(PtypeItemSearchAction));
            //如果系统设置中选仓库则用当前表头仓库...否则用上面仓库
            itemsCosts.PageParams["stypeid"] = SysData.IfSType ? this.PageParams["stypeid"] : "00000";
            // The dialog receives the page's ktypeid and the selected row's typeId. The cargo,
            // item and endDataPoint keys are sent empty, with flag set to ItemFree.
            itemsCosts.PageParams["ktypeid"] = this.PageParams["ktypeid"];
            itemsCosts.PageParams["ptypeid"] = this.Form.grid.SelectedRowData["typeId"];
            itemsCosts.PageParams["cargoid"] = "";
            itemsCosts.PageParams["itemid"] = "";
            itemsCosts.PageParams["unitType"] = 0;
            itemsCosts.PageParams["flag"] = "ItemFree";
            itemsCosts.PageParams["endDataPoint"] = "";
            itemsCosts.PageParams["ntype"] = "3";//判断权限是否以下级查询授权
            itemsCosts.ExecuteModal();
        }
        #endregion


    }
}
