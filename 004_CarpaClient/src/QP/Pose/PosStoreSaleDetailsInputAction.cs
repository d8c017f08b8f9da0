/*
 * Collects filter choices for the POS store sale details report and passes them to
 * PosStoreSaleDetailsBaseAction. Initialize sets the default bill-kind checkboxes and keeps the
 * time-of-day fields disabled at 00:00:00. doTimeEnableClick switches those fields with the time
 * filter, and doBeforeSchemeDataBind switches them from a saved scheme's timeenable value.
 * doConfirm reads the product category from the form's SaveData and packs each filter, with
 * checkboxes as "1"/"0" strings. It then adds the incoming PageParams, opens the report unless
 * notre is 1, and closes the form.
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
    public class PosStoreSaleDetailsInputAction : ReportBasePager<PosStoreSaleDetailsInputForm, PosStoreSaleDetailsInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // Retail, retail return and POS bill kinds start checked and the pre-money option
            // starts off, so a first confirm sends isretail, isretailback and isposbill as "1" and
            // isshowpre as "0".
            Form.CheckRetail.IsChecked = true;
            Form.CheckRetailBack.IsChecked = true;
            Form.CheckPosBill.IsChecked = true;
            Form.CheckPreMoney.IsChecked = false;
            Form.StartTime.IsEnabled = false;
            Form.EndTime.IsEnabled = false;
            Form.StartTime.Value = "00:00:00";
            Form.EndTime.Value = "00:00:00";
        }

        #region 方案
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            IHashObject hobj = e.DataSource;
            // A scheme without timeenable yields "" and leaves the time fields disabled; the
            // compare ignores case.
            var timeenable = hobj.GetValue<string>("timeenable", "").ToLower()=="true";
            Form.StartTime.IsEnabled = timeenable;
            Form.EndTime.IsEnabled = timeenable;
            base.doBeforeSchemeDataBind(e);
        }
        #endregion


        internal void doConfirm(object sender, EventArgs e)
        {
            PageAction nextPageAction = ObjectFactory.Create<PageAction>(typeof(PosStoreSaleDetailsBaseAction));
            // SaveData is used only for the product category id and full name; every other value
            // is read straight from its control.
            IHashObject retailData = Form.SaveData();

            IHashObject hsobj = new HashObject();
            hsobj["ktypeid"] = Form.ktypeFullName.Value;
            hsobj["kfullname"] = string.IsNullOrEmpty(Form.ktypeFullName.Text)?"全部仓库": Form.ktypeFullName.Text;
            // Without branch support the fixed id "00001" is sent regardless of the hidden
            // selector.
            hsobj["stypeid"] = SysData.IfSType ? (object)Form.stypeFullName.Value : "00001";
            hsobj["sfullname"] = string.IsNullOrEmpty(Form.stypeFullName.Text) ? "全部分支机构" : Form.stypeFullName.Text;
            hsobj["startdate"] = Form.StartDate.Value;
            hsobj["enddate"] = Form.EndDate.Value;
            // Empty strings, not 00:00:00, are sent when the time filter is off.
            hsobj["starttime"] = Form.TimeEnable.IsChecked ? Form.StartTime.Value : "";
            hsobj["endtime"] = Form.TimeEnable.IsChecked ? Form.EndTime.Value : "";
            hsobj["posid"] = Form.posFullName.Value;
            hsobj["etypeid"] = Form.EFullName.Value;
            hsobj["ptypeid"] = Form.ptypeFullName.Value;
            hsobj["vipcardid"] = Form.vipFullName.Value;
            hsobj["btypeid"] = Form.btypeFullName.Value;
            hsobj["isretail"] = Form.CheckRetail.IsChecked ? "1" : "0";
            hsobj["isretailback"] = Form.CheckRetailBack.IsChecked ? "1" : "0";
            hsobj["isposbill"] = Form.CheckPosBill.IsChecked ? "1" : "0";
            hsobj["isshowpre"] = Form.CheckPreMoney.IsChecked ? "1" : "0";
            // showredbill is always "0" from this form; no control sets it.
            hsobj["showredbill"] = "0";
            hsobj["ptypecategoryid"] = retailData.GetValue<string>("ptypecategoryid");
            hsobj["ptypecategoryfullname"] = retailData.GetValue<string>("ptypecategoryfullname");
            // Incoming page parameters go in after the form values so the details page receives
            // them as well.
            PageParams.CopyTo(hsobj);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            hsobj.CopyTo(nextPageAction.PageParams);
            // notre equal to 1 skips opening the details page, but the scheme save above has
            // already run.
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
                // Unchecking resets both times, so re-enabling starts from 00:00:00 rather than
                // the earlier values.
                Form.StartTime.Value = "00:00:00";
                Form.EndTime.Value = "00:00:00";
            }
        }

        #region 构造
        public PosStoreSaleDetailsInputAction(PosStoreSaleDetailsInputForm form): base(form){}
        public PosStoreSaleDetailsInputAction(){}
        protected override PosStoreSaleDetailsInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosStoreSaleDetailsInputForm>("QP/Pose/PosStoreSaleDetailsInput.gaml");
        }
        #endregion
    }
}
