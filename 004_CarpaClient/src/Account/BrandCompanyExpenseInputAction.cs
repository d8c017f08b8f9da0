/*
 * Drives the brand company expense input page. Initialize defaults the date range from the month's
 * first day to the current date. doConfirm saves the entered data, then either closes the page
 * with OK or opens the expense list with that data as its page parameters.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Account {
    /// <summary>
    /// BrandCompanyExpenseInputAction
    /// </summary>
    public class BrandCompanyExpenseInputAction : ReportBasePager<BrandCompanyExpenseInputForm, BrandCompanyExpenseInputServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            this.Form.StartDate.Text = SysData.MothFirstDay;
            this.Form.EndDate.Text = SysData.CruDate;
        }
        
        /// <summary>
        /// 返回单据录入界面
        /// </summary>
        internal void doConfirm(object sender, System.EventArgs e)
        {
            // The list action is created up front but used only on the branch where notre is not
            // 1.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BrandCompanyExpenseListAction));
            var item = this.Form.SaveData(false, true);
            //是否保存新方案
            if(UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            //如果是操作于新增修改界面
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // The saved data becomes the list's page parameters before ExecuteMDI opens it,
                // and the input form is closed only afterwards.
                action.PageParams = item;
                //跳转
                action.ExecuteMDI();
                //关闭单据
                this.Form.Close();
            }
        }
        public BrandCompanyExpenseInputAction(BrandCompanyExpenseInputForm form) : base(form) { }

        public BrandCompanyExpenseInputAction() { }

        protected override BrandCompanyExpenseInputForm CreateForm() {
            return GamlReader.LoadForm<BrandCompanyExpenseInputForm>("Account/BrandCompanyExpenseInput.gaml");
        }
    }
}
