/*
 * Lets the user run a commission calculation over a date range that defaults to the first day of
 * the month through the current date. The stype panel shows only when SysData.IfSType is set.
 * doCal sends the form data to CommissionCal and confirms the form once the success message is
 * dismissed.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.AdvancedCommission.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionCalAction : PageAction<CommissionCalForm, CommissionCalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.StypePanel.IsVisible = SysData.IfSType;
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
        }

        internal void doCal(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // Marks the request with commission type 1, sent along with the form fields.
            data["commissiontype"] = 1;
            Service.CommissionCal(data, (string billCode) =>
            {
                // DoOk runs in the message box callback, so the form stays open until the user
                // acknowledges the message.
                MessageBox.Show("提成计算成功！", () =>
                {
                    Form.DoOk();
                });
            });
        }

        public CommissionCalAction(CommissionCalForm form)
            : base(form)
        {
        }

        public CommissionCalAction()
            : base()
        {
        }

        protected override CommissionCalForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionCalForm>(@"AdvancedCommission/CommissionCal.gaml");
        }
    }
}
