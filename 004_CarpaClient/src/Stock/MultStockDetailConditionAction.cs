using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 多仓库库存台账 - 明细条件: MultStockLineAction.doShowDetail opens it with the selected row;
    /// the confirmed date range (start not after end) goes with the row to the detail report
    /// (MultStockDetailAction), and the dialog closes.
    /// </summary>
    public class MultStockDetailConditionAction : ReportBasePager<MultStockDetailConditionForm, MultStockDetailConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            DateTime start = DateUtils.StrToDate(data["startdate"].ToString()).Value;
            DateTime end = DateUtils.StrToDate(data["enddate"].ToString()).Value;
            if (start > end)
            {
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期!");
                return;
            }
            data.CopyTo(PageParams);
            PageAction detail = ObjectFactory.Create<PageAction>(typeof(MultStockDetailAction));
            PageParams.CopyTo(detail.PageParams);
            detail.ExecuteMDI();
            Form.DoOk();
        }

        public MultStockDetailConditionAction(MultStockDetailConditionForm form) : base(form) { }

        public MultStockDetailConditionAction() { }

        protected override MultStockDetailConditionForm CreateForm()
        {
            return GamlReader.LoadForm<MultStockDetailConditionForm>("Stock/MultStockDetailCondition.gaml");
        }
    }
}
