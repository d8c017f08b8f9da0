/*
 * Drives the staff commission detail report page, loaded from a GAML form. It masks the cost and
 * maoli columns unless reference cost viewing is allowed, and ties export and print to the staff
 * commission permissions. When the page is opened for ptypeid "0", the grid's filtering,
 * collapsing, distributing and grouping are switched off. A modal bill-type picker narrows the
 * rows and re-queries the grid. Row double clicks open the bill in audit mode, and hover shows row
 * tips.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.ComponentModel;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaServer.Stat.Proxy;

    public class StaffCommissionDetailAction : ReportBasePager<StaffCommissionDetailForm, StaffCommissionDetailServiceProxy >
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_REFERENCE_COSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_REFERENCE_COSTPRICE ? "" : "****";
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // A missing ptypeid defaults to empty, so only an explicit "0" turns these grid
            // features off.
            if (PageParams.GetValue<string>("ptypeid", "") == "0")
            {
                Form.grid.AllowBaseInfoFilter = false;
                Form.grid.AllowCollapse = false;
                Form.grid.AllowDistributing = false;
                Form.grid.AllowGrouping = false;
            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEELIFT_REFERENCE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEELIFT_REFERENCE_PRINT;
        }


        public void doBillType(object sender,EventArgs e)
        {
             PageAction action = ObjectFactory.Create<PageAction>(typeof(BillConfigAction));
             object box = Form.billType.Value;
             // With nothing chosen yet, the picker opens with the whole offered list preselected.
             if (box == null)
             {
                box = "11,45,305,141,160,4,215";
             }
             Galbenia.Windows.Controls.Form popup = action.Form;
             popup.Ok += new EventHandler<CancelEventArgs>((senderOk, eOk) =>
             {
                 // On Ok, the chosen list is written back into the billType box, and the grid
                 // refreshes with the picker's parameters.
                 IHashObject hash = popup.PageParams;
                 Form.billType.Value = hash["billType"].ToString();
                 Form.grid.Pager.Refresh(hash);
             });
             // The offered codes and display names are two comma lists of seven entries each, and
             // selectBillType carries the current choice.
             action.PageParams.Add("selectBillType", box);
             action.PageParams.Add("billType", "11,45,305,141,160,4,215");//单据类型类型:
             action.PageParams.Add("billName", "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,收款单,零售退货单");
             action.ExecuteModal();
        }

        public void doShowBill(object sender, EventArgs e)
        {
             new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid,0);
        }
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        #region 构造函数

        public StaffCommissionDetailAction(StaffCommissionDetailForm form)
            : base(form)
        { }

        public StaffCommissionDetailAction()
        { }
        #endregion

        protected override StaffCommissionDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StaffCommissionDetailForm>("Stat/StaffCommissionDetail.gaml");
        }
    }
}
