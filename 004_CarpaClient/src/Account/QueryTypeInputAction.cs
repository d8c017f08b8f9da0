/*
 * A query condition form. Initialize shows the branch panel only when SysData.IfSType is set and
 * sets the end date to SysData.CruDate. doConfirm takes the form data with empty order and
 * condition, and saves it as the default scheme when UserConfig.saveinput is true. When the page
 * parameter notre is 1, it only closes this form with Ok. Otherwise it opens EmpIncQueryBaseAction
 * as an MDI page with those parameters and closes this form.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;

using CarpaClient;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class QueryTypeInputAction : ReportBasePager<QueryTypeInputForm, QueryTypeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //控制门市部是否显示
            this.Form.PanalStype.IsVisible = SysData.IfSType;
            //取服务器当前日期
            this.Form.EndDate.Value = SysData.CruDate;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject _dataparam = Form.SaveData();            
            _dataparam["order"] = "";
            _dataparam["condition"] = "";
            
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(EmpIncQueryBaseAction));
            pa.PageParams = _dataparam;
            //设置常用方案
            if (UserConfig.saveinput == true)
                this.schemeEvent.DefaultSchemeRegClick(true);

            // With notre equal to 1, the page created above is never opened. The caller gets
            // control back through DoOk instead.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                //关闭Form
                Form.DoOk();
                return;
            }
            pa.ExecuteMDI();
            Form.Close();
        }

        #region ctor
        public QueryTypeInputAction(QueryTypeInputForm form)
            : base(form)
        {
        }

        public QueryTypeInputAction()
        {
        }

        protected override QueryTypeInputForm CreateForm()
        {
            return (QueryTypeInputForm)GamlReader.LoadForm<QueryTypeInputForm>("Account/QueryTypeInput.gaml");
        }
        #endregion

    }
}
