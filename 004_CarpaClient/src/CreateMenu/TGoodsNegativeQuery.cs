/*
 * Prepares a modal input page for Ptype and Ktype selection and pre-fills its Ktype selector with
 * a default Ktype id fetched from GoodsNegativeQueryServiceProxy. On Ok it opens a
 * GoodsNegativeQuery report in MDI with the input result and the operator.
 */
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TGoodsNegativeQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var action = new CarpaClientScheme.Input.InputBasePageAction();
            // The Ptype selector is switched to the "pnoserver" mode name before the input mode is
            // built.
            action.Form.Ptype.ModeName ="pnoserver";
            CarpaClientScheme.Input.InputMode modeInput = new CarpaClientScheme.Input.InputMode();

            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            action.PageParams["mode"] = modeInput;

            Carpa.Collections.HashObject m_Param = new Carpa.Collections.HashObject();
            m_Param["operatorid"] = CarpaClient.UserInfo.UserID;
            m_Param["isstop"] = 0;
            CarpaServer.Report.Proxy.GoodsNegativeQueryServiceProxy proxy = new CarpaServer.Report.Proxy.GoodsNegativeQueryServiceProxy();
            // The service call runs before the dialog is shown, with the user id and isstop 0 as
            // its parameters; a null or empty result leaves the Ktype selector as it is.
            string ktypeId = proxy.GetVchDefaultBillKtype(m_Param);
            if (!string.IsNullOrEmpty(ktypeId))
            {
                ReportCommon.SetSelectorEditName(action.Form.Ktype, ktypeId, "k");
            }

            action.Form.Ok += (sender1, e1) =>
                {
                    var param = action.result;
                    param["operator"] = CarpaClient.UserInfo.UserID;
                    var page = new CarpaClient.Report.GoodsNegativeQuery();
                    page.PageParams = param;
                    page.ExecuteMDI();

                };
            action.ExecuteModal();
        }


    }
}
