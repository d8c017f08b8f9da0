/*
 * Drives a paged report, allowing export and print only under the matching permission flags, and
 * loads its form from a GAML layout. doShowBill opens the bill behind the selected grid row in one
 * of two ways: through the shared bill viewer in audit mode, or, for points adjustment bills,
 * through a modal VipJftzBillAction. doScreen opens the consumption filter dialog in points-search
 * mode and feeds the chosen filter back into the report pager.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 报表
    /// </summary>
    public class VipJfDetailAction : ReportBasePager<VipJfDetailForm, CarpaServer.Nvip.Proxy.VipJfDetailServiceProxy>
    {

        #region "初始化"
       public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region "生命周期"

       /// <summary>
       /// 导出权限
       /// </summary>
       /// <returns></returns>
       public override bool ExportLimit()
       {
           return Limit.LIMIT_NVIP_HYJFTJ_QUERY_EXPORT;
       }

       /// <summary>
       /// 打印权限
       /// </summary>
       /// <returns></returns>
       public override bool PrintLimit()
       {
           return Limit.LIMIT_NVIP_HYJFTJ_QUERY_PRINT;
       }

        public VipJfDetailAction(VipJfDetailForm form)
            : base(form)
        {
        }

        public VipJfDetailAction()
        {

        }

        protected override VipJfDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipJfDetailForm>("Nvip/VipJfDetail.gaml");
        }

        #endregion

        #region "业务逻辑"
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowBill(object sender, EventArgs e)
        {
            //获取当前行
            Carpa.Collections.IHashObject row = ((DataGrid)Form.grid).SelectedRowData;

            if (row == null) return;

            //获取到单据类型
            int billType = row.GetValue<int>("billtype");
            // Bill types that ListContains does not match against the list "0" go to the shared
            // viewer, which reads the row from the grid itself.
            if (!AppUtilsClient.ListContains("0", billType.ToString()))
            {
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((DataGrid)Form.grid, billType);
                return;
            }

            if (row["billname"].ToString() == "积分调整单")
            {
                PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));
                // The whole row is copied into the page parameters first, and then nid, view and
                // ntype are overwritten, so the fixed values win over any same-named row fields.
                row.CopyTo(action.PageParams);
                action.PageParams["nid"] = row["billnumberid"].ToString();
                action.PageParams["view"] = "v";
                action.PageParams["ntype"] = "2";
                action.ExecuteModal();
                return;
            }
        }

        #region 消费明细筛选

        internal void doScreen(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Nvip.VipConsumeMxFilterAction));
            var customPageParams = new Carpa.Collections.HashObject();
            customPageParams["isvipjfsearch"] = "1";
            action.PageParams = customPageParams;
            action.ExecuteModal();

            // On OK, the saved filter refreshes the pager. A billtype of "9" becomes an empty
            // billtypes value, and any other billtype is passed through unchanged.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                //执行查询
                var info = action.Form.SaveData();
                //在这里主要就是赋送单据类型
                info["billtypes"] = info["billtype"].ToString() == "9" ? "" : info["billtype"];
                ((DataGrid)Form.grid).Pager.Refresh(info);

            };
        }

        #endregion
        #endregion
    }
}
