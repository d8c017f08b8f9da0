/*
 * Gathers the conditions for a serial-number tracking query into the public result hash. DoOK
 * checks the date range and sends the dates and the SaveData flag to the service. It then copies
 * each optional selector found on the form (staff, unit, warehouse, product) into id, name and
 * label keys, followed by the list mode, both dates and the trimmed serial number. DoOnLoaded
 * gives focus to the first selector in BaseTypePanel once loading has run.
 */
namespace CarpaClient.Report
{
    using System;

    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Report.Proxy;
    using System.Windows.Controls;
    using CarpaClient;
    using System.Windows;

    public class SNTrackConditionAction : PageAction<SNTrackConditionForm, SNTrackConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoOK(object sender, EventArgs e)
        {
            DateTime? begindate = this.Form.BeginDate.Date;
            DateTime? enddate = this.Form.EndDate.Date;
            // Only the order is checked, and only when both dates are set. An empty date passes,
            // and its Text is still stored at 208 or 209.
            UIUtils.CheckError(begindate.HasValue && enddate.HasValue && begindate.Value > enddate.Value, "结束日期不能小于开始日期！");

            // The callback is an empty delegate, so nothing in this class reacts to the result of
            // the save.
            this.Service.SavaData(this.Form.SaveData.IsChecked, UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, delegate { });

            // Each selector is optional. When a control is missing, its keys are not written at
            // all, so on a reused instance they keep whatever an earlier call stored. An empty
            // value is written as "00000", together with an all-items name.
            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype") != null)
            {
                this.result["etypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Value.ToString()) ?
                    "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Value.ToString();
                this.result["efullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Text) ? "全部职员" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Text;
                this.result["elable"] = "内部职员";
            }

            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype") != null)
            {
                this.result["btypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value.ToString()) ?
                    "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value.ToString();
                this.result["bfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Text;
                this.result["blable"] = "往来单位";
            }

            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype") != null)
            {
                this.result["ktypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value.ToString()) ?
                    "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value.ToString();
                this.result["kfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Text) ? "全部仓库" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Text;
                this.result["klable"] = "往来单位";
            }

            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype") != null)
            {
                this.result["ptypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Value.ToString()) ?
                    "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Value.ToString();
                this.result["pfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Text) ? "全部商品" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Text;
                this.result["plable"] = "商品全名";
            }

            // The selected index of the radio list is stored as a number, not as text.
            this.result["lmode"] = this.Form.RbList.SelectedIndex;

            this.result["startdate"] = this.Form.BeginDate.Text;
            this.result["enddate"] = this.Form.EndDate.Text;

            // The serial number is trimmed, so leading or trailing spaces typed by the user are
            // not sent as part of it.
            this.result["snno"] = this.Form.FindControl<GraspControls.GraspTextEdit>("XLH").Text.Trim();
        }       

        internal void DoOnLoaded(object sender, EventArgs e)
        {
            // Focus is queued through Dispatcher.BeginInvoke so it runs after the current load
            // handling. Nothing is focused when the panel is empty. The first item is cast to a
            // selector edit.
            if (this.Form.BaseTypePanel.Items.Count > 0)
                this.Form.Dispatcher.BeginInvoke(delegate
                {
                    ((GraspControls.GraspXWSelectorEdit)this.Form.BaseTypePanel.Items[0]).Focus(true);
                });
        }
        public IHashObject result = new HashObject();

        public SNTrackConditionAction(SNTrackConditionForm form)
            : base(form)
        {
        }

        public SNTrackConditionAction()
        {
        }

        protected override SNTrackConditionForm CreateForm()
        {
            return GamlReader.LoadForm<SNTrackConditionForm>("Report/SNTrackCondition.gaml");
        }
    }
}
