using System;
using System.ComponentModel;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存分布表 (book stock by warehouse, opened by the stock status inputs and the warehouse
    /// selector with durl ~/Stock/StockDistributingList.gaml): the book-stock twin of
    /// FactStocksDiscListAction, drilling into StockDistributingLineAction.
    /// </summary>
    public class StockDistributingListAction : ReportBasePager<StockDistributingListForm, StockDistributingListServiceProxy>
    {
        #region Initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Selbtn.IsVisible = SysData.IfSType;
            // Sorting works on the total columns, as in StockDistributingLineAction: the button is
            // hidden when none of them can be seen (the cost ones count as hidden without the
            // cost-price permission).
            if (!IsColumnVisible("总计账面库存") && !IsColumnVisible("nqty")
                && (!IsColumnVisible("总计成本均价") || !Limit.LIMIT_CHECKCOSTPRICE)
                && (!IsColumnVisible("总计成本金额") || !Limit.LIMIT_CHECKCOSTPRICE))
            {
                this.Form.btnorderby.IsVisible = false;
            }
        }

        #endregion

        private bool IsColumnVisible(string name)
        {
            Column column = Form.grid.FindColumn(name);
            return column != null && column.IsVisible;
        }

        #region Limit

        #region ExportLimit

        /// <summary>
        /// 是否允许导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT;
        }

        #endregion ExportLimit

        #region PrintLimit

        /// <summary>
        /// 是否允许打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT;
        }

        #endregion PrintLimit

        #endregion Limit
        #region doonchange
        /// <summary>
        /// 切换数量小计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject tempobj = Form.SaveData();
            // The unit choice is sent as a string next to the saved form data.
            tempobj["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(tempobj);
        }
        #endregion

        #region DoFormLoading
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Without XiWa the product column shows a fixed list of display fields.
            if (!Form.grid.AllowXiWa)
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }
        #endregion

        #region doSummaryLoaded
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        #region doPageIndexChanged
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged((Galbenia.Windows.Controls.DataPager)sender, "intBpageNo", Form.grid);
        }
        #endregion

        #region doFullReportBeforeExecute
        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            object tmpsender = sender;
            // A hidden button does nothing, so the confirm prompt only appears for a visible
            // print-all button.
            if (!((Galbenia.Windows.Controls.Button)tmpsender).IsVisible) return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate()
            {
                ((IAction)(tmpsender as Button).Action).Execute();
            });
        }
        #endregion 

        #region 选项卡卡片操作

        internal void DoSelect(object sender, EventArgs e)
        {
            var action = new CreateMenu.LIMIT_GOODS_DISTRIBUTING_SEARCH();
            action._Form = Form;
            action.ExecuteCreatPage();
        }

        #endregion

        #region 表头展开折叠
        internal void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "ptypeid", "typeId", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(StockDistributingLineAction)));
        }
        #endregion

        #region 查询

        /// <summary>
        /// 查询操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQuery(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "ptypeid","00000",
                ObjectFactory.Create<PageAction>(typeof(StockDistributingLineAction)));
        }

        #endregion

        #region 显示格式

        internal void doshowformat(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(StockDistributingFormatAction));
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>(Form_Ok);
        }
        #endregion

        #region 操作完毕后触发的事件

        void Form_Ok(object sender, CancelEventArgs e)
        {
            Form.Refresh();
            Form.grid.ClearLayer();
        }

        #endregion

        #region doorderyby
        internal void doorderyby(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(StockDistributingSortingAction));
            action.PageParams["durl"] = "StockDistributingList.gaml";
            action.ExecuteModal();

            action.Form.Ok += delegate(object sendSort, CancelEventArgs eSort)
            {
                IHashObject temppravam = action.Form.PageParams;
                PageParams["sort"] = temppravam["sort"];
                // After a new sort the tree goes back to the root "00000" so the sort applies from
                // the top level.
                PageParams["ptypeid"] = "00000";
                // The grid is refreshed before its layers are cleared, the opposite order to
                // Form_Ok.
                Form.grid.Pager.Refresh(PageParams);
                Form.grid.ClearLayer();
            }; 
        }
        #endregion
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">窗体</param>
        public StockDistributingListAction(StockDistributingListForm form) : base(form) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public StockDistributingListAction() { }

        #endregion

        #region CreateForm

        /// <summary>
        /// CreateForm
        /// </summary>
        /// <returns></returns>
        protected override StockDistributingListForm CreateForm()
        {
            return GamlReader.LoadForm<StockDistributingListForm>("Stock/StockDistributingList.gaml");
        }

        #endregion
    }
}
