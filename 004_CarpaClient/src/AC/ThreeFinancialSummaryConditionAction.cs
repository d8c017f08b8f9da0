/*
 * Query condition page for the three-column ledger. doConfirm saves the default scheme when
 * UserConfig.saveinput is on and reads the form values. It then either closes with DoOk when the
 * page param notre is 1, or opens a ThreeFinancialSummaryListAction page with those values and
 * closes this one through doExecuteMdiClose.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
namespace CarpaClient.AC
{
    /// <summary>
    /// 三栏式总账-末级科目余额表查询条件
    /// </summary>
    public class ThreeFinancialSummaryConditionAction : ReportBasePager<ThreeFinancialSummaryConditionForm, ThreeFinancialSummaryConditionServiceProxy>
    {
      
        public override void Initialize()
        {
            // Nothing is added to the base setup.
            base.Initialize();
        }

        //确定按钮的触发事件
        internal void doConfirm(object sender ,EventArgs e)
        {
            // The scheme is saved before the values are read, so both branches below keep it.
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            IHashObject obj = Form.SaveData(false);
            // With notre set to 1 the values in obj are not passed on here.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                ActionFormEvent action = new ActionFormEvent();
                action.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ThreeFinancialSummaryListAction)), obj, this.Form);
            }
        }
       

        public ThreeFinancialSummaryConditionAction(ThreeFinancialSummaryConditionForm form)
            : base(form)
        {
        }
        //默认构造函数
        public ThreeFinancialSummaryConditionAction()
        {
        }
       

        //重写创建窗体
        protected override ThreeFinancialSummaryConditionForm CreateForm()
        {
            return GamlReader.LoadForm<ThreeFinancialSummaryConditionForm>("AC/ThreeFinancialSummaryCondition.gaml");
        }
    }
}
