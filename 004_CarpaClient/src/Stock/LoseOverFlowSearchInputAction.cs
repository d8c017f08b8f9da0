/*
 * Collects the conditions for the loss-and-overflow stock query and opens LoseOverFlowSearchAction
 * with them. Initialize defaults the period to the current month and hides controls that the
 * system settings or product edition turn off.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 报损报溢查询条件
    /// </summary>
    public class LoseOverFlowSearchInputAction : ReportBasePager<LoseOverFlowSearchInputForm, LoseOverFlowSearchInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startTime.Text = SysData.MothFirstDay;
            Form.endTime.Text = SysData.CruDate;
            // The stype selector is shown only when SysData.IfSType is set, and the stock-info
            // option is hidden for the V1 edition.
            Form.stypeSelecotr.IsVisible = SysData.IfSType;

            if (AppUtilsClient.produceName == "V1")
            {
                Form.showkcinfo.IsVisible = false;
            }
        }

        /// <summary>
        /// 确定查询
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // If the notre key exists at all, whatever its value, no report page is opened and the
            // window only closes through DoOk.
            if (!PageParams.ContainsKey("notre"))
            {
                IHashObject obj = Form.SaveData(false, true);
                PageAction page = ObjectFactory.Create<PageAction>(typeof(LoseOverFlowSearchAction));
                page.PageParams = obj;
                page.ExecuteMDI();
            }
            Form.DoOk();
            // Here the default-scheme registration runs after the window has closed, not before
            // the report opens.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
        }
        public LoseOverFlowSearchInputAction(LoseOverFlowSearchInputForm form)
            : base(form)
        {

        }

        public LoseOverFlowSearchInputAction() { }

        #region CreateForm
        protected override LoseOverFlowSearchInputForm CreateForm()
        {
            return GamlReader.LoadForm<LoseOverFlowSearchInputForm>("Stock/LoseOverFlowSearchInput.gaml");
        }

        #endregion
    }
}
