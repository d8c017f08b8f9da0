/*
 * Collects the query inputs, such as a start and end date, for the commission rule setup page and
 * opens that page. doConfirm checks both dates, copies every form value into the new page's
 * parameters, stores the inputs as the default scheme when the user configuration asks for it, and
 * closes this input form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient.Utils;
using CarpaClient.Plug;


namespace CarpaClient.AdvancedCommission
{                              
    public class SetCommissionRuleInputAction : ReportBasePager<SetCommissionRuleInputForm, CarpaServer.AdvancedCommission.Proxy.SetCommissionRuleInputServiceProxy>                                                                         
    {                                                                                                                          
        
        public override void Initialize()                                                                                              
        {                                                                                                                          
            base.Initialize();
		}
        /// <summary>
        /// 点击查询后调转确定按钮
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject rowData = base.Form.SaveData();
            
            // Both dates must be present before anything is opened or saved.
            if (UIUtils.CheckAlert(rowData["startdate"] == null || rowData["enddate"] == null, "无效日期！"))
            {
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetCommissionRuleAction));
            // All values the form returns become page parameters of the rule setup page, so its
            // field names are the keys that page reads.
            rowData.CopyTo(action.PageParams);

            // When the user has chosen to keep inputs, the current entries are registered as the
            // default scheme before the form closes.
            if (UserConfig.saveinput) 
                schemeEvent.DefaultSchemeRegClick(true);
            // When "notre" is 1, this form only closes and opens no new rule page.
            if (PageParams.GetValue<int>("notre") == 1)                    //来地重新设置提成规则界面默认关闭
            {
                Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.DoOk();
            }

        }
        #region
        public SetCommissionRuleInputAction(SetCommissionRuleInputForm form)
            : base(form)
        {
        }
        public SetCommissionRuleInputAction()
        {
        }


        #endregion
        protected override SetCommissionRuleInputForm CreateForm()                                                                          
        {                                                                                                                          
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SetCommissionRuleInputForm>("AdvancedCommission/SetCommissionRuleInput.gaml");                                             
        }                                                                                                                          

    }

}
