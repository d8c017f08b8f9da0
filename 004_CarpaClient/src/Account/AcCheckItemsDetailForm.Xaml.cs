/*
 * Binds the form's named controls to fields, then routes a grid row double-click and one button's
 * click to the same handler on the form's action, so both gestures run one code path.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class AcCheckItemsDetailForm : Form
    {
        protected override void InitializeAction()
        {
            this.nids = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nids");
            this.fullname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast requires Action to be an AcCheckItemsDetailAction; any other type throws
            // InvalidCastException here, before either handler is attached.
            AcCheckItemsDetailAction _action_local = (AcCheckItemsDetailAction)this.Action;
            this.grid.RowDoubleClick += _action_local.doRowDoubleClick;
            // The button is held only in a local, so after this method it is reachable only
            // through its Click subscription.
            __button1.Click += _action_local.doRowDoubleClick;
        }
        
        internal Galbenia.Windows.Controls.HiddenField nids;
        
        internal Galbenia.Windows.Controls.HiddenField fullname;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
