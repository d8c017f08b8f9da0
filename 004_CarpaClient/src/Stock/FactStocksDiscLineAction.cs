/*
 * Paged stock-distribution report whose handlers each build a new set of query parameters and call
 * Pager.Refresh. Most handlers clone the pager's current QueryParams and change only their own
 * keys: showzeroqty, sort, or the usercode/fullname/entrycode filter. doonchange is the exception
 * and starts from the form's data instead. The pair btnHiddenZero/btnShowZero is swapped only
 * inside the refresh callbacks, so the visible button matches the data that has loaded. Summary
 * rows and the second pager pgCustomer are handled by MultiHeadPagerEvent.
 */
using System;

using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Stock;
using CarpaServer;
using CarpaServer.Stock;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{

    public class FactStocksDiscLineAction : ReportBasePager<FactStocksDiscLineForm, FactStocksDiscLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

              // At start only btnHiddenZero is visible. Each later refresh swaps the pair, so
              // exactly one of the two stays shown.
              base.Form.btnShowZero.IsVisible = false;
        }
        /// <summary>输出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_DISTRIBUTE_EXPORT;
        }
        /// <summary>打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_DISTRIBUTE_PRINT;
        }


        #region 事件
        /// <summary> 表格按显示主码加载页面显示规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            //如果是XWGrid报表则XiWa里显示各项值(报表重写)，如果都是DataGrid默认显示时
            if (!base.Form.grid.AllowXiWa)
                ((XWBaseInfoColumn)base.Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }
        /// <summary>
        /// Builds its parameters from the form's saved data, not from the pager's QueryParams, and
        /// adds the selected unit as a string under unitconvert.
        /// </summary>
        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject queryParams = base.Form.SaveData();
            queryParams["unitconvert"] = base.Form.unit.Value.ToString();

            base.Form.grid.Pager.Refresh(queryParams);
        }
        #region 统计表显示
        /// <summary>主表统计行(统计表显示)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            //统计表显示
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, base.Form.pgCustomer);


            // When the grid has rows, the computed footers stay. When it has none, each column's
            // footer text becomes a single space, which blanks the summary line.
            if (((XWGrid)sender).SaveData().Count > 0) { }


            else
                foreach (Column currequestColumn in ((XWGrid)sender).Columns) { currequestColumn.FooterReplaceText = " "; }
        }
        /// <summary>二表统计行(统计表显示)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            //统计表显示
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", base.Form.grid);
        }
        /// <summary>表格打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {

            // A hidden button does nothing. Otherwise the button's own action runs only after the
            // user confirms the large-print warning.
            if (((Button)sender).IsVisible == false) return;

            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的实物库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate
            {
                ((IAction)((Button)sender).Action).Execute();
            });


        }
        #endregion
        /// <summary>
        /// 隐藏0件选择按钮时触发显示0件数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doHiddenZeroQty(object sender, EventArgs e)
        {

            // The current parameters are cloned, so the pager's own set is not changed before
            // Refresh is called.
            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

            // The current query parameters are kept, and only "showzeroqty" is replaced.
            queryParams["showzeroqty"] = "1";



            // The buttons are swapped in the callback, after the refreshed data has arrived, not
            // at the moment of the click.
            base.Form.grid.Pager.Refresh(queryParams, delegate
            {
                SetZeroShownButtons();
            });
        }
        /// <summary>
        /// 显示0件选择按钮时触发隐藏0件数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowZeroQty(object sender, EventArgs e)
        {

            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

            // As in doHiddenZeroQty, only "showzeroqty" is replaced.
            queryParams["showzeroqty"] = "0";      //不显示0件的过滤



            base.Form.grid.Pager.Refresh(queryParams, delegate
            {
                SetZeroHiddenButtons();
            });

        }



        internal void doQuery(object sender, EventArgs e)
        {
            // ApplyBaseFilter is passed as the callback that receives the three filter strings for
            // the "ptype" range.
            CommonHelper.GetBaseFilterRange("ptype", ApplyBaseFilter);
        }

        internal void doorderyby(object sender, EventArgs e)
        {
            PageAction action = ObjFty.NewT<StockDistributingSortingAction>();
            // Tells the sorting dialog which report page it is sorting.
            action.PageParams["durl"] = "FactStocksDiscLine.gaml";

            action.ExecuteModal();
            action.Form.Ok += delegate(object sendSort, System.ComponentModel.CancelEventArgs eSort)
            {
                // When the dialog is confirmed, only its "sort" value is carried over into a copy
                // of the current query, and the grid is refreshed with it.
                IHashObject sorba = action.Form.PageParams;

                IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

                queryParams["sort"] = sorba["sort"];
                base.Form.grid.Pager.Refresh(queryParams);
            };
        }

        internal void doSelectFreeItem(object sender, EventArgs e)
        {
            IHashObject row;
            // With no selected row there is no item to open, so the handler returns.
            if ((row = this.Form.grid.SelectedRowData) == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemSearchAction));
            // When SysData.IfSType is set, stypeid comes from this page's parameters. Otherwise
            // the fixed "00000" is sent.
            action.PageParams["stypeid"] = SysData.IfSType ? this.PageParams["stypeid"] : "00000";
            action.PageParams["ktypeid"] = this.PageParams["ktypeid"];
            // The row is read with the key "typeId", and the value is passed on as ptypeid.
            action.PageParams["ptypeid"] = row["typeId"];
            action.PageParams["cargoid"] = "";
            action.PageParams["itemid"] = "";
            action.PageParams["unitType"] = 0;
            action.PageParams["flag"] = "ItemFree";
            action.PageParams["endDataPoint"] = "";
            action.PageParams["ntype"] = "3";
            action.ExecuteModal();

        }

        #endregion
        public FactStocksDiscLineAction(FactStocksDiscLineForm form)
            : base(form)
        {

        }
        public FactStocksDiscLineAction()
        {
        }



        #region 重写方法
        protected override FactStocksDiscLineForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksDiscLineForm>("Stock/FactStocksDiscLine.gaml");
        }
        #endregion
        private void SetZeroShownButtons()
        {

            base.Form.btnHiddenZero.IsVisible = false;

            base.Form.btnShowZero.IsVisible = true;
        }

        private void SetZeroHiddenButtons()
        {

            base.Form.btnHiddenZero.IsVisible = true;

            base.Form.btnShowZero.IsVisible = false;
        }

        /// <summary>
        /// Writes the three filter values both into the cloned query and into PageParams, so the
        /// page's parameters and the refreshed grid show the same filter.
        /// </summary>
        private void ApplyBaseFilter(string usercode, string fullname, string entrycode)
        {
            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

            queryParams["usercode"] = usercode;

            queryParams["fullname"] = fullname;

            queryParams["entrycode"] = entrycode;

            base.PageParams["usercode"] = usercode;

            base.PageParams["fullname"] = fullname;

            base.PageParams["entrycode"] = entrycode;

            base.Form.grid.Pager.Refresh(queryParams);
        }

    }

}
