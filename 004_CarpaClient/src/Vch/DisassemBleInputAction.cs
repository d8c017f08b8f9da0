/*
 * Date-range input dialog that defaults both dates to SysData.CruDate. On confirm it copies the
 * entered values into PageParams and closes with OK, unless the start date is after the end date.
 * The in/out radio control is shown only when the caller's billtype page parameter is "16".
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaServer.Vch;

namespace CarpaClient.Vch
{
    public class DisassemBleInputAction : PageAction<DisassemBleInputForm, CarpaServer.Vch.Proxy.DisassemBleInputServiceProxy>
    {
        public DisassemBleInputAction(DisassemBleInputForm form)
            : base(form)
        {
        }

        public DisassemBleInputAction()
        {
        }

        protected override DisassemBleInputForm CreateForm()
        {
            return GamlReader.LoadForm<DisassemBleInputForm>("Vch/DisassemBleInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            this.Form.startdate.Text = SysData.CruDate;
            this.Form.enddate.Text = SysData.CruDate;
            // Any other billtype, or a missing one, hides the control.
            this.Form.radInorOut.IsVisible = (this.PageParams.GetValue<string>("billtype") == "16" ? true : false);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(false, true);
                     
            DateTime? startdate = DateUtils.StrToDate(data["startdate"].ToString());
            DateTime? enddate = DateUtils.StrToDate(data["enddate"].ToString());
           
            // Values are copied before the check, so PageParams holds them even when the alert
            // stops the OK.
            data.CopyTo(PageParams);
            // Both dates are nullable. If either string fails to convert to a date, the comparison
            // is false and the dialog closes with OK.
            if (startdate > enddate)
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期!");
            else
                this.Form.DoOk();
        }
    }
}
