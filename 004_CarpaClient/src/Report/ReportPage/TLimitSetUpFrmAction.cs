/*
 * Binds an edit form to PageParams and sets up the two amount fields, MaxGet and MaxPay, with a
 * decimal precision of 22 and the scale given by DitDefInfo.DitTotal. DoConfirm just calls the
 * form's DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{

    public class TLimitSetUpFrmAction : PageAction<TLimitSetUpFrmForm, TLimitSetUpFrmServiceProxy>
    {              
        /// <summary>
        /// 初始化Form
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The form shows the values passed in as PageParams.
            base.Form.DataSource = PageParams;


            // Both limits get the same precision and scale, so they accept numbers in the same
            // format.
            base.Form.MaxGet.DecimalPrecision = 22;
            base.Form.MaxGet.DecimalScale = DitDefInfo.DitTotal;

            base.Form.MaxPay.DecimalPrecision = 22;
            base.Form.MaxPay.DecimalScale = DitDefInfo.DitTotal;
        }

       
        #region 方法

   

        internal void DoConfirm(object sender, EventArgs e)
        {            
            // No checks run before confirming.
            base.Form.DoOk();

        }

        #endregion
        public TLimitSetUpFrmAction(TLimitSetUpFrmForm form) : base(form) { }

        public TLimitSetUpFrmAction()
        {
        }
        protected override TLimitSetUpFrmForm CreateForm()
        {
            return GamlReader.LoadForm<TLimitSetUpFrmForm>("Report/ReportPage/TLimitSetUpFrm.gaml");
        }
    }
}
