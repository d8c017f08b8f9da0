/*
 * Condition dialog for the BillJs report. doConfirm reads the form's inputs and turns the dates
 * and radio choices into the string or integer codes the query expects. It copies them into
 * PageParams, then either hands control back to the caller or opens BillJsCxAction as an MDI page
 * and closes itself. The two selector handlers pass bill lookups to shared traveler helpers.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaClient.SelectScheme;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;
    
    public class BillJsInputAction : ReportBasePager<BillJsInputForm, BillJsInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stype condition panel is shown only when SysData.IfSType is set, and the
            // currency picker starts on its first entry.
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.accurrency.SelectedIndex = 0;
        }
        
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject input = this.Form.SaveData(false, true);
            input["cid"] = this.Form.accurrency.Value;
            input["startdate"] = DateUtils.DateToStr(input["startdate"]);
            input["enddate"] = DateUtils.DateToStr(input["enddate"]);
            // cxfs is sent as the string "1" or "0", while IncludeQc and jsfs are integers.
            input["cxfs"] = this.Form.fkl.IsChecked ? "1" : "0";
            input["IncludeQc"] = this.Form.IncludeQc.IsChecked ? 1 : 0;
            // Settlement mode code: 0 when yjs is checked, otherwise 1 when wjs is checked,
            // otherwise 2.
            input["jsfs"] =this.Form.yjs.IsChecked? 0: this.Form.wjs.IsChecked?1:2;
            input.CopyTo(this.PageParams);
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // A caller that set notre to 1 gets the result through DoOk; otherwise a new
            // BillJsCxAction page receives the inputs and this dialog closes.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                PageAction action = (PageAction)ObjectFactory.Create<PageAction>(typeof(BillJsCxAction));
                input.CopyTo(action.PageParams);
                action.ExecuteMDI();
                this.Form.Close();
            }
        }
        
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SearchMoreBillDataSelectorInitTraveler Traveler = new SearchMoreBillDataSelectorInitTraveler("3", "", "");
            Traveler.doBillDataSelectorInit(sender, e);
        }
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public BillJsInputAction(BillJsInputForm form)
            : base(form)
        {
        }
        public BillJsInputAction()
            : base()
        {
        }
        protected override BillJsInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillJsInputForm>("Account/BillJsInput.gaml");
        }
    }
}
