/*
 * Collects a query condition and opens CommissionBpLineBaseAction with it. Initialize sets the
 * title from the type page parameter and shows HSType only when SysData.IfSType is set. doConfirm
 * adds a fixed ascending sort on b.usercode and, when UserConfig.saveinput is on, saves the
 * condition as the default scheme. It then hands the condition to the report page.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Commission.Proxy;

namespace CarpaClient.Commission
{
    public class CommissionBpConditionAction : ReportBasePager<CommissionBpConditionForm,CommissionBpConditionServiceProxy>
    {

        public override void Initialize()
        {
            // inputtype is set before base.Initialize, so the base initialization already sees the
            // type. A missing type gives an empty string.
            inputtype = PageParams.GetValue<string>("type", string.Empty);
            base.Initialize();
            string type = PageParams.GetValue<string>("type", "");
            string titleName = string.Empty;
            // Only "W" and "S" have titles. Any other type leaves both the report label and the
            // window title empty.
            switch (type)
            {
                case "W":
                    titleName = "委托结算单位、商品查询";
                    break;
                case "S":
                    titleName = "受托结算单位、商品查询";
                    break;
            }
            Form.lblReport.Text = titleName;
            Form.Title = titleName;
            Form.HSType.IsVisible = SysData.IfSType;
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            IHashObject condition = Form.SaveData();
            condition["sortfield"] = "b.usercode";
            condition["sorttype"] = "asc";
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Commission.CommissionBpLineBaseAction));
            new ActionFormEvent().doExecuteMdiClose(action, condition, Form);
        }


        public CommissionBpConditionAction(CommissionBpConditionForm form) : base(form)
        {

        }

        public CommissionBpConditionAction()
        {

        }

        protected override CommissionBpConditionForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CommissionBpConditionForm>("Commission/CommissionBpCondition.gaml");
        }
    }
}
