using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// 批量设置区间长度
    /// </summary>
    public class BatchConfigTimeAction : PageAction<BatchConfigTimeForm, BatchConfigTimeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (Form.week.IsChecked) PageParams["DivideType"] = "week";
            if (Form.month.IsChecked) PageParams["DivideType"] = "month";
            if (Form.seasion.IsChecked) PageParams["DivideType"] = "seasion";
            Form.DoOk();
        }

        public BatchConfigTimeAction(BatchConfigTimeForm form)
            : base(form)
        {
        }

        public BatchConfigTimeAction()
        {
        }

        protected override BatchConfigTimeForm CreateForm()
        {
            return GamlReader.LoadForm<BatchConfigTimeForm>("SalePlan/BatchConfigTime.gaml");
        }
    }
}
