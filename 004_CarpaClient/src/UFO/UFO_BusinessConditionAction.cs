/*
 * Takes a date range for a business-condition report and opens the report page. Initialize stores
 * the templecategoryID page parameter as inputtype before base initialization runs. doConfirm
 * checks the dates, fills a new UFOPageAction's parameters and opens it in the MDI area. It stops
 * UFOPageAction's shared timer when that page closes, then closes this form with DoOk.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.UFO.Proxy;

namespace CarpaClient.UFO
{
    public class UFO_BusinessConditionAction : ReportBasePager<UFO_BusinessConditionForm, UFO_BusinessConditionServiceProxy>
    {
        public override void Initialize()
        {
            // Assigned before base.Initialize runs.
            inputtype = PageParams.GetValue<string>("templecategoryID");
            base.Initialize();
        }
        private static EventHandler fct;

        
        public void doConfirm(object sender, EventArgs e)
        {
            // Each check gives UIUtils.CheckError a condition and a message: an empty begin date,
            // an empty end date, or an end date earlier than the begin date.
            IHashObject ho = Form.SaveData(false, true);
            UIUtils.CheckError(ho.GetValue<string>("begindate") == "", "请选择开始时间！");
            UIUtils.CheckError(ho.GetValue<string>("enddate") == "", "请选择结束时间！");
            UIUtils.CheckError(ho.GetValue<DateTime>("enddate") < ho.GetValue<DateTime>("begindate"), "结束时间不能小于开始时间，请确认！");
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // typeid 2 is written into the form values before they are copied into the new page.
            ho["typeid"] = 2;
            PageAction page = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
            // parid is added first, then this page's parameters, and the form values are copied
            // last.
            page.PageParams.Add("parid", "00000");
            PageParams.CopyTo(page.PageParams);
            ho.CopyTo(page.PageParams);
            page.ExecuteMDI();
            //关闭的时候,停止滚动
            page.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                UFOPageAction.Timer.Stop();
            };
            Form.DoOk();
        }

        public UFO_BusinessConditionAction(UFO_BusinessConditionForm form)
            : base(form)
        { }

        public UFO_BusinessConditionAction()
        { }

        protected override UFO_BusinessConditionForm CreateForm()
        {
            return GamlReader.LoadForm<UFO_BusinessConditionForm>("UFO/UFO_BusinessCondition.gaml");
        }

        private static void fcu(object sender1, EventArgs e1)
        {
            UFOPageAction.Timer.Stop();
        }
    }
}
