/*
 * Collects the date range and options for the physical inventory summary details report, then
 * either confirms back to the caller or opens the details list with the entered values, depending
 * on the notre page parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.Stock.Proxy;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 现存量差异表输入（对）
    /// </summary>
    public class PhysicalInventoryOutputSummaryDetailsInputAction : ReportBasePager<PhysicalInventoryOutputSummaryDetailsInputForm, PhysicalInventoryOutputSummaryDetailsInputServiceProxy>
    {

        /// <summary>
        /// 一切自定义逻辑从此开始，this.Form.OwnerForm已绑定并初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from the first day of the current month to the current system
            // date.
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            // The stype panel is shown only when IsA8Version returns true.
            this.Form.stypePanel.IsVisible = AppUtilsClient.IsA8Version();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var hashObj = Form.SaveData(false, true);
            // When input saving is on, the entered values are registered as the default scheme
            // before the form confirms or the list opens.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // A notre value of 1 confirms this form with DoOk; any other value creates the details
            // list action and passes it the saved values together with this form.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryDetailsListAction)), hashObj, this.Form);
            }
        }



        /// <summary>
        /// 构造函数,创建时会加载默认GAML窗口。
        /// </summary>
        public PhysicalInventoryOutputSummaryDetailsInputAction(PhysicalInventoryOutputSummaryDetailsInputForm form) : base(form) { }


        /// <summary>
        /// 这是为了当前Action的继承类调用时，允许不创建窗体，调用Action.LoadOwnerForm创建
        /// </summary>
        public PhysicalInventoryOutputSummaryDetailsInputAction() { }
        protected override PhysicalInventoryOutputSummaryDetailsInputForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalInventoryOutputSummaryDetailsInputForm>("Stock/PhysicalInventoryOutputSummaryDetailsInput.gaml");
        }
    }
}
