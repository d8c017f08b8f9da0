/*
 * Condition page for querying other outbound bills. Initialize fills the date range from the
 * month's first day to the current date and shows the stype panel only when SysData.IfSType is on.
 * doConfirm collects the form data and may save it as the default scheme. It then either returns
 * through DoOk or opens SearchOtherOutBillTreeAction as an MDI page with those conditions.
 */
namespace CarpaClient.OtherInOutBill
{
    using Galbenia.Windows.Controls;
    using CarpaServer.OtherInOutBill.Proxy;
    using System;

    public class OtherOutBillConditionAction : CarpaClient.ReportBasePager<CarpaClient.OtherInOutBill.OtherOutBillConditionForm, OtherOutBillConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.startdate.Text = SysData.MothFirstDay;
            base.Form.enddate.Text = SysData.CruDate;
            base.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject hashObject;
            hashObject = base.Form.SaveData();
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A notre page parameter of 1 ends the page through DoOk; any other value passes the
            // saved conditions and this form to doExecuteMdiClose for the tree list.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                new CarpaClient.ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.OtherInOutBill.SearchOtherOutBillTreeAction), new object[0]), hashObject, base.Form);
            }
        }

        public OtherOutBillConditionAction(CarpaClient.OtherInOutBill.OtherOutBillConditionForm form) : base(form)
        {
        }

        public OtherOutBillConditionAction()
        {
        }

        protected override CarpaClient.OtherInOutBill.OtherOutBillConditionForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CarpaClient.OtherInOutBill.OtherOutBillConditionForm>("OtherInOutBill/OtherOutBillCondition.gaml");
        }
    }
}
