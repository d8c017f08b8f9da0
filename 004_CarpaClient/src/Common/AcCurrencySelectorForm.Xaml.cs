/*
 * Binds the hidden cid, usercode and fullname fields, a search box, a grid and two buttons to the
 * AcCurrencySelectorAction. This gives keyboard and mouse paths both for filtering and for
 * choosing. Enter in the search box and the first button both filter. Enter on a row, a
 * double-click and the second button go to three distinct handlers.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class AcCurrencySelectorForm : Form
    {
        protected override void InitializeAction()
        {
            this.cid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("cid");
            this.usercode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
            this.fullname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.search = base.GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            AcCurrencySelectorAction _action_local = (AcCurrencySelectorAction)this.Action;
            // EnterPress and the first button share doFilter, so pressing Enter in the box and
            // clicking the button run the same code.
            this.search.EnterPress += _action_local.doFilter;
            __button1.Click += _action_local.doFilter;
            // Keyboard and double-click row selection use separate handlers, doRowEnterClick and
            // doRowDbClick, and neither of them is doConfirm.
            this.grid.RowEnterPress += _action_local.doRowEnterClick;
            this.grid.RowDoubleClick += _action_local.doRowDbClick;
            __button2.Click += _action_local.doConfirm;
        }
        
        internal Galbenia.Windows.Controls.HiddenField cid;
        
        internal Galbenia.Windows.Controls.HiddenField usercode;
        
        internal Galbenia.Windows.Controls.HiddenField fullname;
        
        internal Galbenia.Windows.Controls.TextEdit search;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
