/*
 * Shows the balance check between the cashier system and the general ledger opening data. OnLoaded
 * runs when the form loads: it hides the account name and number columns when the data source's
 * type is 0. If the server context's details list is empty, it tells the user the two sides
 * balance.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Teller.Proxy;
using CarpaClient.Common;
using System.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Teller
{
    public class Te_CheckBalanceTeWithAcListAction : PageAction<Te_CheckBalanceTeWithAcListForm, Te_CheckBalanceTeWithAcListServiceProxy>
    {
        public Te_CheckBalanceTeWithAcListAction(Te_CheckBalanceTeWithAcListForm form)
            : base(form)
        {
        }

        public Te_CheckBalanceTeWithAcListAction()
        {
        }

        protected override Te_CheckBalanceTeWithAcListForm CreateForm()
        {
            return GamlReader.LoadForm<Te_CheckBalanceTeWithAcListForm>("Teller/Te_CheckBalanceTeWithAcList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        internal void OnLoaded(object sender, EventArgs e)
        {
            IHashObject grid = (HashObject)this.Form.DataSource;
            // The account columns matter only for types other than 0, so both are hidden for type
            // 0.
            if (grid.GetValue<int>("type") == 0)
            {
                this.Form.grid.FindColumn("accountfullname").IsVisible = false;
                this.Form.grid.FindColumn("accountnumber").IsVisible = false;
            }
            // The details list is read by casting ServerContext to GamlContext, its data entry to
            // HashObject and details to IList; a count of 0 means no differing rows came back.
            if (((IList)((IDictionary<string, object>)(HashObject)((GamlContext)this.ServerContext)["data"])["details"]).Count == 0)
            {
                MessageBox.Show("出纳系统与总账期初数据平衡");
            }
        }
    }
}
