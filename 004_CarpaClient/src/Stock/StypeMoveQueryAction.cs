/*
 * Shows a paged report of transfers between branches, either shipping or receiving, chosen by the
 * page parameter type: "0" means shipping and any other value means receiving. Initialization sets
 * the titles, the button text and cost-column masking from that parameter and the cost-view
 * permission. Row handlers merge the pager's current query with the selected row and open detail
 * pages as MDI pages. The quick-search dialog feeds its saved values back into the pager.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class StypeMoveQueryAction : ReportBasePager<StypeMoveQueryForm, StypeMoveQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Ini();
        }

        public override bool ExportLimit()
        {
            return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_PRINT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_PRINT;
        }

        #region 控件事件

        private void Ini()
        {
            string title = "";
            title = PageParams.GetValue<string>("type")=="0" ? "分支机构调拨发货查询" : "分支机构调拨收货查询";
            Form.btnOutDetail.Text = PageParams.GetValue<string>("type") == "0" ? "出库明细" : "入库明细";
            Form.Title = title;
            Form.lblTitle.Text = title;
            this.Form.report.ReportName = title;

            //成本金额
            this.Form.grid.Columns["sendtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            this.Form.grid.Columns["rectotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            this.Form.grid.Columns["misstotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            this.Form.grid.Columns["goodscosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The goodscosttotal column is shown only for the shipping direction.
            this.Form.grid.Columns["goodscosttotal"].IsVisible = PageParams.GetValue<string>("type") == "0";

        }
        public void doPtypeDetail(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (data == null) return;

            IHashObject query = new HashObject();
            Form.grid.Pager.QueryParams.CopyTo(query);
            // The pager's current query parameters are copied first and the row's fields second,
            // so the detail page gets both the search filters and the row's keys.
            data.CopyTo(query);

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create< PageAction> (typeof(StypeMovePtypeDetailAction)), query, Form);
        }

        /// <summary>
        /// 显示出库入库明细
        /// </summary>
        public void doOutDetail(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            IHashObject query = new HashObject();
            Form.grid.Pager.QueryParams.CopyTo(query);
            data.CopyTo(query);

            // This follows the same merge as doPtypeDetail but opens the in/out detail page
            // instead.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create< PageAction>(typeof(StypeMoveInOutDetailAction)), query, Form);
        }

        //快速搜索
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create< PageAction>(typeof(StypeMoveQueryInputAction));
            action.PageParams["query"] = "1";
            action.PageParams["type"] = this.PageParams["type"];
            // The Ok handler is attached before the modal dialog runs, so confirming the search
            // refreshes this grid with the dialog's saved values.
            action.Form.Ok += (sender1, e1) =>
                                         {
                                             IHashObject query = action.Form.SaveData();
                                             this.Form.grid.Pager.Refresh(query);
                                         };
            action.ExecuteModal();
        }

        public void doLoading(object sender, EventArgs e)
        {
            // Grid configuration 0 is used for shipping and 1 for receiving, so the two directions
            // use separate grid configurations.
            Form.grid.ConfigID = PageParams.GetValue<string>("type")=="0"?0:1;
        }
        #endregion

        public StypeMoveQueryAction(StypeMoveQueryForm form)
            : base(form)
        {
        }
        public StypeMoveQueryAction() { }
        protected override StypeMoveQueryForm CreateForm()
        {
            return GamlReader.LoadForm<StypeMoveQueryForm>("Stock/StypeMoveQuery.gaml");
        }
    }
}
