/*
 * Collects the conditions for a loaded goods KPI report. Initialize defaults the date range from
 * system dates and shows the stype panel only when SysData.IfSType is set. Confirm saves the
 * entered conditions, optionally registers them as the default scheme and then either just closes
 * (page param notre equal to 1) or opens the tree page in MDI with those conditions as its page
 * params.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.Logistics.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Logistics
{
    /// <summary>
    ///装车货品KPI数据明细
    /// </summary>
    public class loadedGoodsKPI_InputAction : ReportBasePager<loadedGoodsKPI_InputForm, loadedGoodsKPI_InputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The start date defaults to SysData.MonthProcDate and the end date to
            // SysData.CruDate.
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 确定
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(false, true);
            //是否默认登记
            if (UserConfig.saveinput)
            {
                // This runs before the notre check, so the default scheme is registered on both
                // paths.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // When notre is 1 the page only closes with OK and opens no tree page.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_TreeAction));
            // The tree page receives the form's saved data unchanged as its page params.
            action.PageParams = data;
            action.ExecuteMDI();
            this.Form.DoOk();

        }
        public loadedGoodsKPI_InputAction(loadedGoodsKPI_InputForm form) : base(form)
        {

        }
        public loadedGoodsKPI_InputAction()
        { }

        protected override loadedGoodsKPI_InputForm CreateForm()
        {
            return GamlReader.LoadForm<loadedGoodsKPI_InputForm>("Logistics/loadedGoodsKPI_Input.gaml");
        }
    }
}
