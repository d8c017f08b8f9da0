/*
 * Condition page for the month balance check. Initialize fills year and period from SysData and
 * shows the stype field only when SysData.IfSType is set. DoCheck reads the form values and asks
 * the service whether the chosen stypeid has finished its start. If it has, the page either closes
 * with DoOk when the page param notre is 1, or hands the values to a Te_MonthBalanceResultAction
 * page through doExecuteMdiClose.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
namespace CarpaClient.AC
{
    /// <summary>
    /// Te_MonthBalance业务操作
    /// </summary>
    public class Te_MonthBalanceAction : ReportBasePager<Te_MonthBalanceForm, Te_MonthBalanceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.year.Text = SysData.fyear;
            this.Form.period.Text = SysData.fperiod.ToString();
        }

        //对账
        internal void DoCheck(object sender, EventArgs e)
        {
            IHashObject cObj = this.Form.SaveData(false, true);
            // When this check returns false, the user only sees a message and the page stays open
            // with its values.
            if (!this.Service.CheckStypeStart(cObj.GetValue<string>("stypeid")))
            {
                MessageBox.Show("出纳系统未结束初始化，无法对账！");
            }
            else
            {
                PageAction listPageAction = ObjectFactory.Create<PageAction>(typeof(Te_MonthBalanceResultAction));
                // The default scheme is saved before either branch, so the entered conditions are
                // kept whichever way the page leaves.
                if (UserConfig.saveinput)
                    this.schemeEvent.DefaultSchemeRegClick(true);
                // When notre is 1, the result action created above goes unused and the page just
                // closes through DoOk.
                if (this.PageParams.GetValue<int>("notre") == 1)
                {
                    Form.DoOk();
                }
                else
                {
                    new ActionFormEvent().doExecuteMdiClose(listPageAction, cObj, this.Form);
                }
                
            }
        }

        //默认构造函数
        public Te_MonthBalanceAction()
        {
        }
        

        public Te_MonthBalanceAction(Te_MonthBalanceForm form)
            : base(form)
        {
        }

        //重写创建窗体
        protected override Te_MonthBalanceForm CreateForm()
        {
            return GamlReader.LoadForm<Te_MonthBalanceForm>("AC/Te_MonthBalance.gaml");
        }
    }
}
