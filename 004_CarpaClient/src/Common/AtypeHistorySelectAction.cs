using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a closed month (AtypeHistorySelect.gaml, opened by the Js_ balance and gain reports'
    /// history buttons): the branch's periods are listed as radio buttons, and after OK the page
    /// parameters hold the chosen "period" with the branch ("stypeid", "sfullname") for the
    /// history report the opener shows.
    /// </summary>
    public class AtypeHistorySelectAction : PageAction<AtypeHistorySelectForm, AtypeHistorySelectServiceProxy>
    {
        public AtypeHistorySelectAction(AtypeHistorySelectForm form) : base(form) { }
        public AtypeHistorySelectAction() { }

        protected override AtypeHistorySelectForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeHistorySelectForm>("Common/AtypeHistorySelect.gaml");
        }

        internal void doStypeChange(object sender, EventArgs e)
        {
            // Another branch has its own periods: the list is read again for it.
            Service.GetRadioDataSource(Convert.ToString(Form.StypeName.Value ?? ""), delegate(IList list)
            {
                Form.radbtnlist.DataSource = list;
            });
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Without a chosen period there is nothing to show, and the page stays open.
            if (Form.radbtnlist.Value == null || Convert.ToString(Form.radbtnlist.Value) == "") return;
            PageParams["period"] = Form.radbtnlist.Value;
            if (Form.StypeName.Value != null)
            {
                PageParams["stypeid"] = Form.StypeName.Value;
                PageParams["sfullname"] = Form.StypeName.Text;
            }
            Form.DoOk();
        }
    }
}
