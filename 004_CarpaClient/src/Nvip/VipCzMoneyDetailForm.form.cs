/*
 * Fills three fields from the form's named controls. Both a grid row double-click and the unnamed
 * button's click are sent to VipCzMoneyDetailAction.doShowDetail, giving two routes to the same
 * handler.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Nvip
{
    public class VipCzMoneyDetailForm : Form
    {
        internal Label querydate;
        internal TextLabel vipcardcode;
        internal XWGrid grid;
        protected override void InitializeAction()
        {
            this.querydate = GetControl<Label>("querydate");
            this.vipcardcode = GetControl<TextLabel>("vipcardcode");
            this.grid = GetControl<XWGrid>("grid");
            // __button1 stays a local, so once this method returns, its Click subscription is the
            // only link to it made here.
            Button __button1 = GetControl<Button>("__button1");





           VipCzMoneyDetailAction theAction = (VipCzMoneyDetailAction)this.Action;


            this.grid.RowDoubleClick += theAction.doShowDetail;
            __button1.Click += theAction.doShowDetail;
        }
    }
}
