/*
 * Paged report page whose export and print are gated by permission flags from Limit. doInput opens
 * a condition dialog. When the dialog confirms, its saved start and end dates are copied to the
 * date labels, and the grid is reloaded with the whole condition through GridPagerRefresh.
 * doShowBill opens the bill behind the grid's current row in AuditBill mode.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using Carpa.Net;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// 会员充值明细
    /// </summary>
    public class VipCzDetailAction : ReportBasePager<VipCzDetailForm,VipCzDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_NVIP_VIPDETAILQUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_NVIP_VIPDETAILQUERY_PRINT;
        }
        #region 条件
        public void doInput(object sender, EventArgs e)
        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipCzCxConditionAction));
            // notre is set to 1 before the dialog is shown. In StockPtypeBuyInputAction the same
            // flag makes the input page close with DoOk instead of opening its own report.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called, and it reads the dialog's
            // values with SaveData rather than through page parameters.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject obj = action.Form.SaveData();
                Form.startdate.Text = obj.GetValue<string>("startdate");
                Form.enddate.Text = obj.GetValue<string>("enddate");
                GridPagerRefresh.doGridPagerRefresh(obj, null, null,Form.grid);
            };
        }
        #endregion
        #region 查看单据
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler showBill = new ShowBillTraveler(EShowBillModel.AuditBill);
            showBill.ShowBill((Galbenia.Windows.Controls.DataGrid)Form.grid, 0);
        }
        #endregion

        public VipCzDetailAction(VipCzDetailForm form)
            : base(form)
        {
        }

        public VipCzDetailAction()
        {
        }

        protected override VipCzDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzDetailForm>("QP/Nvip/VipCzDetail.gaml");
        }
    }
}
