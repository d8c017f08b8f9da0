/*
 * Input page for the employee report. doConfirm copies the form's values into the page parameters
 * of EmployeeLiftBaseAction, opens that report in an MDI window and closes this page. When
 * UserConfig.saveinput is on, the inputs are also registered as the default scheme before the
 * report opens.
 */
namespace CarpaClient.Stat
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaServer.Stat.Proxy;

    public class EmployeeLiftInputAction : ReportBasePager<EmployeeLiftInputForm, EmployeeLiftInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj2 = base.Form.SaveData();
            // The report opens only when CheckAlert returns false for the check that either the
            // start date or the end date is empty.
            if (!UIUtils.CheckAlert((base.Form.startdate.Value == null) || (base.Form.enddate.Value == null), "无效日期！"))
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftBaseAction), new object[0]);
                obj2.CopyTo(action.PageParams);
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                action.ExecuteMDI();
                base.Form.Close();
            }
        }

        protected override EmployeeLiftInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<EmployeeLiftInputForm>("Stat/EmployeeLiftInput.gaml");
        }

        public EmployeeLiftInputAction(EmployeeLiftInputForm form)
            : base(form)
        {
        }

        public EmployeeLiftInputAction()
        {
        }
    }
}
