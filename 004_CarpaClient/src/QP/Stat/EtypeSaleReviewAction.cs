/*
 * Paged report page for a date range taken from PageParams, with export and print following their
 * own Limit flags. Initialize shows the range in repLabel. It also sets ReplaceText on the
 * salecost, salebackcost, maoli and maolilu columns: empty when LIMIT_CHECKCOSTPRICE holds, and
 * "****" when it does not. doQuery opens EtypeSaleInputAction as a modal page.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;


namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 销售业绩统计查询
    /// </summary>
    public class EtypeSaleReviewAction : ReportBasePager<EtypeSaleReviewForm,EtypeSaleReviewServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Reads startdate and enddate from PageParams, so this page is meant to be opened with
            // both values set; they are shown as "( start 至 end )".
            Form.repLabel.Text = "( " + PageParams["startdate"].ToString() + " 至 " + PageParams["enddate"].ToString() + " )";

            Form.grid.Columns["salecost"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["salebackcost"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALE_REVIEW_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALE_REVIEW_PRINT;


        }


        #region 查询
        public void doQuery(object sender,EventArgs e)
        {
            ////查询事件
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EtypeSaleInputAction));

            action.ExecuteModal();
        }
        #endregion
        public EtypeSaleReviewAction(EtypeSaleReviewForm form)
            : base(form)
        {
        }

        public EtypeSaleReviewAction()
        {
        }

        protected override EtypeSaleReviewForm CreateForm()
        {
            return GamlReader.LoadForm<EtypeSaleReviewForm>("QP/Stat/EtypeSaleReview.gaml");
        }
    }
}
