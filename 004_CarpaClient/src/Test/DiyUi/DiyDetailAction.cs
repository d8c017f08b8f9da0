/*
 * Shows a bill's detail report. On initialize it asks the service for the records of the
 * billnumberid held in PageParams. It fills the header text boxes from the first returned row, and
 * takes export rights from a Limit flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Web;
///////////////////////////////////////////////////////////////
//    * 创建时间   : 2015/12/5 16:28
//    * 描    述   : DIY装配单明细
///////////////////////////////////////////////////////////////
using Carpa.Collections;
using CarpaServer.Test.DiyUi.Proxy;

namespace CarpaClient.Test.DiyUi
{
    /// <summary>
    /// DiyDetailAction Class
    /// </summary>
    public class DiyDetailAction : ReportBasePager<DiyDetailForm, DiyDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            ShowDiyDetail();
        }

        /// <summary>
        /// 显示diy详细
        /// </summary>
        private void ShowDiyDetail()
        {
            // The service returns the list directly rather than through a callback, so the header
            // fill below runs right after this call.
            IList results = Service.FindAllProductByFullName(PageParams.GetValue<string>("billnumberid"));
            // With an empty result the header fields keep their loaded values; only row 0 is read,
            // even if more rows come back.
            if (results.Count > 0)
            {
                // totalmoney is shown with two decimals, so 12.5 becomes "12.50", while totalqty
                // is formatted by DigitConfig using the quantity digit setting.
                Form.pricetotal.Text = Convert.ToDouble((results[0] as IHashObject)["totalmoney"]).ToString("0.00");
                Form.counttotal.Text = DigitConfig.FormaDigit(Convert.ToDecimal((results[0] as IHashObject)["totalqty"]), DigitType.Qty);
                Form.orderid.Text = (results[0] as IHashObject)["indexorderid"].ToString();
                // The comment comes from PageParams, not from the service row.
                Form.comment.Text = PageParams.GetValue<string>("Comment");
                Form.username.Text = (results[0] as IHashObject)["username"].ToString();
            }

        }



        public override bool ExportLimit()
        {
            return Limit.LIMIT_DIYPEIZHI_BILL_EXPORT;
        }

        public DiyDetailAction(DiyDetailForm form)
            : base(form)
        {

        }

        public DiyDetailAction()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override DiyDetailForm CreateForm()
        {
            string url = "Test/DiyUi/DiyDetail.gaml";

            return GamlReader.LoadForm<DiyDetailForm>(url);
        }



    }
}
