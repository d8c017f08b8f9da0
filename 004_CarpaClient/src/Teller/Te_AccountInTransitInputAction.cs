/*
 * Search dialog for accounts in transit. Initialize fills the start and end business dates with
 * the current system date. OnSearch collects the criteria, adds the chosen bank account, and opens
 * the in-transit list modally with this dialog as its parent.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Teller.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Teller
{
    public class Te_AccountInTransitInputAction : PageAction<Te_AccountInTransitInputForm, Te_AccountInTransitInputServiceProxy>
    {
        public Te_AccountInTransitInputAction(Te_AccountInTransitInputForm form)
            : base(form)
        {
        }

        public Te_AccountInTransitInputAction()
        {
        }

        protected override Te_AccountInTransitInputForm CreateForm()
        {
            return GamlReader.LoadForm<Te_AccountInTransitInputForm>("Teller/Te_AccountInTransitInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.businessdate.Text = SysData.CruDate;
            this.Form.endbusinessdate.Text = SysData.CruDate;
        }
        internal void OnSearch(object sender, EventArgs e)
        {
            // SaveData(false, true) collects the entered criteria; accountid is then taken from
            // the bank account picker, replacing any value already stored under that key.
            IHashObject pageparams = Form.SaveData(false, true);
            pageparams["accountid"] = Form.bankaccount.Value;
            //把查询窗体作为父窗体，关掉窗体再关闭父窗体。
            new ActionFormEvent().doExecuteModalClose(ObjFty.New<Te_AccountInTransitListAction>(), pageparams, this.Form);
        }

    }
}
