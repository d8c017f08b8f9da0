using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// 批量设置时段: the choice of how PlanTimeEditAction divides the year - by week, month or
    /// season - handed back in PageParams["DivideType"] ("week", "month", "seasion") on OK.
    /// </summary>
    public class BatchConfigTimeAction : PageAction<BatchConfigTimeForm, BatchConfigTimeServiceProxy>
    {
        public BatchConfigTimeAction(BatchConfigTimeForm form) : base(form) { }

        public BatchConfigTimeAction() { }

        protected override BatchConfigTimeForm CreateForm()
        {
            return GamlReader.LoadForm<BatchConfigTimeForm>("SalePlan/BatchConfigTime.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            string divideType = Form.week.IsChecked ? "week" : Form.month.IsChecked ? "month" : Form.seasion.IsChecked ? "seasion" : "";
            UIUtils.CheckError(divideType == "", "请选择时段划分方式！");
            PageParams["DivideType"] = divideType;
            Form.DoOk();
        }
    }
}
