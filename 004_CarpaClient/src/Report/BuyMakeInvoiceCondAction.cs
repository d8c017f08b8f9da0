/*
 * Drives a report condition page: the form is loaded from a layout file, Initialize reads an input
 * mode from the page parameters, and DoOK checks the date range, sends the save choice and dates
 * to the service, then fills the public result map with the chosen conditions. The result map
 * stays empty until DoOK has run.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClientScheme.Input;
using GraspControls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class BuyMakeInvoiceCondAction : Galbenia.Windows.Controls.PageAction<BuyMakeInvoiceCondForm, CarpaServer.Report.Proxy.BuyMakeInvoiceCondServiceProxy>
    {
        private InputMode mode;
        /// <summary>
        /// Condition values for the caller, keyed by name; every key is written in DoOK.
        /// </summary>
        public IHashObject result = new HashObject();

        public BuyMakeInvoiceCondAction(BuyMakeInvoiceCondForm form) : base(form) { }
        public BuyMakeInvoiceCondAction() { }

        protected override BuyMakeInvoiceCondForm CreateForm()
        {
            return GamlReader.LoadForm<BuyMakeInvoiceCondForm>("Report/BuyMakeInvoiceCond.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            mode = PageParams.GetValue<InputMode>("mode");
        }
        public void DoOK(object sender, EventArgs e)
        {
            // Each date is required only while its control is visible, so a layout that hides one
            // skips its check.
            UIUtils.CheckError(Form.BeginDate.Date == null && Form.BeginDate.IsVisible, "请输入开始时间！");
            UIUtils.CheckError(Form.EndDate.Date == null && Form.EndDate.IsVisible, "请输入结束时间！");
            
            // The order check applies only when both dates are shown; a begin date one day after
            // the end date fails here.
            UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date && Form.BeginDate.IsVisible && Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, () =>
            {
                return;
            });

            result["cmode"] = PageParams.GetValue<string>("cmode");
            // The Btype selector may not be on the form; when it is missing, btypeid, bfullname
            // and blable are never set.
            if (Form.FindControl<GraspXWSelectorEdit>("Btype") != null)
            {
                // An empty selection falls back to a fixed id here and to a fixed display name on
                // the next line.
                result["btypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
                result["bfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : Form.FindControl<GraspXWSelectorEdit>("Btype").Text;
                result["blable"]= "往来单位";
            }
            // The dates are stored as the controls' display text, not as date values.
            result["begindate"] = Form.BeginDate.Text;
            result["enddate"] = Form.EndDate.Text;
            result["kpmode"] = Form.ChoseBill.Value;
        }
        internal void DoOnLoaded(object sender, EventArgs e)
        {
            // Focus is posted through the dispatcher, so it runs after the current load handling;
            // with no items, nothing gets focus.
            if (Form.BaseTypePanel.Items.Count > 0)
                Form.Dispatcher.BeginInvoke(() => ((GraspXWSelectorEdit)Form.BaseTypePanel.Items[0]).Focus(true));
        }
    }

    
}
