/*
 * Paged report page whose export and print are gated by the stored-value report limits. doShowBill
 * opens the bill behind the selected row, choosing the viewer by bill type. doScreen opens a
 * filter dialog and, when it returns Ok, refreshes the grid's pager with the filter it saved.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    public class VipStypeVelvaZoDetailAction : ReportBasePager<VipStypeVelvaZoDetailForm, VipStypeVelvaZoDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_STOREDREPORT_EXPORT;
        }

        //打印权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_STOREDREPORT_PRINT;
        }

        /// <summary>
        /// 单据查询
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to open.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            int btypeid = data.GetValue<int>("billtype");
            // When ListContains("0", billtype) is false, the grid and bill type go to
            // ShowBillTraveler in AuditBill mode. Otherwise only rows named 积分调整单 open a bill, and
            // any other name does nothing.
            if(!AppUtilsClient.ListContains("0",btypeid.ToString()))
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((Galbenia.Windows.Controls.DataGrid)Form.grid, btypeid);
            else {
                if (data["billname"].ToString() == "积分调整单") {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));
                    // The whole row is copied into the page parameters first, so nid, view and
                    // ntype then override any row values with the same names.
                    data.CopyTo(action.PageParams);
                    action.PageParams["nid"] = data["billnumberid"].ToString();
                    action.PageParams["view"] = "v";
                    action.PageParams["ntype"] = "2";
                    action.ExecuteModal();
                }
            }

        }
        internal void doScreen(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeMxFilterAction));
            IHashObject parms = new HashObject();
            // isvipjfsearch "2" goes into a fresh HashObject, which replaces the filter action's
            // PageParams outright.
            parms["isvipjfsearch"] = "2";
            action.PageParams = parms;

            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject filter = action.Form.SaveData();
                // A billtype of "9" becomes an empty billtypes value, and any other billtype is
                // copied across unchanged; for example "3" gives billtypes "3".
                filter["billtypes"] = (filter["billtype"].ToString() == "9" ? "" : filter["billtype"]); 
                Form.grid.Pager.Refresh(filter);
            };
        }
 
        public VipStypeVelvaZoDetailAction(VipStypeVelvaZoDetailForm form) : base(form) 
        {
        }

        public VipStypeVelvaZoDetailAction() 
        {
        }
        protected override VipStypeVelvaZoDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipStypeVelvaZoDetailForm>("Nvip/VipStypeVelvaZoDetail.gaml");
        }
    }
}
