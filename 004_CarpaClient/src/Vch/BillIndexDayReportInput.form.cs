/*
 * Sets up the input form for the daily bill statistics report and hands the chosen conditions on.
 * Initialize fills the date fields, shows the stype panel when SysData.IfSType is set, and builds
 * the comma-separated list of bill type codes the billTypeName selector may offer. doFormLoaded
 * then preselects -1, labelled as all bill types. doConfirm collects and normalises the form data
 * and can save the input scheme. It then closes the form with OK or opens
 * BillIndexDayReportCxAction with that data.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 当日单据统计_输入 - PageAction类
    /// </summary>
    public class BillIndexDayReportInputAction : ReportBasePager<BillIndexDayReportInputForm, BillIndexDayReportInputServiceProxy>
    {

        #region 当日单据统计_输入(View BillIndexDayReportInput)OnLoad
        public override void Initialize()
        {
            base.Initialize();
            (Form.startdate as DateEdit).Text = SysData.MonthProcDate;
            (Form.enddate as DateEdit).Text = (Form.startdate as DateEdit).Text = SysData.CruDate;
            (Form.stypePanel as PanelBase).IsVisible = SysData.IfSType;
            // Base code list passed to the selector as Params. Each append below adds codes only
            // when its SysData switch is on, with a leading comma so the list stays
            // comma-separated.
            string billGroup = "305,215,11,45,160,39,140,142,143,141,34,6,161,126,144,146,147,145,17,21,201,202,9,14,16,165,166,167,168,169,170,172,173,174,175,183,139,57";

            if (SysData.IfSType)
                billGroup = billGroup + ",187,188";
            if (SysData.IsInvoice)
                billGroup = billGroup + ",400,401,402,403";
            if (SysData.CombinAtionProduct)
                billGroup = billGroup + ",12,46";
            (Form.billTypeName as SelectorEdit).Params = billGroup;
        }
        #endregion
        #region 当日单据统计_输入(View BillIndexDayReportInput)OnClickConfirm
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject formData = Form.SaveData();
            // Both dates are converted to strings with DateUtils.DateToStr before formData is
            // passed on.
            formData["startdate"] = DateUtils.DateToStr(formData["startdate"]);
            formData["enddate"] = DateUtils.DateToStr(formData["enddate"]);
            formData["dx"] = "0";
            // GetValue with default 0 makes flag an int even when the form left it empty.
            formData["flag"] = formData.GetValue<int>("flag",0);
            formData["yh"] = formData["yh"];
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A notre parameter of 1 closes this form with OK and leaves the conditions to the
            // caller. Otherwise doExecuteMdiClose receives a new BillIndexDayReportCxAction,
            // formData and this Form.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent ofrm = new CarpaClient.ActionFormEvent();
                ofrm.doExecuteMdiClose(
                        ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BillIndexDayReportCxAction)),
                       formData,
                        Form
                     );
            }
        }
        #endregion
        #region 当日单据统计_输入(View BillIndexDayReportInput)OnFormLoaded
        public void doFormLoaded(object sender, EventArgs e)
        {
            // The data field gets -1 and the display field gets the all-bill-types caption,
            // matching the selector value set next.
            Form.DataController.SetValue((Form.billTypeName as SelectorEdit).DataField, "-1");
            Form.DataController.SetValue((Form.billTypeName as SelectorEdit).DisplayField, "所有单据类型");
            (Form.billTypeName as SelectorEdit).Value = "-1";
        }
        #endregion
        #region 当日单据统计_输入(View BillIndexDayReportInput)OnW

        public BillIndexDayReportInputAction(BillIndexDayReportInputForm form)
            : base(form)
        {
        }

        public BillIndexDayReportInputAction()
        {
        }

        protected override BillIndexDayReportInputForm CreateForm()
        {
            // The form layout is read from the gaml file at this relative path.
            return GamlReader.LoadForm<BillIndexDayReportInputForm>("Vch/BillIndexDayReportInput.gaml");
        }

        #endregion
    }
}
