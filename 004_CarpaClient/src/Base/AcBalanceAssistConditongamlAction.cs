/*
 * Condition page for the Ac_Balance report. doSubmit completes the form and opens Ac_BalanceAction
 * with the saved values. PeriodChange rejects a start period later than the end period. CheckAll
 * ties the Leveal level box to the LevealCheck checkbox.
 */
using System;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 往来账表单事件类
    /// </summary>
    public class AcBalanceAssistConditongamlAction : ReportBasePager<AcBalanceAssistConditongamlForm, CarpaServer.Base.Proxy.AcBalanceAssistConditongamlServiceProxy>
    {
        #region 控件事件重载或者事件实现

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public  void doSubmit(object sender, EventArgs e)
        {
             // DoOk is called first, then the saved form values become the new page's parameters
             // before ExecuteMDI opens it.
             this.Form.DoOk();
                PageAction ac_balanceForm = ObjectFactory.Create<PageAction>(typeof(Ac_BalanceAction));

            ac_balanceForm.PageParams = Form.SaveData();
            ac_balanceForm.ExecuteMDI(); 
        }
        /// <summary>
        /// 检查起始到结束的值
        /// </summary>
        public  void PeriodChange( object sender, EventArgs e)
        {
            // Nothing is compared until both period fields hold text.
            if (Form.FPeriodStar.Text == string.Empty || Form.FPeriodEnd.Text == string.Empty)
                return;
            // Periods are compared as integers. For example, start 5 with end 3 clears the field
            // that raised the event and shows an error, while start 3 with end 5 passes.
            if (Convert.ToInt32(Form.FPeriodStar.Text) > Convert.ToInt32(Form.FPeriodEnd.Text))
            {
                ((DropDownEdit)sender).Text = string.Empty;
                Galbenia.Windows.Common.UIUtils.CheckError(true, "结束期不能小于起始期！");
            }
            
            
        }
        public void CheckAll(object sender, EventArgs e)
        {
            // When checked, the level is forced to 10 and locked. When unchecked, it resets to 1
            // and becomes editable again, dropping any value set earlier.
            if (Form.LevealCheck.IsChecked)
            {
                Form.Leveal.Value = 10;
                Form.Leveal.IsEnabled = false;
            }
           
            else
            { 
                Form.Leveal.Value = 1;
                Form.Leveal.IsEnabled = true;
             
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">页面表单</param>
        public AcBalanceAssistConditongamlAction(AcBalanceAssistConditongamlForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AcBalanceAssistConditongamlAction()
        {
        }

        /// <summary>
        /// 创建表单
        /// </summary>
        protected override AcBalanceAssistConditongamlForm CreateForm()
        {
            // Loads the form layout from its gaml path under Base.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AcBalanceAssistConditongamlForm>("Base/AcBalanceAssistConditongaml.gaml");
        }
    }
}
