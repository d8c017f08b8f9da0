/*
 * Collects the query conditions for the POS pick-up detail report and hands them to
 * PosPickUpDetailAction. Initialize sets default dates, shows the branch controls only when
 * branches are enabled, and disables both time fields at 00:00:00. doConfirm builds the parameter
 * set, merges in the incoming page parameters, optionally saves the input as the default scheme,
 * and then either just closes or also opens the detail page. The time-enable checkbox and scheme
 * loading both keep the time fields' enabled state in line with that flag.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using SelneFen;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaServer.Utils;
using CarpaServer.QP.Pose;
using CarpaServer.QP.Pose.Proxy;
using CarpaClient.QP.Pose;

namespace SelneFen.QP.Pose
{
    using CarpaClient.Plug;

	public class PosPickUpDetailInputAction : ReportBasePager<PosPickUpDetailInputForm,PosPickUpDetailInputServiceProxy>
    {
        public PosPickUpDetailInputAction(PosPickUpDetailInputForm form):base(form){
        }

        public PosPickUpDetailInputAction()
        {
        }

        protected override PosPickUpDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosPickUpDetailInputForm>("QP/Pose/PosPickUpDetailInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The start date defaults to SysData.MonthProcDate and the end date to
            // SysData.CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.StartTime.IsEnabled = false;
            Form.EndTime.IsEnabled = false;
            // The times stay disabled until the TimeEnable checkbox is ticked, so the report runs
            // on whole days by default.
            Form.StartTime.Value = "00:00:00";
            Form.EndTime.Value = "00:00:00";
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction pickupdetail = ObjectFactory.Create<PageAction>(typeof(PosPickUpDetailAction));
            HashObject param = new HashObject();
            param["ktypeid"] = Form.ktypeFullName.Value;
            // An empty warehouse or branch name is replaced by the "all warehouses" or "all
            // branches" label for display on the detail page.
            param["kfullname"] = string.IsNullOrEmpty(Form.ktypeFullName.Text) ? "全部仓库" : Form.ktypeFullName.Text;
            // Without branches enabled, the fixed id "00001" is sent instead of the hidden
            // picker's value.
            param["stypeid"] = SysData.IfSType ? Form.stypeFullName.Value : "00001";
            param["sfullname"] = string.IsNullOrEmpty(Form.stypeFullName.Text) ? "全部分支机构" : Form.stypeFullName.Text;
            param["startdate"] = Form.startdate.Value;
            param["enddate"] = Form.enddate.Value;
            // Unchecked time filtering sends empty strings, not the 00:00:00 shown in the disabled
            // fields.
            param["starttime"] = Form.TimeEnable.IsChecked ? Form.StartTime.Value : "";
            param["endtime"] = Form.TimeEnable.IsChecked ? Form.EndTime.Value : "";
            param["posid"] = Form.posFullName.Value;
            param["etypeid"] = Form.EFullName.Value;
            param["ptypeid"] = Form.ptypeFullName.Value;
            param["btypeid"] = Form.btypeFullName.Value;
            param["billcode"] = string.IsNullOrEmpty(Form.posBillCode.Text) ? "" : Form.posBillCode.Text;

            // The incoming page parameters are merged into the collected set before it is handed
            // on.
            PageParams.CopyTo(param);

            // When the user config asks to save input, the current conditions are registered as
            // the default scheme.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            param.CopyTo(pickupdetail.PageParams);
            // A "notre" value of 1 closes the form without opening the detail page; any other
            // value opens it as an MDI page first.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                pickupdetail.ExecuteMDI();
                Form.DoOk();
            }
        }

        internal void doTimeEnableClick(object sender, EventArgs e)
        {
            Form.StartTime.IsEnabled = Form.TimeEnable.IsChecked;
            Form.EndTime.IsEnabled = Form.TimeEnable.IsChecked;
            // Unticking also resets both times to 00:00:00 so stale values are not shown.
            if(!Form.TimeEnable.IsChecked)
            {
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "00:00:00";
            }
        }
        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            IHashObject oData = e.DataSource;
            // The saved "timeenable" value is stored as text and compared case-insensitively with
            // "true"; a missing key defaults to "" and leaves the times disabled.
            bool ie = oData.GetValue<string>("timeenable", "").ToLower() == "true";

            Form.StartTime.IsEnabled = ie;
            Form.EndTime.IsEnabled = ie;

            // The enabled state is set before the base class binds the saved scheme values to the
            // form.
            base.doBeforeSchemeDataBind(e);
        }
    }
}
