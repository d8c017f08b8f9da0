/*
 * Fills the column captions of a year report grid from server data, and lets the user open a
 * filter page after which this form is confirmed.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class AccountYearRepAction : PageAction<AccountYearRepForm, AccountYearRepServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            int n = 1;
            // Columns named "1" to "8" take the "title" of the first eight items of
            // ServerContext["DateTmp"] in order: with ten items the last two are skipped, and with
            // three, columns 4 to 8 keep their captions.
            foreach (IHashObject item in (ServerContext["DateTmp"] as System.Collections.IList))
            {
                if (n > 8)
                { 
                    break; 
                }
                Form.grid.Columns[n.ToString()].Caption = item["title"].ToString();
                n++;
            }
        }
        internal void QueryCondition(object sender, EventArgs e)
        {
            PageAction page = new ZLfenzAction();
            page.PageParams.Add("mode", "P");
            // Form.DoOk runs only after the modal ZLfenzAction page, opened with mode "P",
            // returns.
            page.ExecuteModal();
            Form.DoOk();
        }
        
        public AccountYearRepAction(AccountYearRepForm form)
            : base(form)
        { }
        public AccountYearRepAction()
        { }

        protected override AccountYearRepForm CreateForm()
        {
            return GamlReader.LoadForm<AccountYearRepForm>("Account/AccountYearRep.gaml");
        }
    }
}
