/*
 * Drives the brand-analysis query input dialog, whose layout is loaded from a gaml resource and
 * whose end date defaults to the system's current date. On confirm, both dates must be set before
 * anything else happens. When the notre page parameter is 1, the dialog just closes through DoOk
 * so the caller keeps the input. Otherwise the form's saved values become the page parameters of a
 * new BrandAnalyseListBaseAction, which opens in an MDI window, and the dialog closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
namespace CarpaClient.Account
{
    public class QueryTypeInputBrandAction : ReportBasePager<QueryTypeInputBrandForm, QueryTypeInputBrandServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.EndDate.Value = SysData.CruDate; //设置截止日期为当前系统时间

        }
        public void doConfirm(object sender, EventArgs e)
        {
            // Collected before validation, but only used on the path that opens the list window.
            IHashObject pageParams = this.Form.SaveData();
            //日期检查
            if (this.Form.StartDate.Value == null)
            {
                MessageBox.Show("请选择开始时间！");
                this.Form.StartDate.Focus();
            }
            else if (this.Form.EndDate.Value == null)
            {
                MessageBox.Show("请选择结束时间！");
                this.Form.EndDate.Focus();
            }
            else
            {
                if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);//动态方案   决定是否注册方案事件   
                if (this.PageParams.GetValue<int>("notre") == 1)
                {
                    this.Form.DoOk();
                    return;
                }

                PageAction qb = ObjectFactory.Create<PageAction>(typeof(BrandAnalyseListBaseAction));
                qb.PageParams = pageParams;
                qb.ExecuteMDI();
                this.Form.Close();
            }
        }

        public QueryTypeInputBrandAction(QueryTypeInputBrandForm form) : base(form)
        {
        }

        public QueryTypeInputBrandAction()
        {
        }

        protected override QueryTypeInputBrandForm CreateForm()
        {
            return GamlReader.LoadForm<QueryTypeInputBrandForm>("Account/QueryTypeInputBrand.gaml");
        }
    }
}
