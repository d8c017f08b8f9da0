/*
 * Product-detail report for inter-branch transfers. It switches between the shipping and receiving
 * variants on PageParams "type": the titles, the button text, the grid configuration and the
 * export and print rights all follow that value. Send, received and missing amount columns are
 * masked without the cost-price right. doOutDetail opens the in/out detail page for the selected
 * product using the grid's current query. doQuery reruns the grid with conditions from a modal
 * input dialog.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Stock
{
    public class StypeMovePtypeDetailAction : ReportBasePager<StypeMovePtypeDetailForm, StypeMovePtypeDetailServiceProxy>
    {
        #region 改写基类方法

        public override void Initialize()
        {
            base.Initialize();
            Ini();
        }

        #region bool ExportLimit() 导出
        public override bool ExportLimit()
        {
            // Only "0" selects the allot-out right; any other value, including a missing type,
            // selects the allot-in one. PrintLimit below follows the same rule.
            return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_EXPORT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_EXPORT;
        }
        #endregion

        #region bool PrintLimit() 打印
        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("type") == "0" ? Limit.LIMIT_STYPE_ALLOTOUT_VCHTYPE_QUERY_PRINT : Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_QUERY_PRINT;
        }
        #endregion

        #endregion

        #region 初始化
        private void Ini()
        {
            string FunctionName = "";
            // 0发货 1收货
            FunctionName = PageParams.GetValue<string>("type") == "0" ? "分支机构调拨发货查询-商品明细" : "分支机构调拨收货查询-商品明细";
            // The type also sets the button text (out-of-stock versus in-stock detail), and the
            // function name is reused as window title, label and report name.
            Form.btnOutDetail.Text = PageParams.GetValue<string>("type") == "0" ? "出库明细" : "入库明细";

            Form.Title = FunctionName;
            Form.lblTitle.Text = FunctionName;
            Form.report.ReportName = FunctionName;
            
            // Each of the three amount columns is masked with "****" unless the user has the
            // cost-price right.
            Form.grid.Columns["sendtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["rectotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["misstotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion

        #region 事件处理

        #region void doOutDetail(object sender, EventArgs e) 出入库明细
        public void doOutDetail(object sender, EventArgs e)
        { 
            IHashObject stypeMoveInOut = Form.grid.SelectedRowData;
            // With no selected row there is no product to drill into, so the click is ignored.
            if (null == stypeMoveInOut) return;
            IHashObject hParms = new HashObject();
            // Starting from the pager's current query params keeps the filters already in use.
            // Only ptypeid is added from the selected row, overwriting any copied value.
            Form.grid.Pager.QueryParams.CopyTo(hParms);
            hParms["ptypeid"] = stypeMoveInOut["ptypeid"];
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(StypeMoveInOutDetailAction)), hParms, Form);
        }
        #endregion

        #region void doQuery(object sender, EventArgs e) 查询
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StypeMoveQueryInputAction));

            // The input dialog receives "query" set to "1" and this page's transfer type.
            action.PageParams["query"] = "1";
            action.PageParams["type"] = PageParams["type"];
            action.Form.Ok += (sender1, e1) =>
            {
                // On OK, the dialog's saved data replaces the pager's query and the grid reloads
                // with it.
                IHashObject pagerQuery = action.Form.SaveData();
                Form.grid.Pager.Refresh(pagerQuery);
            };
            action.ExecuteModal();
        }
        #endregion

        public void doLoading(object sender, EventArgs e)
        {
            // Grid configuration 0 is used for type "0" and 1 for any other value, matching the
            // type checks elsewhere in this class.
            Form.grid.ConfigID = PageParams.GetValue<string>("type") == "0" ? 0 : 1;
        }
        #endregion

        public StypeMovePtypeDetailAction(StypeMovePtypeDetailForm form)
            : base(form)
        {
        }

        public StypeMovePtypeDetailAction()
        {
        }

        protected override StypeMovePtypeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StypeMovePtypeDetailForm>("Stock/StypeMovePtypeDetail.gaml");
        }
    }
}
