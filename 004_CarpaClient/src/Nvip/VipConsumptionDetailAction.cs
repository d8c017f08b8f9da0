/*
 * Paged report action for member consumption detail. Export and print rights come from two Limit
 * flags. Showing a row opens consumption-adjustment bills and points-adjustment bills in their own
 * view-only modal dialogs. Subtotal rows are ignored, and other bill kinds open through
 * ShowBillTraveler. The filter dialog refreshes the pager with the values it saves.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using System.Collections.Generic;
using Carpa.Silverlight;

namespace CarpaClient.Nvip
{
    public class VipConsumptionDetailAction : ReportBasePager<VipConsumptionDetailForm,
        CarpaServer.Nvip.Proxy.VipConsumptionDetailServiceProxy>
    {

        public VipConsumptionDetailAction()
        {
        }

        public VipConsumptionDetailAction(VipConsumptionDetailForm form)
            : base(form)
        {
        }

        protected override VipConsumptionDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipConsumptionDetailForm>("Nvip/VipConsumptionDetail.gaml");
        }

        public override void Initialize()
        {
           base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYXFJE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
           return Limit.LIMIT_NVIP_HYXFJE_QUERY_PRINT;
        }

        void doShowBill(object sender, EventArgs e)
        {
            IHashObject showRowData = Form.grid.SelectedRowData;
            // Nothing opens for no selection, for a row without a bill name, or for the subtotal
            // row "小计".
            if (showRowData == null || showRowData["billname"]==null||showRowData ["billname"].ToString()=="小计") return;
            if (showRowData["billname"].ToString() == "消费调整单")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VipXftzBillAction));
                showRowData.CopyTo(action.PageParams);
                // Both adjustment dialogs get the full row, plus the bill number id as nid and
                // view mode "v". ntype is "1" here and "2" for points adjustments.
                action.PageParams["nid"] = showRowData["billnumberid"].ToString();
                action.PageParams["view"] = "v";
                action.PageParams["ntype"] = "1";
                action.ExecuteModal();
                return;
                
            }
            else if (showRowData["billname"].ToString() == "积分调整单")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));
                showRowData.CopyTo(action.PageParams);
                action.PageParams["nid"] = showRowData["billnumberid"].ToString();
                action.PageParams["view"] = "v";
                action.PageParams["ntype"] = "2";
                action.ExecuteModal();
                return;
            }
            else
            {
                // All other bill kinds open from the grid through ShowBillTraveler in audit-bill
                // mode.
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
            }
        }

        void doScreen(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipConsumeMxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject parm = action.Form.SaveData();
                // A billtype of "9" is sent as an empty billtypes value. Any other billtype is
                // passed through unchanged.
                parm["billtypes"] = parm["billtype"].ToString() == "9" ? "" : parm["billtype"];
                Form.grid.Pager.Refresh(parm);
            };
        }

    }
}
