/*
 * Drives an input form that collects parameters for an employee report. Initialize presets the
 * date range from the first day of the month to the current date, shows the stype panel according
 * to a system flag and selects the first currency. doConfirm gathers the form data and either
 * closes the form with OK or opens a multi-employee selector modally, passing that data.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa;

namespace CarpaClient.Account
{
    public class EmployeeWldzCxInputAction : ReportBasePager<EmployeeWldzCxInputForm, EmployeeWldzCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.accurrency.SelectedIndex = 0;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // The currency selector's value is stored under "cid", alongside the fields returned
            // by SaveData.
            data["cid"] = Form.accurrency.Value;
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // When the page parameter "notre" is 1 the form returns OK without opening the
            // employee selector.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteModalClose(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.MultiEmployeeSelectorAction)), data, Form);
        }

        #region 构造函数
        public EmployeeWldzCxInputAction(EmployeeWldzCxInputForm form) : base(form) { }
        public EmployeeWldzCxInputAction() { }
        #endregion

        protected override EmployeeWldzCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeWldzCxInputForm>("Account/EmployeeWldzCxInput.gaml");
        }

    }
}
