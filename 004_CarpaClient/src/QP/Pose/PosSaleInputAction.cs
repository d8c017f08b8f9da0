/*
 * Collects the filter choices for the POS sales report and hands them to PosSaleBaseAction as its
 * page parameters. Initialize and doTimeEnableClick keep the time-of-day fields disabled at
 * 00:00:00 unless the time filter is on. doBeforeSchemeDataBind applies a saved scheme's
 * timeenable value before the base class binds the scheme to the form. doConfirm packs the fields
 * and the incoming PageParams, may save the default scheme, opens the report unless notre is 1,
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.QP.Pose.Proxy;
using System.Windows;

namespace CarpaClient.QP.Pose
{
    public class PosSaleInputAction : ReportBasePager<PosSaleInputForm, PosSaleInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
           
            // Branch selection is shown only when SysData.IfSType is set; otherwise doConfirm
            // sends the fixed id "00001" whatever the hidden selector holds.
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.StartTime.IsEnabled = false;
            Form.EndTime.IsEnabled = false;
            Form.StartTime.Value = "00:00:00";
            Form.EndTime.Value = "00:00:00";
        }

        #region 方案
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            IHashObject hobj = e.DataSource;
            // A missing key reads as "", so a scheme without timeenable leaves the time fields
            // disabled; the compare ignores case, so "True" also enables them.
            var timeenable = hobj.GetValue<string>("timeenable", "").ToLower() == "true";
            Form.StartTime.IsEnabled = timeenable;
            Form.EndTime.IsEnabled = timeenable;
            base.doBeforeSchemeDataBind(e);
        }
        #endregion


        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction nextPageAction = ObjectFactory.Create<PageAction>(typeof(PosSaleBaseAction));
          
            IHashObject hsobj = new HashObject();
            hsobj["ktypeid"] = Form.ktypeFullName.Value;
            hsobj["kfullname"] = string.IsNullOrEmpty(Form.ktypeFullName.Text) ? "全部仓库" : Form.ktypeFullName.Text;
            // The object cast gives both branches of the conditional a common type.
            hsobj["stypeid"] = SysData.IfSType ? (object)Form.stypeFullName.Value : "00001";
            hsobj["sfullname"] = string.IsNullOrEmpty(Form.stypeFullName.Text) ? "全部分支机构" : Form.stypeFullName.Text;
            hsobj["startdate"] = Form.StartDate.Value;
            hsobj["enddate"] = Form.EndDate.Value;
            // An unchecked time filter sends empty strings, not the 00:00:00 shown in the disabled
            // fields.
            hsobj["starttime"] = Form.TimeEnable.IsChecked ? Form.StartTime.Value : "";
            hsobj["endtime"] = Form.TimeEnable.IsChecked ? Form.EndTime.Value : "";
            hsobj["posid"] = Form.posFullName.Value;
            // Incoming page parameters are added after the form values, so what this page was
            // opened with is passed on to the report page too.
            PageParams.CopyTo(hsobj);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            hsobj.CopyTo(nextPageAction.PageParams);
            // With notre equal to 1 the form only closes; the parameters were still built and the
            // default scheme may still have been saved above.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                nextPageAction.ExecuteMDI();
                Form.DoOk();
            }
        }

        internal void doTimeEnableClick(object sender, EventArgs e)
        {
            Form.StartTime.IsEnabled = Form.TimeEnable.IsChecked;
            Form.EndTime.IsEnabled = Form.TimeEnable.IsChecked;
            if (!Form.TimeEnable.IsChecked)
            {
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "00:00:00";
            }
        }

        #region 构造
        public PosSaleInputAction(PosSaleInputForm form): base(form){}
        public PosSaleInputAction(){}
        protected override PosSaleInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleInputForm>("QP/Pose/PosSaleInput.gaml");
        }
        #endregion
    }
}
