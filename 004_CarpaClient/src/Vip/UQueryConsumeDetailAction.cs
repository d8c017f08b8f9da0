/*
 * Queries VIP consumption with a grid whose card selector returns the card number. doStat reloads
 * the grid with the form's saved data. ShowList and ShowDetail each build a new action, give it
 * that same saved data as its page parameters, and run it in MDI.
 */
using System;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Vip
{
    public class UQueryConsumeDetailAction : PageAction<UQueryConsumeDetailForm, CarpaServer.Vip.Proxy.UQueryConsumeDetailServiceProxy>
    {
        public UQueryConsumeDetailAction(UQueryConsumeDetailForm form)
            : base(form)
        {
        }

        public UQueryConsumeDetailAction()
        {
        }

        protected override UQueryConsumeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryConsumeDetailForm>("Vip/UQueryConsumeDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The card selector takes cardno from the selected row as both its value and its
            // display text.
            CarpaClient.Selector.SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");            
        }

        internal void doStat(object sender, EventArgs e)
        {
            var PageParams = Form.SaveData();
            Form.grid.Pager.Refresh(PageParams);
        }

        internal void ShowList(object sender, EventArgs e)
        {
            // A new action is created on each click, and it receives the form data saved at that
            // moment, so later edits here do not change it.
            PageAction action = new UQueryConsumeDetailForListAction();
            action.PageParams = Form.SaveData();
            action.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction action = new UQueryConsumeDetailForDetailAction();
            action.PageParams = Form.SaveData();
            action.ExecuteMDI();
        }
    }
}
