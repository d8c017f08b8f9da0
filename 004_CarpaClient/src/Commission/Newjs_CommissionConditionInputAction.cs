using System;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Commission.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Commission
{
    /// <summary>
    /// 委托/受托结算查询 conditions (type "WJ" or "SJ", ifLine): the settlement twin of
    /// Js_CommissionConditionInputAction. OK opens NewJ_Js_CommissionLineBaseAction (ifLine 1)
    /// or NewJ_Js_CommissionListBaseAction with the conditions, or, opened with "notre" 1 by a
    /// report that reads them itself, only confirms.
    /// </summary>
    public class Newjs_CommissionConditionInputAction : ReportBasePager<Newjs_CommissionConditionInputForm, Newjs_CommissionConditionInputServiceProxy>
    {
        public Newjs_CommissionConditionInputAction(Newjs_CommissionConditionInputForm form)
            : base(form)
        {
        }

        public Newjs_CommissionConditionInputAction()
        {
        }

        protected override Newjs_CommissionConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<Newjs_CommissionConditionInputForm>("Commission/Newjs_CommissionConditionInput.gaml");
        }

        public override void Initialize()
        {
            // The scheme key joins type and ifLine, as Js_CommissionConditionInputAction's does.
            inputtype = PageParams.GetValue<string>("type", string.Empty) + PageParams.GetValue<string>("ifLine", "0");
            base.Initialize();
            Form.HSType.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject conditions = Form.SaveData();
            if (conditions == null) return;
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            conditions["startdate"] = Galbenia.Common.DateUtils.DateToStr(conditions["startdate"]);
            conditions["enddate"] = Galbenia.Common.DateUtils.DateToStr(conditions["enddate"]);
            conditions["type"] = PageParams.GetValue<string>("type", string.Empty);
            conditions["ifLine"] = PageParams.GetValue<string>("ifLine", "0");
            if (PageParams.GetValue<int>("notre") == 1)
            {
                conditions.CopyTo(PageParams);
                Form.DoOk();
                return;
            }
            PageAction action = PageParams.GetValue<string>("ifLine", "0") == "1"
                ? ObjectFactory.Create<PageAction>(typeof(NewJ_Js_CommissionLineBaseAction))
                : ObjectFactory.Create<PageAction>(typeof(NewJ_Js_CommissionListBaseAction));
            new ActionFormEvent().doExecuteMDI(action, conditions, Form);
            Form.Close();
        }
    }
}
