using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Client;
using Carpa.Client.AppFramework;
using Carpa.Data;
using Carpa.Data.ADO;
using Carpa.Resources;
using Carpa.Soa.Client;
using Carpa.Soa.Client.Proxy;
using Carpa.Utility;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Dialogs;
using Galbenia.Windows.Controls.XiWa;
using Carpa.WebCall.Client.Controls.XiWa;
using CarpaClient.Extensions;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls.Extensions;

namespace CarpaClient.Pos
{
    /// <summary>
    /// Single-button form: PosCountChangeAction.PosCountChange handles the click, and mesMemo is
    /// kept as a field for use outside this method.
    /// </summary>
    public class PosCountChangeForm : Form
    {
        internal Galbenia.Windows.Controls.MemoEdit mesMemo;
        internal Galbenia.Windows.Controls.Button b_poscount;

        public PosCountChangeForm()
        {
        }

        protected override void InitializeAction()
        {
            mesMemo = GetControl<Galbenia.Windows.Controls.MemoEdit>("mesMemo");
            b_poscount = GetControl<Galbenia.Windows.Controls.Button>("b_poscount");

            // The cast requires this form to be paired with PosCountChangeAction.
            var action = (PosCountChangeAction)Action;
            b_poscount.Click += action.PosCountChange;
        }
    }
}
