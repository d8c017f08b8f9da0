/*
 * Runs a condition dialog loaded from a GAML form. On confirmation it collects the chosen year,
 * Dtype and charged flag into a public result table and then closes through the form.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class AccountYearDecCondAction : PageAction<AccountYearDecCondForm, AccountYearDecCondServiceProxy>
    {
        public IHashObject result = new HashObject();

        public AccountYearDecCondAction(AccountYearDecCondForm form)
            : base(form)
        {
        }
        public AccountYearDecCondAction()
        {

        }
        protected override AccountYearDecCondForm CreateForm()
        {
            return GamlReader.LoadForm<AccountYearDecCondForm>("Report/finance/AccountYearDecCond.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoOK(object sender, EventArgs e)
        {
            result["fyear"] = Form.Year.SelectedText;
            result["dtypeid"] = Form.Dtype.Value.ToString();
            result["dfullname"] = Form.Dtype.Text;
            // ischarged is inverted: a checked Charged box stores 0 and an unchecked one stores 1.
            // All values are written before Form.DoOk, so code reading result after confirmation
            // sees them.
            result["ischarged"]=Form.Charged.IsChecked?0:1;
            Form.DoOk();
        }

        
    }


}
