/*
 * Drives a paged report grid. Export and print rights come from two Limit flags, and the filter
 * button reloads the pager from a modal filter page. The show-bill button opens the selected row's
 * bill: the row's ntype text picks a numeric code, and that code decides between the shared
 * ShowBillTraveler audit view and one of two modal adjustment-bill pages. Those pages receive the
 * row plus nid, view and ntype parameters. Hovering a row shows its tooltip through
 * SetTipDetailTraveler.
 */
using System;
using System.Collections.Generic;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Nvip
{
    public class VipConsumeMxAction : ReportBasePager<VipConsumeMxForm, VipConsumeMxServiceProxy>
    {
        #region 控件联动或初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 功能按钮权限
        /// <summary>
        /// 导出权限项目
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_EXPORT;
        }

        /// <summary>
        /// 打印权限项目
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIPCARD_CONSUME_MANAGE_PRINT;
        }
        #endregion

        #region 过滤器
        /// <summary>
        /// 点击过滤按钮
        /// </summary>        
        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeMxFilterAction));
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns. On Ok, the filter form's
            // saved data becomes the pager's new query.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject data = action.Form.SaveData();
                    // A billtype of "9" is sent as an empty billtypes value, and any other
                    // billtype is copied as is, so "3" gives billtypes "3". The billtype key
                    // itself also stays in the data.
                    data["billtypes"] = data["billtype"].ToString() == "9" ? "" : data["billtype"];
                    this.Form.grid.Pager.Refresh(data);
                };
        }
        #endregion

        #region 工具条按钮定义
        /// <summary>
        /// 点击显示单据按钮
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;

            // Code 11 is the default for any type text not matched below; for example, "积分调整单"
            // gives 2 and "零售单" gives 305.
            int ntype = 11;
            if (rowData["ntype"].ToString() == "零售单")
                ntype = 305;
            if (rowData["ntype"].ToString() == "销售退货单")
                ntype = 45;
            if (rowData["ntype"].ToString() == "积分调整单")
                ntype = 2;
            if (rowData["ntype"].ToString() == "消费调整单")
                ntype = 1;

            // Codes 11, 45 and 305 go to the audit bill viewer for the grid's selected bill, while
            // codes 1 and 2 fall through to the adjustment pages below.
            if (AppUtilsClient.ListContains("11,45,305", ntype.ToString()))
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
            else
            {
                // Only the consumption adjustment type reaches the first page; the points
                // adjustment type (code 2) reaches the second.
                if (rowData["ntype"].ToString() == "消费调整单")
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VipXftzBillAction));
                    rowData.CopyTo(action.PageParams);
                    // nid, view "v" and ntype are set after CopyTo, so they override any row
                    // fields with the same names.
                    action.PageParams["nid"] = rowData["billnumberid"].ToString();
                    action.PageParams["view"] = "v";
                    action.PageParams["ntype"] = "1";

                    action.ExecuteModal();
                }
                else
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));
                    rowData.CopyTo(action.PageParams);
                    action.PageParams["nid"] = rowData["billnumberid"].ToString();
                    action.PageParams["view"] = "v";
                    action.PageParams["ntype"] = "2";

                    action.ExecuteModal();
                }
             }
        }
        #endregion

        #region 表格鼠标事件处理函数
        /// <summary>
        /// 鼠标指针置于行上触发函数
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion

        #region Constructors
        public VipConsumeMxAction(VipConsumeMxForm form)
            : base(form)
        { 
        }

        public VipConsumeMxAction()
        {
        }
        #endregion
        protected override VipConsumeMxForm CreateForm()
        {
            return GamlReader.LoadForm<VipConsumeMxForm>("Nvip/VipConsumeMx.gaml");
        }
    }
}
