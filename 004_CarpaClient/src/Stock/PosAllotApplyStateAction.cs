/*
 * State filter dialog for POS allot apply bills. Each checked box adds an execstate condition to a
 * text string, which is stored in the page params under billstatestring before the form returns
 * OK.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
namespace CarpaClient.Stock
{
    public class PosAllotApplyStateAction : ReportBasePager<PosAllotApplyStateForm, PosAllotApplyStateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Each checked box appends a fragment ending in " or". For example, checking wyy and
            // ysgzwc gives " bs.execstate=8 or bs.execstate=10 or", and checking none leaves an
            // empty string.
            string states = "";
            if (Form.wyy.IsChecked)
            {
                states += " bs.execstate=8 or";
            }
            if (Form.yyywwc.IsChecked)
            {
                states += " bs.execstate=6 or";
            }
            if (Form.yswgz.IsChecked)
            {
                states += " bs.execstate=9 or";
            }
            if (Form.ysgzwc.IsChecked)
            {
                states += " bs.execstate=10 or";
            }
                
            // Any earlier value is removed first, so Add sets the key to this run's string.
            this.PageParams.Remove("billstatestring");
            this.PageParams.Add("billstatestring", states);
            this.Form.DoOk();
        }

        public PosAllotApplyStateAction(PosAllotApplyStateForm form) : base(form)
        {
        }

        public PosAllotApplyStateAction()
        {
        }

        protected override PosAllotApplyStateForm CreateForm()
        {
            return GamlReader.LoadForm<PosAllotApplyStateForm>("Stock/PosAllotApplyState.gaml");
        }
    }
}
