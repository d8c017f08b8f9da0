/*
 * Runs a coupon query input form. The form opens with its date range prefilled, and on confirm it
 * checks that the range is either fully given or fully empty. It then optionally saves the inputs
 * as the default scheme, hands the entered values to a new CouponListAction page shown in the MDI
 * area, and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 消费券充值
    /// </summary>
    public class CouponInputAction : ReportBasePager<CouponInputForm, CouponInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
         
            // Both dates start filled from SysData, so a form left unchanged passes Check.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
        }

        private void Check(IHashObject queryParams)
        {
            // Only a half-filled range fails: one date is empty or null while the other is set.
            // Both empty or both set pass; e.g. startdate "" with enddate set raises the message.
            UIUtils.CheckError(((queryParams.GetValue<string>("startdate", "") == ""
                || queryParams.GetValue<string>("startdate", "") == null)
                && (queryParams.GetValue<string>("enddate", "") != ""
                && queryParams.GetValue<string>("enddate", "") != null))
                || ((queryParams.GetValue<string>("enddate", "") == ""
                || queryParams.GetValue<string>("enddate", "") == null)
                && (queryParams.GetValue<string>("startdate", "") != ""
                && queryParams.GetValue<string>("startdate", "") != null)), "编制日期信息不完整！");

        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData();
            
            Check(queryParams);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // The same values are copied to this page and to the list page, so the list page is
            // queried with exactly what was entered.
            queryParams.CopyTo(PageParams);
            var models = ObjectFactory.Create<PageAction>(typeof(CouponListAction));
            queryParams.CopyTo(models.PageParams);
            models.ExecuteMDI();
            base.Form.Close();

        }

        public CouponInputAction(CouponInputForm form)
            :base(form)
        { 

        }

        public CouponInputAction()
        { 
        
        }
        
        protected override CouponInputForm CreateForm()
        {
            return GamlReader.LoadForm<CouponInputForm>("Vch/CouponInput.gaml");
        }
    }
}
