/*
 * Collects the date range and options for a receipts report and passes them on. If the page was
 * opened with notre = 1, it completes its own form so the caller can read the values. Otherwise it
 * opens CheckeSkListAction in an MDI window with the form data, a comma-separated list of bill
 * type codes and a matching caption of bill names, then closes itself. Initialize must run first
 * so the default dates and the currency selection are in place.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Common;
    using CarpaClient.SelectScheme;

    public class CheckeSkInputAction : ReportBasePager<CheckeSkInputForm, CheckeSkInputServiceProxy>
    {
        #region 加载初始化
        public override void Initialize()
        {
            base.Initialize();
            // The range defaults to SysData.MothFirstDay through SysData.CruDate.
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            ((PanelBase)Form.stypePanel).IsVisible = SysData.IfSType;
            Form.accurrency.SelectedIndex = 0;
        }
        #endregion

        #region  自定义事件
        public void doConfirm(object sender, EventArgs e)
        {            
            var data = Form.SaveData();

            var action = ObjectFactory.Create<PageAction>(typeof(CheckeSkListAction));

            // When the user has saveinput turned on, the current inputs are registered as the
            // default scheme before anything else happens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // notre = 1 means another page opened this one and will read the result from its Ok
            // event, so no list page is opened here.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {

                // Codes and names are appended in step, so the caption lists bill names in the
                // same order as the codes in billType.
                var billType = "4,305,11,45,141,160,215,424,426";
                var billName = "统计单据：收款单、零售单、销售出库单、销售退货单、销售换货单、委托代销结算单、零售退货单、优惠券出库单、优惠券退货单";
                if (SysData.Assets == "1")
                {
                    billType += ",213";
                    billName += "、固定资产减少单";
                }
                if (SysData.CombinAtionProduct)
                {
                    billType += ",12,46";
                    billName += "、组合品销售出库单、组合品销售退货单";
                }

                // The form data is copied first, so the billnames and billtypes set next overwrite
                // any entries of the same name.
                data.CopyTo(action.PageParams);
                action.PageParams["billnames"] = billName;
                action.PageParams["billtypes"] = billType;
                
                action.ExecuteMDI();
                Form.Close();
            }
        }
        #endregion

        #region 重载构造函数
        public CheckeSkInputAction(CheckeSkInputForm form)
            : base(form)
        {
        }

        public CheckeSkInputAction()
        {
        }
        #endregion

       /// <summary>
       /// 加载表单
       /// </summary>
       /// <returns></returns>
        protected override CheckeSkInputForm CreateForm()
        {
            return GamlReader.LoadForm<CheckeSkInputForm>("Account/CheckeSkInput.gaml");
        }
    }
}
