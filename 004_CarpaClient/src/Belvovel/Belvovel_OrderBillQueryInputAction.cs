/*
 * Condition-entry page for the sales order query. The date range defaults to SysData.MonthProcDate
 * through SysData.CruDate. doConfirm collects the form data and saves it as the default scheme
 * when UserConfig.saveinput is set. It then either confirms back to the caller, when the page was
 * opened with "notre" equal to 1, or opens the order query report with the collected parameters.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 销售订单查询条件窗口
    /// </summary>
    public class Belvovel_OrderBillQueryInputAction : ReportBasePager<Belvovel_OrderBillQueryInputForm, CarpaServer.Belvovel.Proxy.Belvovel_OrderBillQueryInputServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = this.Form.SaveData(false,true);
            //保存配置方案
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // When embedded as a condition picker, the page only confirms, and the caller reads
            // the form data itself, so param is not used on this path.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            // Opens the order query page as an MDI page with the collected conditions, using the
            // helper's close handling for this form.
            new ActionFormEvent().doExecuteMdiClose(ObjFty.New<Belvovel_OrderBillQueryAction>(), param, Form);           
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public Belvovel_OrderBillQueryInputAction(Belvovel_OrderBillQueryInputForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Belvovel_OrderBillQueryInputAction()
            : base()
        { }

        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <returns></returns>
        protected override Belvovel_OrderBillQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<Belvovel_OrderBillQueryInputForm>("Belvovel/Belvovel_OrderBillQueryInput.gaml");
        }
    }
}
