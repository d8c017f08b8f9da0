/*
 * Collects query conditions for the application report and hands them on when confirmed. doConfirm
 * snapshots the form data and saves the input scheme if the user config asks for it. It then
 * either ends the form through DoOk when the page parameter "notre" is 1, or opens
 * API_ApplicationReportAction with the snapshot through ActionFormEvent.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.APIBill
{
    /// <summary>
    /// 下推申请单浏览查询
    /// </summary>
    public class API_ApplicationQueryInputAction : ReportBasePager<API_ApplicationQueryInputForm, CarpaServer.APIBill.Proxy.API_ApplicationQueryInputServiceProxy>
    {
        public API_ApplicationQueryInputAction(API_ApplicationQueryInputForm form)
            : base(form)
        {
        }

        public API_ApplicationQueryInputAction()
        {
        }

        protected override API_ApplicationQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<API_ApplicationQueryInputForm>("APIBill/API_ApplicationQueryInput.gaml");
        }
       
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 确定
        internal void doConfirm(object sender, EventArgs e)
        {
            // The snapshot is taken first, so the parameters passed on match what the form held
            // when confirm was pressed.
            IHashObject apiqueryparams = Form.SaveData(false, true).Clone(true);

            if (UserConfig.saveinput)//判断是否需要保存模式
                schemeEvent.DefaultSchemeRegClick(true);

            // Only a value of exactly 1 skips opening the report; in that case the form is simply
            // confirmed.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {                
                ActionFormEvent aev = new ActionFormEvent();
                aev.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(API_ApplicationReportAction)), apiqueryparams, Form);
            }
        }
        #endregion
    }
}
