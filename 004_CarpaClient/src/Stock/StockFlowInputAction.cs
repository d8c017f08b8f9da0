/*
 * Collects the criteria for a stock flow query. Initialization fills the date range from the first
 * day of the month to the current date. It shows the series panel only when series are on, and
 * labels the product field by product edition. On confirm it copies the form data, adds a Range
 * code for the chosen period option and merges the result into the page parameters. It then either
 * closes with OK or opens StockFlowListAction.
 */
using System;
using System.Collections.Generic;


using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.Stock
{
    public class StockFlowInputAction : ReportBasePager<StockFlowInputForm, StockFlowInputServiceProxy>
    {
        #region 初始化开始
        public override void Initialize()
        {
            base.Initialize();
            this.Form.strStartDate.Text = SysData.MothFirstDay;
            this.Form.strEndDate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // When the product edition is "QP" the field gets the parts label; any other edition
            // gets the goods label.
            this.Form.ptypeFullName.Label = AppUtilsClient.produceName == "QP" ? "配      件：" : "商      品：";
        }
        #endregion

        #region 事件

        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            //保存默认方案
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            //统计范围
            var row1 = this.Form.SaveData();
            var row = row1.Clone();
            // Range records which period option is checked: dd gives 1, mm gives 2, and anything
            // else gives 3.
            if (this.Form.dd.IsChecked)
            {
                row["Range"] = 1;
            }
            else if (this.Form.mm.IsChecked)
            {
                row["Range"] = 2;
            }
            else
            {
                row["Range"] = 3;
            }
            

            // The criteria are merged into this page's own parameters, which is also where the
            // notre flag below is read.
            row.CopyTo(this.PageParams);

            // With notre equal to 1 the form just closes with OK. Any other value opens the list
            // page with row and closes this form.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                ActionFormEvent obj = new ActionFormEvent();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockFlowListAction));

                obj.doExecuteMdiClose(action, row, this.Form);
            }
        }
        #endregion

        #region 构造函数
        public StockFlowInputAction(StockFlowInputForm form)
            : base(form)
        {

        }
        public StockFlowInputAction()
        {

        }
        protected override StockFlowInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockFlowInputForm>("Stock/StockFlowInput.gaml");
        }
        #endregion
    }
}
