/*
 * Checks the start and end dates of a schedule query dialog and then confirms it with DoOk.
 * Callers such as SeniorSummaryAction read the entered values from the form in their Ok handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.Crm
{
    public class ScheduleQueryAction : PageAction<ScheduleQueryForm, ScheduleQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doSave(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // A date counts as invalid when its Value is null or its Text is empty. The start date
            // is checked before the end date.
            UIUtils.CheckError(Form.startDate.Value == null
                || Form.startDate.Text == "", "起始日期不是有效的日期格式");
            UIUtils.CheckError(Form.endDate.Value == null 
                || Form.endDate.Text == "", "结束日期不是有效的日期格式");
            Form.DoOk();
        }
        #region 初始化
        public ScheduleQueryAction(ScheduleQueryForm form)
            : base(form)
        {
        }
        public ScheduleQueryAction()
        {
        }
        protected override ScheduleQueryForm CreateForm()
        {
            return GamlReader.LoadForm<ScheduleQueryForm>(@"Crm/ScheduleQuery.gaml");
        }
        #endregion
        #region 功能
        #endregion
        #region 事件响应
        #endregion
    }
}
