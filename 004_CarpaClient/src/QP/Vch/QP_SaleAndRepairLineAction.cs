/*
 * Drives the sale-and-repair line report. Cost, total, margin and margin-percent columns are
 * masked for users without the cost-price right. Export and print rights come from fixed limits.
 * Drilling down opens the matching detail report for the selected row.
 */
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.QP.Vch
{
    public class QP_SaleAndRepairLineAction : ReportBasePager<QP_SaleAndRepairLineForm, CarpaServer.QP.Vch.Proxy.QP_SaleAndRepairLineServiceProxy>
    {
        public QP_SaleAndRepairLineAction(QP_SaleAndRepairLineForm form)
            : base(form)
        {
        }

        public QP_SaleAndRepairLineAction()
        {
        }

        protected override QP_SaleAndRepairLineForm CreateForm()
        {
            return GamlReader.LoadForm<QP_SaleAndRepairLineForm>("QP/Vch/QP_SaleAndRepairLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Without LIMIT_CHECKCOSTPRICE these four columns show "****" as replace text; with it
            // their replace text is empty.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoliper"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_PRINT;
        }

        public void doShowDetail(object sender, System.EventArgs e)
        {
            // The selected row's ptypeid value is passed under the ptypeid key to the new detail
            // action.
            new DetailTwoTraveler("ptypeid", "ptypeid")
                 .ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(QP_SaleAndRepairDetailAction)));
        }
        
        /// <summary>
        /// Reuses doShowDetail. It ignores its sender and event arguments, so null is passed for
        /// both.
        /// </summary>
        public void doDetail(object sender, System.EventArgs e)
        {
            doShowDetail(null, null);
        }
    }
}
