/*
 * Serves as the condition page for the consignment reports chosen by the type page parameter (WB,
 * WK, SB or SK) and opens the matching report. Initialize picks the title from that type.
 * doConfirm reads the form, fixes the date range and picks a line-style or list-style report
 * action by ifLine. It then opens that action in an MDI window and closes this page.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Commission.Proxy;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Commission
{
    public class Js_CommissionConditionInputAction : ReportBasePager<Js_CommissionConditionInputForm, Js_CommissionConditionInputServiceProxy> 
    {
        #region 重写基类函数



        public override void Initialize()
        {
            // inputtype is built before base.Initialize from type and ifLine, with ifLine
            // defaulting to "0"; for example, type "WK" without ifLine gives "WK0".
            inputtype = PageParams.GetValue<string>("type", string.Empty) + PageParams.GetValue<string>("ifLine", "0");
            base.Initialize();
            string title = string.Empty;
            switch (PageParams.GetValue<string>("type", ""))
            { 
                case "WB":
                    title = "委托代销客户查询";
                    break;
                case "WK":
                    title = "委托未结算库存查询";
                    break;
                case "SB":
                    title = "受托代销客户查询";
                    break;
                case "SK":
                    title = "受托未结算库存查询";
                    break;
      
            }
            // A type outside the four cases leaves both the title and the report label empty.
            Form.Title = title;
            Form.lblReport.Text = title;
            Form.HSType.IsVisible = SysData.IfSType;
        }

        #endregion
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject conditions = Form.SaveData();
            if (conditions == null) return;
            // A missing ifLine counts as 0; a value that is not numeric makes Convert.ToInt32
            // throw.
            int ifLine = conditions["ifLine"] == null ? 0 : Convert.ToInt32(conditions["ifLine"]);
            // The date range is always overwritten, running from the month processing date to the
            // current date, regardless of what the form held.
            conditions["startdate"] = SysData.MonthProcDate;
            conditions["enddate"] = SysData.CruDate;
            PageAction action=null;

            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (ifLine == 1)
            {
                action = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionLineBaseAction));
            }
            else
            {
                action = ObjectFactory.Create<PageAction>(typeof(NewB_Js_CommissionListBaseAction));
            }
            // IsProducts is false only for types WB and SB; WK, SK and any other type get true.
            if (PageParams.GetValue<string>("type", "") == "WB" || PageParams.GetValue<string>("type", "") == "SB")
                conditions.Add("IsProducts", false);
            else
                conditions.Add("IsProducts", true);

            new ActionFormEvent().doExecuteMDI(action, conditions,Form);
            Form.Close();
        }


        #region  构造函数

        public Js_CommissionConditionInputAction(Js_CommissionConditionInputForm form)
            : base(form)
        {
        }
        public Js_CommissionConditionInputAction()
        {
        }

        protected override Js_CommissionConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<Js_CommissionConditionInputForm>("Commission/Js_CommissionConditionInput.gaml");
        }

        #endregion
    }
}
