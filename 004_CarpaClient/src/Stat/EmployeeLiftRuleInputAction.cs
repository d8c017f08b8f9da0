/*
 * Collects a date range from the input form and opens EmployeeLiftRuleBaseAction as an MDI page.
 * doConfirm checks that both dates are set, turns them into strings, copies every form value into
 * the new page's parameters, and then closes the input form.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using System.Windows;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stat;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stat
{
    public class EmployeeLiftRuleInputAction : ReportBasePager<EmployeeLiftRuleInputForm, EmployeeLiftRuleInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject pageParams = Form.SaveData();
            // If either date is missing, an alert is shown and the method returns before any
            // report page is created.
            if (UIUtils.CheckAlert(pageParams["startdate"] == null || pageParams["enddate"] == null, "无效日期！"))
                return;

            // Both dates are overwritten in place with their string form, so the report page
            // receives strings and not date values.
            pageParams["startdate"] = DateUtils.DateToStr(pageParams["startdate"]);
            pageParams["enddate"] = DateUtils.DateToStr(pageParams["enddate"]);

            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftRuleBaseAction), new object[0]);
            pageParams.CopyTo(action.PageParams);
            // When saveinput is on, the current inputs are registered as the default scheme before
            // the report opens.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            action.ExecuteMDI();
            Form.Close();
            return;

        }

        public EmployeeLiftRuleInputAction(EmployeeLiftRuleInputForm form)
            : base(form)
        {

        }
        public EmployeeLiftRuleInputAction()
            : base()
        {

        }
        protected override EmployeeLiftRuleInputForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeLiftRuleInputForm>("Stat/EmployeeLiftRuleInput.gaml");
        }
    }
}
