/*
 * Drives the condition form for the fixed-asset split report. It fills the start and end dates
 * from the branch's period, first for a fixed default branch and again whenever a branch is
 * chosen; the dates stay empty if no period comes back. DateChange keeps the end date from falling
 * before the start date. doConfirm requires a branch when that field is visible, formats the
 * dates, copies the chosen values into PageParams, may save them as the default scheme, and closes
 * the form when notre is 1.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using CarpaClient.Plug;

namespace CarpaClient.Vch {
	public class FixedAssetSplitSelectConditionAction : ReportBasePager<FixedAssetSplitSelectConditionForm, FixedAssetSplitSelectConditionServiceProxy> {

		public override void Initialize() {
			base.Initialize();
			// Loads the start and end of the default period for branch "00001" before any branch
			// is picked; OnDefaultPeriodLoaded leaves the dates empty when no period is returned.
			Service.getVerifyID("00001", OnDefaultPeriodLoaded);
		}

        protected override void doBeforeSchemeDataBind(SelectScheme.SchemeAppEventArgs e) {
            base.doBeforeSchemeDataBind(e);
        }
 
        /// <summary>
        /// 选择开始日期时，如果期间选择控件有值，终止日期重置为开始日期
        /// </summary>
        public void DateChange(object sender, EventArgs e) {
            // The check runs only when both dates have text; if the start is later than the end,
            // the end is set equal to the start and the error message follows.
            if (!string.IsNullOrEmpty(Form.startdate.Text) && !string.IsNullOrEmpty(Form.enddate.Text)) {
                if (DateTime.Compare(Convert.ToDateTime(Form.startdate.Text), Convert.ToDateTime(Form.enddate.Text)) > 0) {
                    Form.enddate.Text = Form.startdate.Text;
                    UIUtils.CheckError(true, "结束日期不能小于起始日期！");
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        internal void doConfirm(object sender, EventArgs e) {
            // A branch is required only while the StypeName field is visible.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.StypeName.Text) && Form.StypeName.IsVisible, "请选择分支机构");
            
            // After SaveData gathers the form values, both dates are turned back into text and the
            // display and value fields of the branch, handlers, SType, car and status controls are
            // added; the whole set is then copied into PageParams.
            IHashObject ho = Form.SaveData(false,true);
            ho["startdate"] = DateUtils.DateToStr(ho["startdate"]);
            ho["enddate"] = DateUtils.DateToStr(ho["enddate"]);
            ho["sfullname"] = Form.StypeName.Value;
            ho["dfullname"] = Form.Handlers.Value;
            ho["stype"] = Form.SType.Value;
            ho["carno"] = Form.CarNo.Value;
            ho["carname"] = Form.CarName.Value;
            ho["dstatus"] = Form.DStatus.Value;
            ho.CopyTo(PageParams);
            // With the saveinput option on, the chosen conditions are also stored as the default
            // scheme.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // Only notre equal to 1 closes the form; any other value leaves it open with
            // PageParams already filled.
            if (PageParams.GetValue<int>("notre") == 1) {
                Form.DoOk();
            }
        }

        public void onchang(object sender, EventArgs e) {
            // Reloads the period for the branch just picked; nothing is loaded when the
            // selection was cleared to null.
            if (((EditControl)Form.StypeName).Value == null) return;
            // A returned period fills both dates. A null result shows the message and, once it is
            // dismissed, clears the branch text and value, so the form cannot keep a branch
            // without a period.
            Service.getVerifyID(((EditControl)Form.StypeName).Value.ToString(), result => {
                if (result != null) {
                    Form.startdate.Text = result.GetValue<string>("fbegin");
                    Form.enddate.Text = result.GetValue<string>("fend");
                } else {
                    string message = "请先设置当前分支机构的启用期间，再执行当前操作！";
                    MessageBox.Show(message, delegate {
                        Form.StypeName.Text = "";
                        ((EditControl)Form.StypeName).Value = null;
                        ((EditControl)Form.StypeName).Value = null;
                        Form.StypeName.Text = "";
                    });
                }
            });
        }
        public FixedAssetSplitSelectConditionAction(FixedAssetSplitSelectConditionForm form)
            : base(form) {
        }

        public FixedAssetSplitSelectConditionAction() {
        }

        protected override FixedAssetSplitSelectConditionForm CreateForm() {
			return GamlReader.LoadForm<FixedAssetSplitSelectConditionForm>("Vch/FixedAssetSplitSelectCondition.gaml");
		}

        private void OnDefaultPeriodLoaded(IHashObject result) {
            // A null result, meaning no period for the default branch, leaves both date fields as
            // they were.
            if (result == null) return;
            Form.startdate.Text = result.GetValue<string>("fbegin");
            Form.enddate.Text = result.GetValue<string>("fend");

        }

        private void OnBranchPeriodLoaded(IHashObject result) {
            if (result != null) {
                Form.startdate.Text = result.GetValue<string>("fbegin");
                Form.enddate.Text = result.GetValue<string>("fend");
            } else {
                string message = "请先设置当前分支机构的启用期间，再执行当前操作！";
                MessageBox.Show(message, delegate {
                    Form.StypeName.Text = "";
                    ((EditControl)Form.StypeName).Value = null;
                    ((EditControl)Form.StypeName).Value = null;
                    Form.StypeName.Text = "";
                });
            }
        }
        private void ClearBranchSelection() {
            Form.StypeName.Text = "";
            ((EditControl)Form.StypeName).Value = null;
            ((EditControl)Form.StypeName).Value = null;
            Form.StypeName.Text = "";
        }
    }
}
